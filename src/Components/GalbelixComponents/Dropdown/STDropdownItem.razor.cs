/*
 * Renders one dropdown row for an item of TModel: its display text and, when deletion is allowed,
 * a trash button that turns the row into an inline confirmation view. The private deleteMode flag
 * picks which of two render paths BuildRenderTree takes. The trash button sets the flag, the cross
 * button clears it, and every new parameter set from the parent resets it. Clicking the row raises
 * OnSelect and the confirm button raises OnDelete, both with Item.
 */
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Galbelix.Blazor.Components.GalbelixComponents.Dropdown;

public class STDropdownItem<TModel> : ComponentBase
{
    /// <summary>
    /// True while the confirmation view is shown; Delete does not clear it, so it stays set until
    /// the cross is clicked or parameters arrive again.
    /// </summary>
    private bool deleteMode = false;
    
    
    [Parameter] public string? GetDropdownMenuItemButtonCssClass { get; set; }    
    [Parameter] public string? GetDropdownMenuItemButtonCssStyle { get; set; }    
    [Parameter] public string? GetDropdownMenuItemCssClass { get; set; }    
    [Parameter] public string? GetDropdownMenuItemCssStyle { get; set; }    
    
    
    [Parameter] public EventCallback<TModel> OnSelect { get; set; }
    
    [Parameter] public EventCallback<TModel> OnDelete { get; set; }
    
    [Parameter] public Func<TModel, Task<bool>>? DeleteItemFunction { get; set; }
    
    [Parameter] public Func<TModel, string>? DisplayExpression { get; set; }
    
    [Parameter] public bool CanDelete { get; set; } = false;
    
    [Parameter] public bool IsSelected { get; set; } = false;
    
    [Parameter] public TModel Item { get; set; }
    

    /// <summary>
    /// Resetting here means any parent re-render, such as one after the list changes following a
    /// delete, returns the row to its normal view.
    /// </summary>
    protected override void OnParametersSet()
    {
        this.deleteMode = false;
    }

    private async Task Select()
    {
        // Without a bound handler the click does nothing; the same holds for Delete.
        if (this.OnSelect.HasDelegate)
        {
            await this.OnSelect.InvokeAsync(this.Item);
        }
    }

    private async Task Delete()
    {
        if (this.OnDelete.HasDelegate)
        {
            await this.OnDelete.InvokeAsync(this.Item);
        }
    }

    /// <summary>
    /// Looks up a public instance property named IsPredefined on the item's runtime type, not on
    /// TModel, and returns its value. Items whose type has no such property count as not
    /// predefined.
    /// </summary>
    private bool IsItemPredefined(TModel item)
    {
        PropertyInfo isPredefinedProperty = item.GetType().GetProperty("IsPredefined");
    
        if (isPredefinedProperty != null)
        {
            return (bool)isPredefinedProperty.GetValue(item);
        }

        return false;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // With class "item", a selected row gets "item selected" and an unselected row gets "item
        // " with a trailing space.
        string itemCssClass = this.GetDropdownMenuItemCssClass + " " + (this.IsSelected ? "selected" : "");
        // Delete controls appear only when deletion is enabled, DeleteItemFunction is non-null and
        // the item is not predefined; if any one fails, both views omit them.
        bool showDeleteButtons = this.CanDelete && this.DeleteItemFunction != null && !this.IsItemPredefined(this.Item);

        if (this.deleteMode)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", itemCssClass);
            builder.AddAttribute(2, "style", this.GetDropdownMenuItemCssStyle);
            builder.AddMarkupContent(3, "\r\n        Wirklich löschen?\r\n\r\n");

            if (showDeleteButtons)
            {
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "d-flex-center gap-05");

                builder.OpenElement(6, "div");
                builder.AddAttribute(7, "class", this.GetDropdownMenuItemButtonCssClass);
                builder.AddAttribute(8, "style", this.GetDropdownMenuItemButtonCssStyle);
                builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.Delete));
                // Stopping propagation keeps the click from bubbling to enclosing elements.
                builder.AddEventStopPropagationAttribute(10, "onclick", true);
                builder.AddEventPreventDefaultAttribute(11, "onclick", true);
                builder.AddMarkupContent(12, "<span class=\"fa-check fa-solid hover-bold padding-around-5 text-success\"></span>");
                builder.CloseElement();

                builder.AddMarkupContent(13, "\r\n                ");

                builder.OpenElement(14, "div");
                builder.AddAttribute(15, "class", this.GetDropdownMenuItemButtonCssClass);
                builder.AddAttribute(16, "style", this.GetDropdownMenuItemButtonCssStyle);
                // Only flips the flag; the EventCallback bound to this component re-renders it, so
                // the normal row returns.
                builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { this.deleteMode = false; }));
                builder.AddEventStopPropagationAttribute(18, "onclick", true);
                builder.AddEventPreventDefaultAttribute(19, "onclick", true);
                builder.AddMarkupContent(20, "<span class=\"fa-solid fa-xmark hover-bold padding-around-5 text-danger\"></span>");
                builder.CloseElement();

                builder.CloseElement();
            }

            builder.CloseElement();
            // Returning keeps the normal row from also being rendered; sequence numbers from 21 on
            // belong to that view only.
            return;
        }

        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.Select));
        builder.AddAttribute(23, "class", itemCssClass);
        builder.AddAttribute(24, "style", this.GetDropdownMenuItemCssStyle);

        builder.OpenElement(25, "span");
        builder.AddAttribute(26, "class", "d-block text-ellipsis");
        // DisplayExpression is called with no null check, so it must be supplied whenever a row
        // renders in normal view.
        builder.AddContent(27, this.DisplayExpression(this.Item));
        builder.CloseElement();

        if (showDeleteButtons)
        {
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", this.GetDropdownMenuItemButtonCssClass);
            builder.AddAttribute(30, "style", this.GetDropdownMenuItemButtonCssStyle);
            // Stopping propagation below keeps this click from also reaching the row's onclick and
            // triggering Select.
            builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { this.deleteMode = true; }));
            builder.AddEventStopPropagationAttribute(32, "onclick", true);
            builder.AddEventPreventDefaultAttribute(33, "onclick", true);
            builder.AddMarkupContent(34, "<span class=\"fa-solid fa-trash-can\"></span>");
            builder.CloseElement();
        }

        builder.CloseElement();
    }
    
}
