/*
 * Builds WPF DataGrid columns from the Dynamic Data metadata of an entity context. The constructor
 * registers the context once, and each BuildColumns call replaces all of a grid's columns with one
 * column per scaffolded plain column of the entity's table. Boolean columns become check boxes,
 * and every other column becomes a text column that keeps its metadata. Those text columns use the
 * metadata while editing: read-only columns get a read-only text box, and required columns refuse
 * an empty commit.
 */
namespace FirstSteps {
	using System;
	using System.Linq;
	using System.Web.DynamicData;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Media;

	public class DynamicDataGridBuilder<TContext, TEntity>
		where TEntity : System.Data.Objects.DataClasses.EntityObject
	{
		private readonly MetaModel model = new MetaModel();

		public DynamicDataGridBuilder()
		{
			model.RegisterContext(typeof(TContext), new ContextConfiguration() { ScaffoldAllTables = true });
		}

		public void BuildColumns(DataGrid targetGrid)
		{
			MetaTable table = this.model.GetTable(typeof(TEntity));
			targetGrid.Columns.Clear();

			// Matching the exact runtime type name keeps base MetaColumn instances only, so
			// derived columns such as foreign-key or children columns are left out.
			foreach (MetaColumn column in
				table.Columns.Where(x => x.GetType().Name == "MetaColumn" && x.Scaffold))
			{
				// The switch uses the short CLR name, so bool matches "Boolean" but bool? is named
				// "Nullable`1" and becomes a text column.
				switch (column.ColumnType.Name)
				{
					case "Boolean":
						targetGrid.Columns.Add(new DataGridCheckBoxColumn
						{
							Binding = new Binding(column.Name),
							Header = column.DisplayName
						});
						break;

					default:
						targetGrid.Columns.Add(new DynamicDataGridTextColumn
						{
							MetaColumn = column,
							Binding = new Binding(column.Name),
							Header = column.DisplayName
						});
						break;
				}
			}
		}
	}

	public class DynamicDataGridTextColumn : DataGridTextColumn
	{
		public MetaColumn MetaColumn { get; set; }

		protected override bool CommitCellEdit(FrameworkElement editingElement)
		{
			TextBox textBox = editingElement as TextBox;
			// Editing elements that are not text boxes skip the required check.
			if (textBox == null)
			{
				return base.CommitCellEdit(editingElement);
			}

			// Returning false refuses the commit, so the cell stays in edit mode with its border
			// shown in red.
			if (this.MetaColumn.IsRequired &&
				string.IsNullOrEmpty(textBox.Text))
			{
				textBox.BorderBrush = Brushes.Red;
				textBox.BorderThickness = new Thickness(1);
				return false;
			}

			return base.CommitCellEdit(editingElement);
		}

		protected override FrameworkElement GenerateEditingElement(
			DataGridCell cell, object dataItem)
		{
			TextBox textBox = 
				base.GenerateEditingElement(cell, dataItem) as TextBox;
			// Read-only columns still open a text box, but the user cannot change the text in it.
			textBox.IsReadOnly = this.MetaColumn.IsReadOnly;

			return textBox;
		}
	}
}
