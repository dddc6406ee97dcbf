/*
 * Builds one grid column per property of TItem, drops those matched by an exclusion predicate, and
 * renders the rest as STGridColumn components. The list is computed once at initialization and
 * only when a grid is cascaded. Without a grid, nothing renders.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galbelix.Blazor.Extensions;
using Galbelix.Blazor.Helpers;
using System.Linq.Expressions;

namespace Galbelix.Blazor.Components.GalbelixComponents.Grid
{
    public class STGridColumnsAutoGenerate<TItem> : ComponentBase
    {
        [CascadingParameter] public STGrid<TItem>? OwnerGrid { get; set; }

        /// <summary>
        /// Predicate over candidate columns; columns for which it returns true are left out. The
        /// default excludes nothing.
        /// </summary>
        [Parameter] public Expression<Func<STGridColumn<TItem>, bool>>? ExcludeColumnsExpression { get; set; } = (_) => false;

        [Parameter] public bool DisableSorting { get; set; }

        /// <summary>
        /// These STGridColumn instances are only holders for Title, PropertyExpression and
        /// DisableSorting; the real columns are the components created at render time.
        /// </summary>
        List<STGridColumn<TItem>> columns = new List<STGridColumn<TItem>>();

        /// <summary>
        /// Columns are read here and not on parameter changes, so later changes to
        /// ExcludeColumnsExpression or DisableSorting do not rebuild the list.
        /// </summary>
        protected override void OnInitialized()
        {

            ReadColumnsFromModel();

            base.OnInitialized();
        }

        private void ReadColumnsFromModel()
        {
            if (OwnerGrid is not null)
            {
                var results = TypeHelpers.GetPropertyExpressions<TItem>();

                foreach (var result in results)
                {
                    // Each property becomes a column titled with its member name. Every column
                    // shares the same DisableSorting value.
                    columns.Add(new STGridColumn<TItem>() { 
                        
                        Title = ExpressionExtensions.GetMemberName(result),
                        PropertyExpression = result,
                        DisableSorting = DisableSorting
                    
                    });

                }

                // A parameter explicitly set to null is treated as "exclude nothing" rather than
                // failing at Compile.
                var excludeColumnsExpression = ExcludeColumnsExpression ?? ((_) => false);

                // The predicate is compiled once and applied to every candidate; the matches are
                // removed from the list.
                columns = columns.Except(columns.Where(excludeColumnsExpression.Compile())).ToList();
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Each remaining column becomes a real STGridColumn component carrying the three
            // values gathered above.
            foreach (var column in columns)
            {
                builder.OpenComponent<STGridColumn<TItem>>(0);
                builder.AddAttribute(1, "DisableSorting", column.DisableSorting);
                builder.AddAttribute(2, "Title", column.Title);
                builder.AddAttribute(3, "PropertyExpression", column.PropertyExpression);
                builder.CloseComponent();
            }
        }
    }
}
