/*
 * Boolean checkbox input whose label, help text and input classes each put a configured checkbox
 * class before the caller's class. The left and right input variants add a side-specific class in
 * front of getInputCssClass. Their styles put the side style before InputCssStyle. Strings are
 * converted back to a bool through bool.TryParse.
 */
using Microsoft.AspNetCore.Components;
using Galbelix.Blazor.Components.GalbelixComponents.Base;
using Galbelix.Blazor.Enums;

namespace Galbelix.Blazor.Components.GalbelixComponents.Checkbox
{
    public partial class STCheckbox : STObservableFormInputBase<bool>
    {
        protected override string getCssClass => STComponentsConfiguration?.CheckboxCssClass + " " + CssClass;
        protected override string getHelpTextCssClass => STComponentsConfiguration?.CheckboxHelptextCssClass + " " + HelpTextCssClass;
        protected override string getInputCssClass => STComponentsConfiguration?.CheckboxInputCssClass + " " + InputCssClass;
        protected virtual string getInputLeftCssClass => STComponentsConfiguration?.CheckboxInputLeftCssClass + " " + getInputCssClass;
        protected virtual string getInputRightCssClass => STComponentsConfiguration?.CheckboxInputRightCssClass + " " + getInputCssClass;
        protected virtual string getInputRightCssStyle => InputRightCssStyle + " " + InputCssStyle;
        protected virtual string getInputLeftCssStyle => InputLeftCssStyle + " " + InputCssStyle;
        protected override string getLabelCssClass => STComponentsConfiguration?.CheckboxLabelCssClass + " " + LabelCssClass;


        [Parameter]
        public LabelPosition LabelPosition { get; set; }
        [Parameter]
        public string? InputRightCssStyle { get; set; }
        [Parameter]
        public string? InputLeftCssStyle { get; set; }
        /// <summary>
        /// Collects any attributes that no declared parameter matches.
        /// </summary>
        [Parameter(CaptureUnmatchedValues = true)]
        public IReadOnlyDictionary<string, object>? AdditonalAttributes { get; set; }

        protected override bool TryParseValueFromString(string? value, out bool result, out string? validationErrorMessage)
        {

            // bool.TryParse accepts "true" or "false" in any letter case. Anything else, including
            // null or "on", fails with an error naming the input, for example "Input string (on)
            // cannot be parsed to a boolean!".
            if (bool.TryParse(value, out result))
            {
                validationErrorMessage = null;
                return true;
            }
            else
            {
                validationErrorMessage = $"Input string ({value}) cannot be parsed to a boolean!";
                return false;
            }
        }
    }
}
