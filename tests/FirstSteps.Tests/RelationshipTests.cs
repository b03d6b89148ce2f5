/*
 * Checks that entity navigation properties keep both ends of a relationship in step without a
 * context. Adding an entity to a collection sets the reference on the other entity, and setting a
 * reference adds the entity to the other side's collection. The second test shows that
 * multiplicity decides what happens to an existing link. When a territory is added to a second
 * region's collection, it moves out of the first region. When an employee is added to a second
 * territory, the employee stays in both territories.
 */
namespace FirstSteps.Tests
{
	using System.Linq;
	using Xunit;

	public class RelationshipTests
	{
		[Fact]
		public void NavigationPropertiesLinkRelatedEntities()
		{
			Supplier supplier = Supplier.CreateSupplier(1, "Exotic Liquids");
			Product chai = Product.CreateProduct(1, "Chai", "10 boxes x 20 bags", false);
			Product chang = Product.CreateProduct(2, "Chang", "24 - 12 oz bottles", false);
			supplier.Products.Add(chai);
			supplier.Products.Add(chang);
			Assert.Same(supplier, chai.Supplier);
			Assert.Same(supplier, chang.Supplier);

			Region eastern = Region.CreateRegion(1, "Eastern");
			Territory westboro = Territory.CreateTerritory("01581", "Westboro");
			Territory bedford = Territory.CreateTerritory("01730", "Bedford");
			westboro.Region = eastern;
			bedford.Region = eastern;
			// The collection has no fixed order, so sorting by ID ("01581" before "01730") makes
			// the comparison stable.
			Assert.Equal(new[] { westboro, bedford }, eastern.Territories.OrderBy(t => t.TerritoryID));

			Category beverages = new Category { CategoryID = 1 };
			chai.Category = beverages;
			Assert.Same(beverages, chai.Category);

			// Both details are added through the product's collection, and the test reads them
			// back sorted by order ID.
			chai.Order_Details.Add(new Order_Detail { OrderID = 10248, ProductID = 1 });
			chai.Order_Details.Add(new Order_Detail { OrderID = 10249, ProductID = 1 });
			Assert.Equal(new[] { 10248, 10249 }, chai.Order_Details.Select(d => d.OrderID).OrderBy(id => id));

			Shipper shipper = Shipper.CreateShipper(1, "Speedy Express");
			shipper.Orders.Add(new Order { OrderID = 10248 });
			shipper.Orders.Add(new Order { OrderID = 10249 });
			Assert.Equal(new[] { 10248, 10249 }, shipper.Orders.Select(o => o.OrderID).OrderBy(id => id));

			westboro.Employees.Add(new Employee { EmployeeID = 1 });
			westboro.Employees.Add(new Employee { EmployeeID = 2 });
			Assert.Equal(new[] { 1, 2 }, westboro.Employees.Select(e => e.EmployeeID).OrderBy(id => id));
		}

		[Fact]
		public void MultiplicitiesDecideWhetherALinkMoves()
		{
			Region eastern = Region.CreateRegion(1, "Eastern");
			Region western = Region.CreateRegion(2, "Western");
			Territory westboro = Territory.CreateTerritory("01581", "Westboro");
			Territory bedford = Territory.CreateTerritory("01730", "Bedford");
			Employee davolio = new Employee { EmployeeID = 1 };

			eastern.Territories.Add(westboro);
			// A territory belongs to only one region, so this add removes westboro from eastern.
			western.Territories.Add(westboro);
			westboro.Employees.Add(davolio);
			// Employees and territories are many-to-many, so davolio remains in both collections.
			bedford.Employees.Add(davolio);

			Assert.Empty(eastern.Territories);
			Assert.Same(western, westboro.Region);
			Assert.Contains(davolio, westboro.Employees);
			Assert.Contains(davolio, bedford.Employees);
		}
	}
}
