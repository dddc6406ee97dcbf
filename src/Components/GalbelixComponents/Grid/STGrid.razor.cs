/*
 * Renders a generic HTML table whose columns are child STGridColumn components that find this grid
 * through a cascading value and register themselves in AddColumn, which fixes their order. Items
 * are copied into orderedItems, sorted by one column at a time, and that copy is what the body
 * renders; a null Items shows ItemsNullTemplate and locks sorting. Each parameter set sorts again
 * by the retained sortColumn, while the initial sort waits for the first render after Items is
 * non-null, because only then have columns registered. Clicking a row updates SelectedItem, raises
 * SelectedItemChanged and then the click callback.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Galbelix.Blazor.Components.GalbelixComponents.Base;
using Galbelix.Blazor.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Galbelix.Blazor.Components.GalbelixComponents.Grid
{
	[CascadingTypeParameter(nameof(TItem))]
	public partial class STGrid<TItem> : STComponentBase
	{
		#region Private Members

		/// <summary>
		/// Filled only by AddColumn, in registration order; this order sets the column order of
		/// header, body and footer and decides which column can be sticky.
		/// </summary>
		private readonly List<STGridColumn<TItem>> columns = new();

		/// <summary>
		/// The list the body renders, unsorted or sorted; null exactly when Items was null, which
		/// selects ItemsNullTemplate.
		/// </summary>
		private ICollection<TItem>? orderedItems;

		/// <summary>
		/// Column whose SortMode drives SortItems; kept across parameter sets so later Items are
		/// sorted the same way.
		/// </summary>
		private STGridColumn<TItem>? sortColumn;
		private bool initialSortApplied;
		#endregion Private Members

		#region Public Properties
		/// <summary>
		/// Null parts become empty text, so with no configuration class and CssClass "my-grid" the
		/// result is " my-grid".
		/// </summary>
		protected override string getCssClass => $"{this.STComponentsConfiguration?.GridCssClass} {this.CssClass}";
		protected override string getCssStyle
		{
			get
			{
				var cssStyle = this.CssStyle;
				if (this.FixFirstColumn)
				{
					// With a null CssStyle the result starts with "; overflow: auto", which still
					// parses as valid declarations.
					cssStyle += "; overflow: auto; position: relative";
				}

				return cssStyle;
			}
		}

		protected virtual string getGridCssClass => $"{STComponentsConfiguration?.GridTableCssClass} {this.TableCssClass}";
		protected virtual string? getGridCssStyle => this.TableCssStyle;

		protected virtual string getGridHeaderCssClass => $"{STComponentsConfiguration?.GridTableHeaderCssClass} {this.TableHeaderCssClass}";
		/// <summary>
		/// Null leaves the header row without a class attribute value when the header is not fixed.
		/// </summary>
		protected virtual string? getGridHeaderRowCssClass => this.FixHeaderRow ? "st-grid-row-sticky" : null;
		protected virtual string? getGridHeaderCssStyle => this.TableHeaderCssStyle;

		protected virtual string getGridBodyCssClass => $"{this.STComponentsConfiguration?.GridTableBodyCssClass} {this.TableBodyCssClass}";
		protected virtual string? getGridBodyCssStyle => this.TableBodyCssStyle;
		protected virtual string getGridBodySelectedRowCssClass => $"{this.STComponentsConfiguration?.GridTableBodySelectedRowCssClass} {this.TableBodySelectedRowCssClass}";
		protected virtual string? getGridBodySelectedRowCssStyle => this.TableBodySelectedRowCssStyle;

		protected virtual string getGridFooterCssClass => $"{this.STComponentsConfiguration?.GridTableFooterCssClass} {this.TableFooterCssClass}";
		protected virtual string? getGridFooterCssStyle => this.TableFooterCssStyle;

		[Parameter]
		public string? TableCssClass { get; set; }
		[Parameter]
		public string? TableCssStyle { get; set; }

		[Parameter]
		public string? TableHeaderCssClass { get; set; }
		[Parameter]
		public string? TableHeaderCssStyle { get; set; }

		[Parameter]
		public string? TableBodyCssClass { get; set; }
		[Parameter]
		public string? TableBodyCssStyle { get; set; }
		[Parameter]
		public string? TableBodySelectedRowCssClass { get; set; }
		[Parameter]
		public string? TableBodySelectedRowCssStyle { get; set; }
		[Parameter]
		public string? TableBodyRowCssClass { get; set; }
		[Parameter]
		public string? TableBodyRowCssStyle { get; set; }

		[Parameter]
		public string? TableFooterCssClass { get; set; }
		[Parameter]
		public string? TableFooterCssStyle { get; set; }




		[Parameter]
		public IEnumerable<TItem>? Items { get; set; }

		[Parameter]
		public EventCallback<TItem> OnRowClick { get; set; }

		[Parameter]
		public EventCallback<TItem> OnRowDoubleClick { get; set; }

		[Parameter]
		public TItem? SelectedItem { get; set; }

		[Parameter]
		public EventCallback<TItem> SelectedItemChanged { get; set; }

		[Parameter]
		public RenderFragment? ItemsEmptyTemplate { get; set; }

		[Parameter]
		public RenderFragment? ItemsNullTemplate { get; set; }

		[Parameter]
		public Expression<Func<STGridColumn<TItem>, bool>>? InitialSortColumnExpression { get; set; }

		[Parameter]
		public SortMode InitialSortMode { get; set; }

		[Parameter]
		public RenderFragment<STGridColumn<TItem>>? ColumnHeaderTemplate { get; set; }

		[Parameter]
		public RenderFragment? GridColumns { get; set; }

		[Parameter]
		public bool DisableSorting { get; set; } = false;

		[Parameter]
		public bool FixFirstColumn { get; set; } = false;

		[Parameter]
		public bool FixHeaderRow { get; set; } = false;



		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Selection is updated and announced before OnRowClick, so handlers already see the new
		/// SelectedItem.
		/// </summary>
		private async Task InvokeRowClickAsync(TItem item)
		{
			await UpdateSelectedItem(item);
			await OnRowClick.InvokeAsync(item);
		}

		private async Task InvokeRowDoubleClickAsync(TItem item)
		{
			await UpdateSelectedItem(item);
			await OnRowDoubleClick.InvokeAsync(item);
		}

		/// <summary>
		/// Set locally as well so the row classes follow the click even when the parent does not
		/// bind SelectedItem.
		/// </summary>
		private async Task UpdateSelectedItem(TItem item)
		{
			SelectedItem = item;
			await SelectedItemChanged.InvokeAsync(item);
		}

		#endregion Public Methods

		#region Protected Methods

		/// <summary>
		/// Runs on every parameter set; Items are sorted again by the current sort column, so a sort
		/// chosen by header clicks stays.
		/// </summary>
		protected override void OnParametersSet()
		{
			// Überschreiben der Sortiermöglichkeit für die Columns 
			// abhängig vom Disable Parameter
			if(this.DisableSorting)
			{
				this.DisableSortingForAllColumns();
			} else
			{
				this.EnableSortingForAllColumns();
			}

			// A null Items overrides the unlock above; the early return also skips sorting and the
			// base call.
			if (Items is null)
			{
				orderedItems = null;
				this.DisableSortingForAllColumns();
				return;
			}

			// On the first parameter set sortColumn is still null, so this only copies Items in
			// their given order.
			SetSortColumnAndSortItems(sortColumn);

			base.OnParametersSet();
		}

		/// <summary>
		/// The initial sort waits until after the first render because columns register themselves
		/// only while GridColumns renders. It is applied once, the first time Items is not null.
		/// </summary>
		protected override void OnAfterRender(bool firstRender)
		{
			if (!initialSortApplied && Items is not null)
			{
				initialSortApplied = true;
				// SortItems calls StateHasChanged, so this causes a second render showing the
				// initial order.
				SetInitialSortModeAndSortColumn();
			}

			base.OnAfterRender(firstRender);
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// The grid itself cascades so columns nested in GridColumns receive it as OwnerGrid;
			// IsFixed means the value is not tracked for changes.
			builder.OpenComponent<CascadingValue<STGrid<TItem>>>(0);
			builder.AddAttribute(1, "IsFixed", true);
			builder.AddAttribute(2, "Value", this);
			builder.AddAttribute(3, "ChildContent", (RenderFragment)this.BuildGridContent);
			builder.CloseComponent();
		}

		#endregion Protected Methods

		#region Private Methods

		private void BuildGridContent(RenderTreeBuilder builder)
		{
			if (this.GridColumns is not null)
			{
				// Rendering GridColumns here creates the column components, which register through
				// AddColumn.
				builder.AddContent(0, this.GridColumns);
			}

			builder.OpenElement(1, "div");
			builder.AddAttribute(2, "class", this.getCssClass);
			builder.AddAttribute(3, "id", this.wrapperId);
			builder.AddAttribute(4, "style", this.getCssStyle);

			builder.OpenElement(5, "table");
			builder.AddAttribute(6, "class", this.getGridCssClass);
			builder.AddAttribute(7, "id", this.Id);
			builder.AddAttribute(8, "style", this.getGridCssStyle);

			builder.OpenElement(9, "thead");
			builder.AddAttribute(10, "class", this.getGridHeaderCssClass);
			builder.AddAttribute(11, "style", this.getGridHeaderCssStyle);
			builder.OpenElement(12, "tr");
			builder.AddAttribute(13, "class", this.getGridHeaderRowCssClass);
			foreach (var column in this.columns)
			{
				// Each header cell gets its column cascaded, which is how the parameterless
				// STGridColumnHeader below learns its column.
				builder.OpenComponent<CascadingValue<STGridColumn<TItem>>>(14);
				builder.AddAttribute(15, "IsFixed", true);
				builder.AddAttribute(16, "Value", column);
				builder.AddAttribute(17, "ChildContent", (RenderFragment)(headerBuilder =>
				{
					headerBuilder.OpenElement(0, "th");
					headerBuilder.AddAttribute(1, "class", this.GetGridCellCssClass(column));
					headerBuilder.AddAttribute(2, "style", this.GetGridCellCssStyle(column));
					if (column.HeaderTemplate is null)
					{
						headerBuilder.OpenComponent<STGridColumnHeader<TItem>>(3);
						headerBuilder.CloseComponent();
					}
					else
					{
						headerBuilder.AddContent(4, column.HeaderTemplate(column));
					}
					headerBuilder.CloseElement();
				}));
				builder.CloseComponent();
			}
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(18, "tbody");
			builder.AddAttribute(19, "class", this.getGridBodyCssClass);
			builder.AddAttribute(20, "style", this.getGridBodyCssStyle);
			// Three exclusive cases: null shows ItemsNullTemplate, an empty list
			// ItemsEmptyTemplate, otherwise one row per item; a missing template leaves tbody
			// empty.
			if (this.orderedItems is null && this.ItemsNullTemplate is not null)
			{
				builder.AddContent(21, this.ItemsNullTemplate);
			}

			if (this.orderedItems is not null && !this.orderedItems.Any() && this.ItemsEmptyTemplate is not null)
			{
				builder.AddContent(22, this.ItemsEmptyTemplate);
			}

			if (this.orderedItems?.Any() ?? false)
			{
				foreach (var item in this.orderedItems)
				{
					builder.OpenElement(23, "tr");
					builder.AddAttribute(24, "class", this.GetGridBodyRowCssClass(item));
					// Callbacks are bound to the grid, so it re-renders after the handler and the
					// selected-row class moves to the clicked row.
					builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, _ => this.InvokeRowClickAsync(item)));
					builder.AddAttribute(26, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, _ => this.InvokeRowDoubleClickAsync(item)));
					builder.AddAttribute(27, "style", this.GetGridBodyRowCssStyle(item));
					foreach (var column in this.columns)
					{
						builder.OpenComponent<CascadingValue<STGridColumn<TItem>>>(28);
						builder.AddAttribute(29, "IsFixed", true);
						builder.AddAttribute(30, "Value", column);
						builder.AddAttribute(31, "ChildContent", (RenderFragment)(cellBuilder =>
						{
							cellBuilder.OpenElement(0, "td");
							// Body cells get the sticky class but not the width style; width is
							// only set on header cells.
							cellBuilder.AddAttribute(1, "class", this.GetGridCellCssClass(column));
							if (column.RowCellTemplate is null)
							{
								// The default cell receives the row item as a parameter and its
								// column through the cascade.
								cellBuilder.OpenComponent<STGridColumnDynamicRowCell<TItem>>(2);
								cellBuilder.AddAttribute(3, nameof(STGridColumnDynamicRowCell<TItem>.Item), item);
								cellBuilder.CloseComponent();
							}
							else
							{
								cellBuilder.AddContent(4, column.RowCellTemplate(item));
							}
							cellBuilder.CloseElement();
						}));
						builder.CloseComponent();
					}
					builder.CloseElement();
				}
			}
			builder.CloseElement();

			// Columns without a FooterTemplate still get an empty td so footer cells stay aligned
			// with the columns.
			if (this.ColumnsUseFooter())
			{
				builder.OpenElement(32, "tfoot");
				builder.AddAttribute(33, "class", this.getGridFooterCssClass);
				builder.AddAttribute(34, "style", this.getGridFooterCssStyle);
				builder.OpenElement(35, "tr");
				foreach (var column in this.columns)
				{
					builder.OpenElement(36, "td");
					if (column.FooterTemplate is not null)
					{
						builder.AddContent(37, column.FooterTemplate(column));
					}
					builder.CloseElement();
				}
				builder.CloseElement();
				builder.CloseElement();
			}

			builder.CloseElement();
			builder.CloseElement();
		}

		/// <summary>
		/// The predicate is compiled and evaluated against the registered columns, first match
		/// wins; with no expression or no match, null is passed on, every column's mode is cleared
		/// and Items keep their order.
		/// </summary>
		private void SetInitialSortModeAndSortColumn()
		{
			STGridColumn<TItem>? initialSortColumn = null;

			if (InitialSortColumnExpression is not null)
			{
				initialSortColumn = this.columns.FirstOrDefault(InitialSortColumnExpression.Compile());
			}

			if (initialSortColumn is not null)
			{
				initialSortColumn.SortMode = InitialSortMode;
			}

			SetSortColumnAndSortItems(initialSortColumn);
		}

		private void DisableSortingForAllColumns()
		{
			// Only sets a flag; the columns' DisableSorting reads it.
			this.columns?.ForEach(x => x?.SetLockSorting(true));
		}

		private void EnableSortingForAllColumns()
		{
			this.columns?.ForEach(x => x?.SetLockSorting(false));
		}

		internal void AddColumn(STGridColumn<TItem> column)
		{
			this.columns.Add(column);
			// Columns register after OnParametersSet has locked or unlocked the others, so a new
			// column takes the same lock.
			column.SetLockSorting(this.DisableSorting || this.Items is null);
		}

		/// <summary>
		/// The passed column keeps whatever SortMode the caller set; only the others are cleared
		/// before sorting.
		/// </summary>
		internal void SetSortColumnAndSortItems(STGridColumn<TItem>? column)
		{
			this.sortColumn = column;
			ResetColumnsSortMode(column);
			SortItems();
		}

		private void ResetColumnsSortMode(STGridColumn<TItem>? ignoreColumn)
		{
			if (!this.columns?.Any() ?? true)
			{
				return;
			}

			foreach (var column in this.columns)
			{
				// Equality compares column ids, so a null ignoreColumn matches none and every
				// column is cleared.
				if (!column.Equals(ignoreColumn))
				{
					column.SortMode = null;
				}
			}
		}

		private void SortItems()
		{
			// No sort column or a null mode yields a plain copy: Items [3,1,2] render as 3,1,2.
			if (sortColumn?.SortMode is null)
			{
				orderedItems = Items?.ToList();
				StateHasChanged();
				return;
			}

			if (sortColumn.SortMode.Equals(SortMode.Ascending))
			{
				// The key selector is compiled on every sort; OrderBy is stable, so items with
				// equal keys keep their Items order, and keys are compared as objects by the
				// default comparer.
				orderedItems = Items?.OrderBy(sortColumn.PropertyExpression!.Compile()).ToList();
				StateHasChanged();
				return;
			}

			// A SortMode other than Ascending or Descending leaves orderedItems and rendering
			// untouched.
			if (sortColumn.SortMode.Equals(SortMode.Descending))
			{
				this.orderedItems = Items?.OrderByDescending(this.sortColumn.PropertyExpression!.Compile()).ToList();
				StateHasChanged();
			}
		}

		private bool ColumnsUseFooter()
		{
			return this.columns?.Any(x => x.FooterTemplate is not null) ?? false;
		}

		/// <summary>
		/// Sticky only for the first registered column and only with at least two columns: with
		/// three columns the first gets "st-grid-column-sticky", the rest null; a single column
		/// gets nothing.
		/// </summary>
		private string? GetGridCellCssClass(STGridColumn<TItem> column)
		{
			if (!this.FixFirstColumn)
			{
				return null;
			}
			var hasColumns = this.columns?.Any();
			if(!hasColumns.HasValue || !hasColumns.Value)
			{
				return null;
			}

			if(this.columns!.Count < 2)
			{
				return null;
			}

			if (!this.columns.First().Equals(column))
			{
				return null;
			}


			return "st-grid-column-sticky";

		}

		/// <summary>
		/// The SelectedItem's row gets the selected-row class; every other row the row class.
		/// </summary>
		private string GetGridBodyRowCssClass(TItem item)
		{
			// Compared with the default equality of TItem, so every row equal to SelectedItem gets
			// the selected style, and that class replaces the normal row class instead of adding
			// to it.
			if (EqualityComparer<TItem>.Default.Equals(item, this.SelectedItem))
			{
				return this.getGridBodySelectedRowCssClass;
			}

			return $"{this.STComponentsConfiguration?.GridTableBodyRowCssClass} {this.TableBodyRowCssClass}";
		}

		private string? GetGridBodyRowCssStyle(TItem item)
		{
			if (EqualityComparer<TItem>.Default.Equals(item, this.SelectedItem))
			{
				return this.getGridBodySelectedRowCssStyle;
			}

			return this.TableBodyRowCssStyle;
		}

		private string? GetGridCellCssStyle(STGridColumn<TItem> column)
		{
			string? cssStyle = null;

			var width = column?.Width;
			if (!string.IsNullOrWhiteSpace(width))
			{
				// Width is inserted as given, so "120px" becomes "width: 120px"; blank or null
				// width gives no style.
				cssStyle = "width: "+width;
			}

			return cssStyle;
		}

		#endregion Private Methods
	}
}
