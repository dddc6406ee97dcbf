/*
 * Draws one grid column header: the title and an icon for the column's current sort state. A click
 * cycles the owning column's sort mode, then asks the owning grid to sort by that column. Sort
 * state is kept on the cascaded OwnerColumn and not on this component, so the header reads it back
 * on each render. Each CSS class getter joins a configured base class with the matching parameter.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Galbelix.Blazor.Components.GalbelixComponents.Base;
using Galbelix.Blazor.Enums;

namespace Galbelix.Blazor.Components.GalbelixComponents.Grid
{
    public class STGridColumnHeader<TItem> : STComponentBase
    {
        /// <summary>
        /// The cascaded column that owns this header; its Title, SortMode, DisableSorting and
        /// OwnerGrid drive both rendering and clicks.
        /// </summary>
        [CascadingParameter] public STGridColumn<TItem> OwnerColumn { get; set; }

        [Parameter] public string TitleCssClass { get; set; }

        [Parameter] public string TitleCssStyle { get; set; }

        [Parameter] public string SortIconNoneCssClass { get; set; }

        [Parameter] public string SortIconNoneCssStyle { get; set; }

        [Parameter] public string SortIconAscendingCssClass { get; set; }

        [Parameter] public string SortIconAscendingCssStyle { get; set; }

        [Parameter] public string SortIconDescendingCssClass { get; set; }

        [Parameter] public string SortIconDescendingCssStyle { get; set; }

        [Parameter] public RenderFragment SortIconAscending { get; set; }

        [Parameter] public RenderFragment SortIconDescending { get; set; }

        [Parameter] public RenderFragment SortIconNone { get; set; }

        /// <summary>
        /// Optional title template; it receives the column's title, which may be null.
        /// </summary>
        [Parameter] public RenderFragment<string?> Title { get; set; }

        /// <summary>
        /// String concatenation turns null parts into empty text. With base class "hdr" and no
        /// CssClass the result is "hdr ", and with no configuration it is " " plus CssClass.
        /// </summary>
        protected override string? getCssClass => STComponentsConfiguration?.GridColumnHeaderCssClass + " " + CssClass;

        protected virtual string? getTitleCssClass => STComponentsConfiguration?.GridColumnHeaderTitleCssClass + " " + TitleCssClass;

        protected virtual string? getTitleCssStyle => TitleCssStyle;

        protected virtual string? getSortIconNoneCssClass => STComponentsConfiguration?.GridColumnHeaderSortIconNoneCssClass + " " + SortIconNoneCssClass;

        protected virtual string? getSortIconNoneCssStyle => SortIconNoneCssStyle;

        protected virtual string? getSortIconAscendingCssClass => STComponentsConfiguration?.GridColumnHeaderSortIconAscendingCssClass + " " + SortIconAscendingCssClass;

        protected virtual string? getSortIconAscendingCssStyle => SortIconAscendingCssStyle;

        protected virtual string? getSortIconDescendingCssClass => STComponentsConfiguration?.GridColumnHeaderSortIconDescendingCssClass + " " + SortIconDescendingCssClass;

        protected virtual string? getSortIconDescendingCssStyle => SortIconDescendingCssStyle;

        /// <summary>
        /// Columns with DisableSorting ignore header clicks entirely; neither the sort mode nor the
        /// grid is touched.
        /// </summary>
        private void OnHeaderClick(MouseEventArgs args)
        {
            if (OwnerColumn.DisableSorting)
                return;

            // The mode is changed first, so the grid receives the column already carrying its new
            // mode.
            SetOwnerColumnSortMode();
            SetOwnerGridSortColumn();
        }

        private void SetOwnerGridSortColumn()
        {
            // The grid is handed the whole column, not just a mode, so it can both record the sort
            // column and reorder its items.
            OwnerColumn?.OwnerGrid?.SetSortColumnAndSortItems(OwnerColumn);
        }

        private string? GetColumnTitle()
        {
            return OwnerColumn?.Title;
        }

        /// <summary>
        /// Steps through a three-state cycle: none, then Ascending, then Descending, then back to
        /// none. For example, three clicks on an unsorted column give Ascending, then Descending,
        /// then null.
        /// </summary>
        private void SetOwnerColumnSortMode()
        {
            if (OwnerColumn is null)
                return;

            var colSortMode = OwnerColumn.SortMode;

            // No mode counts as unsorted, so the first click sorts ascending.
            if (!colSortMode.HasValue)
            {
                OwnerColumn.SortMode = SortMode.Ascending;
                return;
            }

            // After ascending the next click sorts descending.
            if (colSortMode.Equals(SortMode.Ascending))
            {
                OwnerColumn.SortMode = SortMode.Descending;
                return;
            }

            // Descending clears the mode, returning the column to unsorted. Any other value is
            // left unchanged.
            if (colSortMode.Equals(SortMode.Descending))
            {
                OwnerColumn.SortMode = null;
                return;
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", getCssClass);
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnHeaderClick));
            builder.AddAttribute(3, "style", getCssStyle);

            builder.OpenElement(4, "span");
            builder.AddAttribute(5, "class", getTitleCssClass);
            builder.AddAttribute(6, "style", getTitleCssStyle);
            // A template, when given, controls the title markup; otherwise the raw title text is
            // shown.
            if (Title is not null)
                builder.AddContent(7, Title(GetColumnTitle()));
            else
                builder.AddContent(8, GetColumnTitle());
            builder.CloseElement();

            // Exactly one icon container is rendered. Null or any unlisted mode falls to the
            // default and shows the "none" icon. Each branch has its own sequence numbers, so
            // Blazor treats a change of mode as a different element.
            switch (OwnerColumn.SortMode)
            {
                case SortMode.Ascending:
                    builder.OpenElement(9, "div");
                    builder.AddAttribute(10, "class", getSortIconAscendingCssClass);
                    builder.AddAttribute(11, "style", getSortIconAscendingCssStyle);
                    if (SortIconAscending is not null)
                        builder.AddContent(12, SortIconAscending);
                    builder.CloseElement();
                    break;

                case SortMode.Descending:
                    builder.OpenElement(13, "div");
                    builder.AddAttribute(14, "class", getSortIconDescendingCssClass);
                    builder.AddAttribute(15, "style", getSortIconDescendingCssStyle);
                    if (SortIconDescending is not null)
                        builder.AddContent(16, SortIconDescending);
                    builder.CloseElement();
                    break;

                // The icon fragments are optional; without one, only the styled empty div is
                // emitted.
                default:
                    builder.OpenElement(17, "div");
                    builder.AddAttribute(18, "class", getSortIconNoneCssClass);
                    builder.AddAttribute(19, "style", getSortIconNoneCssStyle);
                    if (SortIconNone is not null)
                        builder.AddContent(20, SortIconNone);
                    builder.CloseElement();
                    break;
            }

            builder.CloseElement();
        }
    }
}
