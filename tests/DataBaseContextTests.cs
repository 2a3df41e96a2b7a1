/*
 * Tests the DAL context on a fresh SQLite file, which the static constructor deletes before
 * installing the SQLite configuration. They check first-use seeding, reading back a saved Foo, and
 * the validation messages for an invalid Foo.
 */
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Linq;
using DAL;
using Domain;
using Xunit;

namespace Tests
{
	public class DataBaseContextTests
	{
		static DataBaseContextTests()
		{
			System.IO.File.Delete("DefaultConnection.db");
			DbConfiguration.SetConfiguration(new Stubs.SqliteConfiguration());
		}

		[Fact]
		public void FirstUseSeedsAndLaterUsesKeep()
		{
			using var context = new DataBaseContext();
			Assert.Equal(new[] { "Item 01", "Item 02", "Item 03", "Item 04" }, context.FooItems.Select(i => i.ItemValue));
			context.FooItems.Add(new FooItem());
			context.SaveChanges();
			// Forcing the initializer to rerun must keep the added item: five rows means there was
			// no reseed or drop.
			context.Database.Initialize(true);
			Assert.Equal(5, context.FooItems.Count());
		}

		[Fact]
		public void FooReadsBack()
		{
			var foo = new Foo { SingleLineText = "text", Number = 5, FooItemId = 2, EnumFooItem2 = EnumFooItem.Four, DT1 = System.DateTime.Now };
			using var context = new DataBaseContext();
			context.Foos.Add(foo);
			context.SaveChanges();
			// A new context has nothing tracked, so Find queries the database rather than
			// returning the same object.
			var read = new DataBaseContext().Foos.Find(foo.FooId);
			Assert.Equal((foo.EnumFooItem2, foo.DT1), (read.EnumFooItem2, read.DT1));
			Assert.Contains(read, read.FooItem.Foos);
		}

		[Fact]
		public void InvalidFooIsRefused()
		{
			using var context = new DataBaseContext();
			context.Foos.Add(new Foo { SingleLineText = " " });
			var e = Assert.Throws<DbEntityValidationException>(() => context.SaveChanges());
			Assert.Equal(new[] { "The SingleLineText field is required.", "Too short!", "Out of range!" }, e.EntityValidationErrors.Single().ValidationErrors.Select(v => v.ErrorMessage));
		}
	}
}
