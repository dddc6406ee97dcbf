using Microsoft.AspNetCore.Components;
using System.Linq.Expressions;

namespace Galbelix.Blazor.Components.GalbelixComponents.Base;

/// <summary>
/// Base class for Galbelix dropdown components.
/// </summary>
/// <typeparam name="TValue">The type of the dropdown value.</typeparam>
public abstract class STDropdownBase<TValue> : STAlphanumericFormInputBase<TValue>
{


    /// <summary>
    /// Gets the CSS class for the dropdown component.
    /// </summary>
    protected override string getCssClass => $"{STComponentsConfiguration?.DropdownCssClass} {(DisableFloatingLabel ? null : getFloatingLabelCssClass)} { base.getCssClass}";

    /// <summary>
    /// Gets the CSS class for the help text element of the dropdown component.
    /// </summary>
    protected override string getHelpTextCssClass
    {
        get
        {
            // A null configuration yields only the separator plus HelpTextCssClass, since string
            // concatenation treats null as empty; for example null and "x" give "  x".
            return  STComponentsConfiguration?.DropdownHelptextCssClass+ "  " + HelpTextCssClass;
        }
    }

    /// <summary>
    /// Gets the CSS class for the input element of the dropdown component.
    /// </summary>
    protected override string getInputCssClass
    {
        get
        {
            // With no configuration the result is " " plus InputCssClass, so a leading space is
            // always present.
            return STComponentsConfiguration?.DropdownInputCssClass + " " + InputCssClass;
        }
    }

    /// <summary>
    /// Gets the CSS class for the label element of the dropdown component.
    /// </summary>
    protected override string getLabelCssClass 
    { 
        get
        {
            // The label class is built on every read, so a configuration change is reflected at
            // the next render without caching.
            return  STComponentsConfiguration?.DropdownLabelCssClass + " " + LabelCssClass;
        }
    }
}
