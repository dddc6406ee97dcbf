using Galbelix.Blazor.Enums;

namespace Galbelix.Blazor.Interfaces
{
    /// <summary>
    /// Represents the configuration options for Galbelix Components.
    /// </summary>
    public interface ISTComponentsConfiguration
    {
        #region Breadcrumb

        /// <summary>
        /// Gets the CSS class for the breadcrumb container.
        /// </summary>
        string BreadcrumbCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the breadcrumb items.
        /// </summary>
        string BreadcrumbItemCssClass { get; }

        #endregion

        #region Button

        /// <summary>
        /// Gets the CSS class for the button container.
        /// </summary>
        string ButtonCssClass { get; }

        #endregion

        #region Checkbox

        /// <summary>
        /// Gets the CSS class for the container for a Checkbox .
        /// </summary>
        string CheckboxCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the help text container of the Checkbox.
        /// </summary>
        string CheckboxHelptextCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the input container of the Checkbox.
        /// </summary>
        string CheckboxInputCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the Checkbox input element alligned to the left.
        /// </summary>
        string CheckboxInputLeftCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the Checkbox input element alligned to the right.
        /// </summary>
        string CheckboxInputRightCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the label container of the Checkbox.
        /// </summary>
        string CheckboxLabelCssClass { get; }

        #endregion

        #region ColorPicker

        /// <summary>
        /// Gets the CSS class for the ColorPicker.
        /// </summary>
        string ColorpickerCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the help text container of the ColorPicker.
        /// </summary>
        string ColorpickerHelptextCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the input container of the ColorPicker.
        /// </summary>
        string ColorpickerInputCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the label container of the ColorPicker.
        /// </summary>
        string ColorpickerLabelCssClass { get; }

        #endregion

        #region Datepicker

        /// <summary>
        /// Gets the CSS class for the Datepicker.
        /// </summary>
        string DatepickerCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the help text of the Datepicker.
        /// </summary>
        string DatepickerHelptextCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the input container of the Datepicker.
        /// </summary>
        string DatepickerInputCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the label container of the Datepicker.
        /// </summary>
        string DatepickerLabelCssClass { get; }

        #endregion

        #region Dropdown

        /// <summary>
        /// Gets the CSS class for the container for a Dropdown.
        /// </summary>
        string DropdownCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the help text element of the container.
        /// </summary>
        string DropdownHelptextCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the input element of the container.
        /// </summary>
        string DropdownInputCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the label element of the container.
        /// </summary>
        string DropdownLabelCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the dropdown menu container.
        /// </summary>
        string DropdownMenuCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the dropdown menu items.
        /// </summary>
        string DropdownMenuItemCssClass { get; }

        /// <summary>
        /// Gets the theme for the dropdown menu. Can be "dark" or "light" or "darkTransparent" or "lightTransparent".
        /// </summary>
        string DropdownMenuTheme { get; }

        /// <summary>
        /// Gets the animation name for the dropdown menu. Can be "shift-away" or "scale" or "shift-toward" or "perspective".
        /// </summary>
        string DropdownMenuAnimation { get; }

        #endregion

        #region ButtonDropdown

        /// <summary>
        /// Gets the CSS class for the button dropdown menu.
        /// </summary>
        string ButtonDropdownMenuCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the button dropdown element.
        /// </summary>
        string ButtonDropdownCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the button dropdown button element.
        /// </summary>
        string ButtonDropdownButtonCssClass { get; }

        #endregion

        #region SplitButtonDropdown

        /// <summary>
        /// Gets the CSS class for the split button dropdown element.
        /// </summary>
        string SplitButtonDropdownCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the split button dropdown button element.
        /// </summary>
        string SplitButtonDropdownButtonCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the split button dropdown toggle button element.
        /// </summary>
        string SplitButtonDropdownToggleButtonCssClass { get; }

        #endregion

        #region Grid

        /// <summary>
        /// Gets the CSS class for the grid container.
        /// </summary>
        string GridCssClass { get; }

        #endregion

        #region NumberInput

        /// <summary>
        /// Gets the CSS class for the number input container.
        /// </summary>
        string NumberInputCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the help text of the number input container.
        /// </summary>
        string NumberInputHelpTextCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the number input element.
        /// </summary>
        string NumberInputInputCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the label of the number input container.
        /// </summary>
        string NumberInputLabelCssClass { get; }

        #endregion

        #region PriceInput

