/*
 * Points EF6 at SQLite, lists the FooItem values, then saves a new Foo built from the first
 * argument, printing the Foo count or each validation message.
 */
#:project ../DAL/DAL.csproj
#:project ../stubs/Stubs.csproj
#:property PublishAot=false
using System;
using System.Data.Entity;
using System.Linq;
using DAL;
using Domain;

// Must run before the first context is built.
DbConfiguration.SetConfiguration(new Stubs.SqliteConfiguration());
using var context = new DataBaseContext();
foreach (var item in context.FooItems)
	Console.WriteLine(item.ItemValue);
context.Foos.Add(new Foo { SingleLineText = args[0], Number = 5, FooItemId = 1 });
try
{
	context.SaveChanges();
	Console.WriteLine($"Foos: {context.Foos.Count()}");
}
catch (System.Data.Entity.Validation.DbEntityValidationException e)
{
	foreach (var error in e.EntityValidationErrors.SelectMany(r => r.ValidationErrors))
		Console.WriteLine(error.ErrorMessage);
}
