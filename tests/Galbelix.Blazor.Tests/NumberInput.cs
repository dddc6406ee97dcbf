/*
 * A test-only number input on STNumberInputBase with a hand-built render tree. Typed text goes to
 * InputCache, leaving the field calls InvokeFocusOut, and the up and down buttons call the base's
 * increment and decrement methods.
 */
using Galbelix.Blazor.Components.GalbelixComponents.Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Galbelix.Blazor.Tests;

/// <summary>
/// A caller's own number input: a text field, and buttons that step it up and down.
/// </summary>
public class NumberInput<TNumber> : STNumberInputBase<TNumber>
{
    /// <summary>
    /// Sequence numbers are fixed constants so the renderer can match elements between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "value", InputCache);
        // Each keystroke stores the raw text in InputCache.
        builder.AddAttribute(2, "oninput", EventCallback.Factory.CreateBinder<string>(this, value => InputCache = value, InputCache));
        builder.AddAttribute(3, "onfocusout", EventCallback.Factory.Create<FocusEventArgs>(this, InvokeFocusOut));
        builder.CloseElement();
        builder.OpenElement(4, "button");
        builder.AddAttribute(5, "class", "up");
        builder.AddAttribute(6, "onclick", EventCallback.Factory.Create(this, InputValueIncrement));
        builder.CloseElement();
        builder.OpenElement(7, "button");
        builder.AddAttribute(8, "class", "down");
        builder.AddAttribute(9, "onclick", EventCallback.Factory.Create(this, InputDecrement));
        builder.CloseElement();
    }
}
