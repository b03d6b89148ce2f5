/*
 * Shows three hard-coded products in a WPF grid whose columns come from the Dynamic Data metadata
 * for the Product entity, then runs that grid as a window's content in a new application.
 */
namespace FirstSteps.Example
{
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;

	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			// Automatic columns are turned off so the grid shows only the columns the builder
			// adds.
			DataGrid grid = new DataGrid { AutoGenerateColumns = false };
			grid.ItemsSource = new List<Product>
			{
				Product.CreateProduct(1, "Chai", "10 boxes x 20 bags", false),
				Product.CreateProduct(2, "Chang", "24 - 12 oz bottles", false),
				Product.CreateProduct(3, "Aniseed Syrup", "12 - 550 ml bottles", true),
			};
			new DynamicDataGridBuilder<NorthwindEntities, Product>().BuildColumns(grid);
			new Application().Run(new Window { Title = "Products", Content = grid });
		}
	}
}
