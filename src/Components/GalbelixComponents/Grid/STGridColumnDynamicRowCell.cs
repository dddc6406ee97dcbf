/*
 * Renders one grid cell for a row item by evaluating the owning column's property expression
 * against that item when parameters are set. The result is drawn inside a styled div, either as
 * text or, for a bool, as a read-only checkbox. The column arrives by cascade, so a cell without
 * one renders an empty div.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using Galbelix.Blazor.Components.GalbelixComponents.Base;
using Galbelix.Blazor.Components.GalbelixComponents.Checkbox;

namespace Galbelix.Blazor.Components.GalbelixComponents.Grid;

public class STGridColumnDynamicRowCell<TItem> : STComponentBase
{
    [CascadingParameter]
    public STGridColumn<TItem> OwnerColumn { get; set; }
    [Parameter] public TItem Item { get; set; }
    protected override string getCssClass => $"{STComponentsConfiguration?.GridColumnRowCellCssClass} {CssClass}";
    private object displayValue;

    protected override void OnParametersSet()
    {
        // The expression is compiled again on every parameter set, and a null column, expression
        // or delegate leaves displayValue null.
        displayValue = OwnerColumn?.PropertyExpression?.Compile()?.Invoke(Item);

        base.OnParametersSet();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", getCssClass);
        builder.AddAttribute(2, "style", getCssStyle);

        // Only a boxed bool picks the checkbox branch; a null value falls through and adds no
        // text.
        if (displayValue?.GetType()?.Equals(typeof(bool)) == true)
        {
            builder.OpenComponent<STCheckbox>(3);
            builder.AddAttribute(4, "DisableValidation", true);
            builder.AddAttribute(5, "IsReadonly", true);
            builder.AddAttribute(6, "Value", displayValue);
            builder.CloseComponent();
        }
        else builder.AddContent(7, displayValue?.ToString());

        builder.CloseElement();
    }
}
