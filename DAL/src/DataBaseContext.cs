/*
 * Entity Framework context for Foo and FooItem tables, opened with "DefaultConnection"; its
 * initializer drops and recreates the database whenever the model changes, then seeds four FooItem
 * rows.
 */
using System.Data.Entity;
using Domain;

namespace DAL
{
	public class DataBaseContext: DbContext
	{
		public DataBaseContext() : base("DefaultConnection")
		{
			// The initializer is registered on every context construction, so it is in place
			// before the database is first used.
			Database.SetInitializer(new DataBaseInitializer());
		}

		public DbSet<Foo> Foos { get; set; }

		public DbSet<FooItem> FooItems { get; set; }
	}

	public class DataBaseInitializer: DropCreateDatabaseIfModelChanges<DataBaseContext>
	{
		protected override void Seed(DataBaseContext context)
		{
			context.FooItems.Add(new FooItem { ItemValue = "Item 01" });
			context.FooItems.Add(new FooItem { ItemValue = "Item 02" });
			context.FooItems.Add(new FooItem { ItemValue = "Item 03" });
			context.FooItems.Add(new FooItem { ItemValue = "Item 04" });

			// Commits the seed rows before the base Seed runs.
			context.SaveChanges();

			base.Seed(context);
		}
	}
}
