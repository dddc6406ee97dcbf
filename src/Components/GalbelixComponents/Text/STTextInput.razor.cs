using Galbelix.Blazor.Components.GalbelixComponents.Base;

namespace Galbelix.Blazor.Components.GalbelixComponents.Text
{
    /// <summary>
    /// Text input bound to a string; STMultipleTags uses it to type a new tag.
    /// </summary>
    public partial class STTextInput : STAlphanumericFormInputBase<string>
    {
        protected override string getCssClass => STComponentsConfiguration?.TextInputCssClass + " " + base.getCssClass;
        protected override string getHelpTextCssClass => STComponentsConfiguration?.TextInputHelpTextCssClass + " " + HelpTextCssClass;
        protected override string getInputCssClass => STComponentsConfiguration?.TextInputInputCssClass + " " + InputCssClass;
        protected override string getLabelCssClass => STComponentsConfiguration?.TextInputLabelCssClass + " " + LabelCssClass;

        /// <summary>
        /// Any text is taken as it is.
        /// </summary>
        protected override bool TryParseValueFromString(string? value, out string? result, out string? validationErrorMessage)
        {
            result = value;
            validationErrorMessage = null;
            return true;
        }
    }
}
