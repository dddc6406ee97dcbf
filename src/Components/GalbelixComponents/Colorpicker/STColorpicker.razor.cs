/*
 * Colour input built on the alphanumeric base. Its classes put the configured colorpicker classes
 * before the caller's, and getCssClass keeps the base's icon and floating-label classes.
 */
using Microsoft.AspNetCore.Components;
using Galbelix.Blazor.Components.GalbelixComponents.Base;

namespace Galbelix.Blazor.Components.GalbelixComponents.Colorpicker
{
    public partial class STColorpicker : STAlphanumericFormInputBase<string>
    {
        protected override string getCssClass => STComponentsConfiguration?.ColorpickerCssClass + " " + base.getCssClass;
        protected override string getHelpTextCssClass => STComponentsConfiguration?.ColorpickerHelptextCssClass + " " + HelpTextCssClass;
        protected override string getInputCssClass => STComponentsConfiguration?.ColorpickerInputCssClass + " " + InputCssClass;
        protected override string getLabelCssClass => STComponentsConfiguration?.ColorpickerLabelCssClass + " " + LabelCssClass;

        /// <summary>
        /// Every input parses successfully. Null, empty or whitespace becomes null, and any other
        /// string is kept unchanged, so "#ff0000" stays "#ff0000" and no colour format is enforced
        /// here.
        /// </summary>
        protected override bool TryParseValueFromString(string? value, out string? result, out string? validationErrorMessage)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                result = null;
                validationErrorMessage = null;
                return true;
            }

            result = value;
            validationErrorMessage = null;
            return true;
        }
    }
}
