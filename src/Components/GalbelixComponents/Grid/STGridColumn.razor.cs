/*
 * Describes one grid column: its sort key expression, title and header, cell and footer templates.
 * It registers with the cascaded STGrid when initialized, and the grid sets and reads its SortMode
 * and sorting lock. Equality is by a per-instance id.
 */
using Microsoft.AspNetCore.Components;
using Galbelix.Blazor.Enums;
using Galbelix.Blazor.Extensions;
using System;
using System.Linq.Expressions;

namespace Galbelix.Blazor.Components.GalbelixComponents.Grid
{
	public class STGridColumn<TItem> : ComponentBase, IEquatable<STGridColumn<TItem>>
	{
		#region Private Memebers
		/// <summary>
		/// New for each instance, so two columns with identical parameters are still unequal.
		/// </summary>
		internal Guid id = Guid.NewGuid();
		private bool lockSorting = false;
		private bool disableSorting = false;
		#endregion Private Memebers

		#region Public Properties

		[Parameter]
		public Expression<Func<TItem, object>>? PropertyExpression { get; set; }

		[Parameter]
		public string? Title { get; set; }
		[Parameter]
		public string? Identifier { get; set; }

		[Parameter]
		public bool DisableSorting {
			get
			{
				return GetIsSortingDisabled();
			}
			set
			{
				this.disableSorting = value;
			}
			}

		[Parameter]
		public RenderFragment<STGridColumn<TItem>>? HeaderTemplate { get; set; }

		[Parameter]
		public RenderFragment<TItem>? RowCellTemplate { get; set; }

		[Parameter]
		public RenderFragment<STGridColumn<TItem>>? FooterTemplate { get; set; }

		[Parameter]
		public string? Width { get; set; }

		[CascadingParameter]
		public STGrid<TItem>? OwnerGrid { get; set; }

		public SortMode? SortMode { get; internal set; }

		public string? PropertyName => PropertyExpression?.GetMemberName();

		#endregion Public Properties

		#region Public Methods

		public bool Equals(STGridColumn<TItem>? other)
		{
			// A null other gives false.
			return this.id.Equals(other?.id);
		}

		protected override void OnAfterRender(bool firstRender)
		{
			if (firstRender)
			{
				// Done after the first render, so a fallback header template or the sorting
				// disable for a column without PropertyExpression takes effect at the grid's next
				// render.
				if (HeaderTemplate is null)
				{
					HeaderTemplate = OwnerGrid?.ColumnHeaderTemplate;
				}

				if(PropertyExpression is null)
				{
					DisableSorting = true;
				}
			}

			base.OnAfterRender(firstRender);
		}

		internal void SetLockSorting(bool value)
		{
			this.lockSorting = value;
		}

		#endregion Public Methods

		#region Private Methods

		private bool GetIsSortingDisabled()
		{
			if (lockSorting)
				return true;

			return this.disableSorting;
		}

		#endregion Private Methods

		#region Protected Methods

		protected override void OnInitialized()
		{
			// Without a cascaded grid the column never registers and is not shown.
			OwnerGrid?.AddColumn(this);
		}

		#endregion Protected Methods
	}
}