        /// <summary>
        /// Gets the CSS class for the price input container.
        /// </summary>
        string PriceInputCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the help text of the price input container.
        /// </summary>
        string PriceInputHelpTextCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the price input element.
        /// </summary>
        string PriceInputInputCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the label of the price input container.
        /// </summary>
        string PriceInputLabelCssClass { get; }

        #endregion

        #region Popup

        /// <summary>
        /// Gets the CSS class for the popup container.
        /// </summary>
        string PopupCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the title part of the popup.
        /// </summary>
        string PopupHeaderCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the content part of the popup.
        /// </summary>
        string PopupContentCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the footer part of the popup.
        /// </summary>
        string PopupFooterCssClass { get; }

        #endregion

        #region TabControl

        /// <summary>
        /// Gets the CSS class for the tab control container.
        /// </summary>
        string TabControlCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the active tab header.
        /// </summary>
        string TabControlActiveTabHeaderCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the inactive tab header.
        /// </summary>
        string TabControlInactiveTabHeaderCssClass { get; }

        #endregion

        #region SearchField

        /// <summary>
        /// Gets the Css class for the search field container.
        /// </summary>
        string SearchFieldCssClass { get; }

        /// <summary>
        /// Gets the Css class for the input element in the search field.
        /// </summary>
        string SearchFieldInputCssClass { get; }

        /// <summary>
        /// Gets the Css class for the search icon in the search field.
        /// </summary>
        string SearchFieldIconCssClass { get; }

        #endregion

        #region TextField

        /// <summary>
        /// Gets the CSS class for the container of a text field.
        /// </summary>
        string TextInputCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the help text of the text field.
        /// </summary>
        string TextInputHelpTextCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the input element of the text field.
        /// </summary>
        string TextInputInputCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the label of the text field.
        /// </summary>
        string TextInputLabelCssClass { get; }

        #endregion

        #region TextBox

        /// <summary>
        /// Gets the CSS class for the container of a text box.
        /// </summary>
        string TextBoxCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the input element of the text box.
        /// </summary>
        string TextBoxInputCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the label of the text box.
        /// </summary>
        string TextBoxLabelCssClass { get; }

        #endregion

        #region Form

        /// <summary>
        /// Gets the CSS class for the floating label in a form field.
        /// </summary>
        string FormFloatingCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the floating icon in a form field.
        /// </summary>
        string FormFloatingIconCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the left icon container in a form field.
        /// </summary>
        string FormIconLeftCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the right icon container in a form field.
        /// </summary>
        string FormIconRightCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the left image in a form field.
        /// </summary>
        string FormImgLeftCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the right image in a form field.
        /// </summary>
        string FormImgRightCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the image button in a form field.
        /// </summary>
        string FormImgBtnCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the increment button in a form field.
        /// </summary>
        string FormIncButtonCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the decrement button in a form field.
        /// </summary>
        string FormDecButtonCssClass { get; }

        #endregion

        #region Tooltip

        /// <summary>
        /// Gets the placement for the tooltip.
        /// </summary>
        TooltipPlacement TooltipPlacement { get; }

        /// <summary>
        /// Gets the trigger for the tooltip.
        /// </summary>
        TooltipTrigger TooltipTrigger { get; }

        /// <summary>
        /// Gets the value indicating whether the tooltip should hide when clicked.
        /// </summary>
        bool TooltipHideOnClick { get; }

        /// <summary>
        /// Gets the offset for the tooltip positioning.
        /// </summary>
        int TooltipOffset { get; }

        /// <summary>
        /// Gets the value indicating whether the tooltip should show an arrow.
        /// </summary>
        bool TooltipShowArrow { get; }

        /// <summary>
        /// Gets the value indicating whether the tooltip is interactive.
        /// </summary>
        bool TooltipIsInteractive { get; }

        /// <summary>
        /// Theme for the tooltip. Can be "dark" or "light" or "darkTransparent" or "lightTransparent".
        /// </summary>
        string TooltipTheme { get; }

        /// <summary>
        /// Animation for the tooltip. Can be "shift-away" or "scale" or "shift-toward" or "perspective".
        /// </summary>
        string TooltipAnimation { get; }

        /// <summary>
        /// Value indicating whether the tooltip is enabled.
        /// </summary>
        bool TooltipIsEnabled { get; }

        /// <summary>
        /// Duration (in milliseconds) for the fading animation.
        /// </summary>
        int TooltipFadeDuration { get; }

        /// <summary>
        /// Value indicating whether the tooltip is visible.
        /// </summary>
        bool TooltipIsVisible { get; }

        /// <summary>
        /// Maximum width (in pixels) for the tooltip.
        /// </summary>
        int? TooltipMaxWidth { get; }

