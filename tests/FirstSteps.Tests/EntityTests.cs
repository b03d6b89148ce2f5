/*
 * Checks that generated entity setters raise PropertyChanged for the assigned product properties,
 * accept null for a supplier's contact name, and throw ConstraintException without changing the
 * stored value when a product name is set to null.
 */
namespace FirstSteps.Tests
{
	using System.Collections.Generic;
	using System.Data;
	using Xunit;

	public class EntityTests
	{
		[Fact]
		public void EntitiesAreEditedThroughTheirSetters()
		{
			Product product = Product.CreateProduct(1, "Chai", "10 boxes x 20 bags", false);
			Supplier supplier = Supplier.CreateSupplier(1, "Exotic Liquids");
			List<string> changed = new List<string>();
			product.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

			product.UnitPrice = 18m;
			product.Discontinued = true;
			supplier.ContactName = null;

			// The supplier's change is raised on a different object, so the list holds only the
			// two product property names, in assignment order.
			Assert.Equal(new[] { "UnitPrice", "Discontinued" }, changed);
			Assert.Equal(18m, product.UnitPrice);
			Assert.Null(supplier.ContactName);
			Assert.Throws<ConstraintException>(() => product.ProductName = null);
			Assert.Equal("Chai", product.ProductName);
		}
	}
}