        /// <summary>
        /// Hide delay (in milliseconds) for the tooltip.
        /// </summary>
        int? TooltipHideDelay { get; }

        /// <summary>
        /// Show delay (in milliseconds) for the tooltip.
        /// </summary>
        int? TooltipShowDelay { get; }

        #endregion

        #region Tags

        /// <summary>
        /// Gets the CSS class for the container of a Tags component.
        /// </summary>
        string TagsCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the help text of the Tags component.
        /// </summary>
        string TagsHelptextCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the input element of the Tags component.
        /// </summary>
        string TagsInputCssClass { get; }
        
        /// <summary>
        /// Gets the CSS class for the input label of the Tags component.
        /// </summary>
        string TagsInputLabelCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the add tag button in the Tags component.
        /// </summary>
        string TagsInputAddTagButtonCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the show editor button in the Tags component.
        /// </summary>
        string TagsShowEditorButtonCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the icon in the show editor button of the Tags component.
        /// </summary>
        string TagsShowEditorButtonIconCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the label text in the show editor button of the Tags component.
        /// </summary>
        string TagsShowEditorButtonLabelCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the dropdown menu list in the Tags component.
        /// </summary>
        string TagsDropdownMenuListCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the dropdown menu item in the Tags component.
        /// </summary>
        string TagsDropdownMenuItemCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the button in the dropdown menu item of the Tags component.
        /// </summary>
        string TagsDropdownMenuItemButtonCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the icon in the button of a dropdown menu item of the Tags component.
        /// </summary>
        string TagsDropdownMenuItemButtonIconCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the selected tag item of the Tags component.
        /// </summary>
        string TagsSelectedItemCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the icon in the selected tag item of the Tags component.
        /// </summary>
        string TagsSelectedItemIconCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the button in the selected tag item of the Tags component.
        /// </summary>
        string TagsSelectedItemButtonCssClass { get; }

        /// <summary>
        /// Gets the theme for the dropdown menu. Can be "dark", "light", "darkTransparent", or "lightTransparent".
        /// </summary>
        string TagsDropdownTheme { get; }

        /// <summary>
        /// Gets the animation for the dropdown menu. Can be "shift-away", "scale", "shift-toward", or "perspective".
        /// </summary>
        string TagsDropdownAnimation { get; }

        /// <summary>
        /// Gets the CSS class for the edit field element of the Tags component.
        /// </summary>
        string TagsInputTextInputCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the edit field input element of the Tags component.
        /// </summary>
        string TagsInputTextInputInputCssClass { get; }

        #endregion

        #region Switch

        /// <summary>
        /// Gets the CSS class for the switch container.
        /// </summary>
        string SwitchCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the help text of the switch container.
        /// </summary>
        string SwitchHelpTextCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the input element of the switch container.
        /// </summary>
        string SwitchInputCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the left side input element of the switch.
        /// </summary>
        string SwitchInputButtonLeftCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the right side input element of the switch.
        /// </summary>
        string SwitchInputButtonRightCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the selected side input element of the switch.
        /// </summary>
        string SwitchInputButtonSelectedCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the label of the switch container.
        /// </summary>
        string SwitchLabelCssClass { get; }

        #endregion

        #region Table

        /// <summary>
        /// Gets the CSS class for the column header in a table.
        /// </summary>
        string GridColumnHeaderCssClass { get; }
        /// <summary>
        /// Gets the CSS class for the column header title in a table.
        /// </summary>
        string GridColumnHeaderTitleCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the none sort icon in a table.
        /// </summary>
        string GridColumnHeaderSortIconNoneCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the ascending sort icon in a table.
        /// </summary>
        string GridColumnHeaderSortIconAscendingCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the descending sort icon in a table.
        /// </summary>
        string GridColumnHeaderSortIconDescendingCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the table container.
        /// </summary>
        string GridTableCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the table header.
        /// </summary>
        string GridTableHeaderCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the table body.
        /// </summary>
        string GridTableBodyCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the table footer.
        /// </summary>
        string GridTableFooterCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the cell in a table row.
        /// </summary>
        string GridColumnRowCellCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the selected row in a table body.
        /// </summary>
        string GridTableBodySelectedRowCssClass { get; }

        /// <summary>
        /// Gets the CSS class for the row in a table body.
        /// </summary>
        string GridTableBodyRowCssClass { get;}

        #endregion

        #region Canvas

        /// <summary>
        /// Gets the CSS class for a canvas.
        /// </summary>
        string CanvasCssClass { get; }

        #endregion
    }
}
