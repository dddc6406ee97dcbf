/*
 * Provides a generic single-choice dropdown form input that binds one TValue while showing a list
 * of TModel items supplied by caller delegates. LoadItemsFunction fills the item list, and the
 * filter box narrows it. Choosing an item stores it in selectedItem, writes its
 * ValuePropertyExpression result into currentValue, and takes it out of the list. Deleting or
 * clearing an item puts the list back in step. The flyout is an STTooltip anchored to the input
 * area, and its width is copied from that area through JSService each time it opens.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Galbelix.Blazor.Components.GalbelixComponents.Base;
using Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
using Galbelix.Blazor.Enums;
using Galbelix.Blazor.EventArgs;
using Galbelix.Blazor.Interfaces;
using System.Linq.Expressions;

namespace Galbelix.Blazor.Components.GalbelixComponents.Dropdown
{
    /// <summary>
    /// TModel is the type of the listed items and TValue the type of the bound value. The two are
    /// linked only through ValuePropertyExpression, which maps an item to the value written to
    /// currentValue.
    /// </summary>
    public class STSingleDropdown<TModel, TValue> : STObservableFormInputBase<TValue>
    {
        /// <summary>
        /// Each CSS getter below starts with a fixed base class and appends the caller's extra
        /// class from the matching parameter. A null parameter leaves only the base class plus a
        /// trailing space. Each style getter returns the caller's style, or an empty string when
        /// none is set.
        /// </summary>
        protected override string getCssClass => "st-singledropdown " + base.getCssClass;

        protected virtual string getDropdownMenuCssClass => "st-singledropdown-menu " + DropdownMenuCssClass;

        protected virtual string getDropdownMenuCssStyle => DropdownMenuCssStyle ?? "";

        protected virtual string getDropdownMenuAddItemCssClass => "st-singledropdown-menu-additem " + DropdownMenuAddItemCssClass;

        protected virtual string getDropdownMenuAddItemCssStyle => DropdownMenuAddItemCssStyle ?? "";

        protected virtual string getDropdownMenuAddItemButtonCssClass => "st-singledropdown-menu-additem-button " + DropdownMenuAddItemButtonCssClass;

        protected virtual string getDropdownMenuAddItemButtonCssStyle => DropdownMenuAddItemButtonCssStyle ?? "";

        protected virtual string getDropdownMenuFilterCssClass => "st-singledropdown-menu-filter " + DropdownMenuFilterCssClass;

        protected virtual string getDropdownMenuFilterCssStyle => DropdownMenuFilterCssStyle ?? "";

        protected virtual string getDropdownMenuListCssClass => "st-singledropdown-menu-list " + DropdownMenuListCssClass;

        protected virtual string getDropdownMenuListCssStyle => DropdownMenuListCssStyle ?? "";

        protected virtual string getDropdownMenuItemCssClass => "st-singledropdown-menu-item " + DropdownMenuItemCssClass;

        protected virtual string getDropdownMenuItemCssStyle => DropdownMenuItemCssStyle ?? "";

        protected virtual string getDropdownMenuItemButtonCssClass => "st-singledropdown-menu-item-button " + DropdownMenuItemButtonCssClass;

        protected virtual string getDropdownMenuItemButtonCssStyle => DropdownMenuItemButtonCssStyle ?? "";

        /// <summary>
        /// The help text takes its base class from the shared components configuration rather than
        /// from a fixed name, so the null-conditional yields only the caller's class when no
        /// configuration is injected.
        /// </summary>
        protected override string getHelpTextCssClass => STComponentsConfiguration?.DropdownHelptextCssClass + " " + HelpTextCssClass;

        protected override string getInputCssClass => "st-singledropdown-input " + InputCssClass;

        /// <summary>
        /// The literal "disabled" class is added only when IsEditable is false. That is the same
        /// condition that hides the remove and toggle buttons in BuildRenderTree.
        /// </summary>
        protected virtual string getInputSelectedValuesCssClass => "st-singledropdown-input-selectedvalues " + (IsEditable ? "" : "disabled") + " " + InputSelectedValuesCssClass;

        protected virtual string getInputSelectedValuesCssStyle => InputSelectedValuesCssStyle ?? "";

        protected virtual string getInputSelectedValueCssClass => "st-singledropdown-input-selectedvalue " + InputSelectedValueCssClass;

        protected virtual string getInputSelectedValueCssStyle => InputSelectedValueCssStyle ?? "";

        protected virtual string getInputToggleButtonCssClass => "st-singledropdown-input-togglebutton " + InputToggleButtonCssClass;

        protected virtual string getInputToggleButtonCssStyle => InputToggleButtonCssStyle ?? "";

        protected virtual string getInputSelectedValueButtonCssClass => "st-singledropdown-input-selectedvalue-button " + InputSelectedValueButtonCssClass;

        protected virtual string getInputSelectedValueButtonCssStyle => InputSelectedValueButtonCssStyle ?? "";

        protected override string getLabelCssClass => "st-dropdown-label " + LabelCssClass;

        /// <summary>
        /// Assigned by the reference capture when the flyout renders, so it stays null until the
        /// first render. SetDropdownWidth, Select's closing step and the resize handler all
        /// dereference it.
        /// </summary>
        protected STTooltip tooltipInstance { get; set; }

        /// <summary>
        /// Initial animation of the flyout (available options: st-grow st-fall st-move-down)
        /// </summary>
        [Parameter] public string Animation { get; set; }

        /// <summary>
        /// If provided, this text will always be shown even when nothing is selected
        /// </summary>
        [Parameter] public string DefaultText { get; set; }

        /// <summary>
        /// Dropdown menu class
        /// </summary>
        [Parameter] public string DropdownMenuCssClass { get; set; }

        /// <summary>
        /// Dropdown menu css style
        /// </summary>
        [Parameter] public string DropdownMenuCssStyle { get; set; }

        /// <summary>
        /// Dropdown menu add item css class
        /// </summary>
        [Parameter] public string DropdownMenuAddItemCssClass { get; set; }

        /// <summary>
        /// Dropdown menu add item css style
        /// </summary>
        [Parameter] public string DropdownMenuAddItemCssStyle { get; set; }

        /// <summary>
        /// Dropdown menu add item button css class
        /// </summary>
        [Parameter] public string DropdownMenuAddItemButtonCssClass { get; set; }

        /// <summary>
        /// Dropdown menu add item button css style
        /// </summary>
        [Parameter] public string DropdownMenuAddItemButtonCssStyle { get; set; }

        /// <summary>
        /// Dropdown menu filter css class
        /// </summary>
        [Parameter] public string DropdownMenuFilterCssClass { get; set; }

        /// <summary>
        /// Dropdown menu filter css style
        /// </summary>
        [Parameter] public string DropdownMenuFilterCssStyle { get; set; }

        /// <summary>
        /// Dropdown menu list css class
        /// </summary>
        [Parameter] public string DropdownMenuListCssClass { get; set; }

        /// <summary>
        /// Dropdown menu list css style
        /// </summary>
        [Parameter] public string DropdownMenuListCssStyle { get; set; }

        /// <summary>
        /// Dropdown menu item css class
        /// </summary>
        [Parameter] public string DropdownMenuItemCssClass { get; set; }

        /// <summary>
        /// Dropdown menu item css style
        /// </summary>
        [Parameter] public string DropdownMenuItemCssStyle { get; set; }

        /// <summary>
        /// Dropdown menu item button css class
        /// </summary>
        [Parameter] public string DropdownMenuItemButtonCssClass { get; set; }

        /// <summary>
        /// Dropdown menu item button css style
        /// </summary>
        [Parameter] public string DropdownMenuItemButtonCssStyle { get; set; }

        /// <summary>
        /// Input selected values css class
        /// </summary>
        [Parameter] public string InputSelectedValuesCssClass { get; set; }

        /// <summary>
        /// Input selected values css style
        /// </summary>
        [Parameter] public string InputSelectedValuesCssStyle { get; set; }

        /// <summary>
        /// Input toggle button css class
        /// </summary>
        [Parameter] public string InputToggleButtonCssClass { get; set; }

        /// <summary>
        /// Input toggle button css style
        /// </summary>
        [Parameter] public string InputToggleButtonCssStyle { get; set; }

        /// <summary>
        /// Input selected value css class
        /// </summary>
        [Parameter] public string InputSelectedValueCssClass { get; set; }

        /// <summary>
        /// Input selected value css style
        /// </summary>
        [Parameter] public string InputSelectedValueCssStyle { get; set; }

        /// <summary>
        /// Input selected value css button class
        /// </summary>
        [Parameter] public string InputSelectedValueButtonCssClass { get; set; }

        /// <summary>
        /// Input selected value css button style
        /// </summary>
        [Parameter] public string InputSelectedValueButtonCssStyle { get; set; }

        /// <summary>
        /// Callback that is invoked when the flyout opens & closes
        /// </summary>
        [Parameter] public EventCallback<bool> IsOpenChanged { get; set; }

        /// <summary>
        /// Close the dropdown after a selection
        /// </summary>
        [Parameter] public bool CloseAfterSelection { get; set; } = true;

        /// <summary>
        /// The TailwindCSS theme that is used.
        /// <inheritdoc cref="STTailwindTheme"/>
        /// </summary>
        [Parameter] public string DropdownTheme { get; set; } = "dropdown";

        /// <summary>
        /// Reload the data after a filter change
        /// </summary>
        [Parameter] public bool ReloadListOnFilterValueChanged { get; set; } = false;

        /// <summary>
        /// Used for two things: reading and setting element widths when the flyout opens, and the
        /// WindowSizeChanged event that closes the flyout on resize.
        /// </summary>
        [Inject] public IJSService JSService { get; set; }

        [Parameter] public bool CanCreate { get; set; } = false;

        [Parameter] public bool CanDelete { get; set; } = false;

        /// <summary>
        /// Invoked only from DeleteAsync. Only a true result changes the selection or the lists.
        /// </summary>
        [Parameter] public Func<TModel, Task<bool>> DeleteItemFunction { get; set; }

        /// <summary>
        /// Supplies the text for the selected value, each list row, the case-insensitive filter and
        /// the selected marker. Every one of these paths invokes it without a null check.
        /// </summary>
        [Parameter] public Func<TModel, string> DisplayExpression { get; set; }

        /// <summary>
        /// Receives the current filter text as the name of the new item. A null result leaves the
        /// selection unchanged.
        /// </summary>
        [Parameter] public Func<string, Task<TModel>> InsertItemFunction { get; set; }

        [Parameter] public bool IsEditable { get; set; }

        /// <summary>
        /// Called with the current filter text, so with ReloadListOnFilterValueChanged the loader
        /// can filter on its own side.
        /// </summary>
        [Parameter] public Func<string, Task<IEnumerable<TModel>>> LoadItemsFunction { get; set; }

        [Inject] public ILogger<STSingleDropdown<TModel, TValue>> Logger { get; set; }

        /// <summary>
        /// Produces both the value stored in currentValue on selection and the key used to match
        /// the bound value back to an item in OnParametersSetAsync and DeleteAsync.
        /// </summary>
        [Parameter] public Func<TModel, TValue> ValuePropertyExpression { get; set; }

        /// <summary>
        /// Reloads the current value
        /// </summary>
        [Parameter] public bool ReloadCurrentValue { get; set; } = false;

        /// <summary>
        /// Text of the filter box, kept current by the oninput binder. The same string is passed to
        /// LoadItemsFunction, to InsertItemFunction, and is shown in the create row.
        /// </summary>
        private string filterValue = "";
        /// <summary>
        /// Runs from the tooltip's OnShow callback, so the width is measured again on every
        /// opening.
        /// </summary>
        private async Task OnShowDropdown()
        {
            await SetDropdownWidth();
        }
        /// <summary>
        /// Copies the rendered width of the input area (the element with Id) onto the flyout
        /// element, so the menu lines up with the input even if the layout changed since the last
        /// opening.
        /// </summary>
        private async Task SetDropdownWidth()
        {
            var width = await JSService.GetElementWidth(Id);
            await JSService.SetElementWidth(tooltipInstance.TooltipId, width);
        }
        /// <summary>
        /// Mirrors the tooltip's own visibility into isDropDownVisible, which picks the chevron
        /// icon in the toggle button, and then forwards the new state to the parent.
        /// </summary>
        private async Task OnIsOpenChanged(bool isOpen)
        {
            isDropDownVisible = isOpen;
            await IsOpenChanged.InvokeAsync(isOpen);
        }
        /// <summary>
        /// Runs after a row's delete action. Exceptions from the delegate are logged and not
        /// rethrown, and a false result leaves every list and the selection untouched.
        /// </summary>
        private async Task DeleteAsync(TModel value)
        {
            try
            {
                bool result = await DeleteItemFunction.Invoke(value);
                if (result is true)
                {
                    // Deleted element is the selected one?
                    if (selectedItem != null)
                    {
                        // The deleted item counts as the selected one when their values match, not
                        // by reference, so a reloaded copy of the selected item still counts.
                        if (EqualityComparer<TValue>.Default.Equals(ValuePropertyExpression.Invoke(selectedItem), ValuePropertyExpression.Invoke(value)))
                        {
                            // Remove clears the selection and adds the item back to items. The
                            // removal steps just below then take it out again, so a deleted item
                            // does not stay listed.
                            Remove(value);
                        }
                    }

                    // Remove element from the list
                    if (items.Contains(value))
                    {
                        // After LoadDataAsync, items and filteredItems can be the same collection
                        // object. In that case this removal already affects both, and the
                        // following check finds nothing left to remove.
                        items.Remove(value);
                    }
                    if (filteredItems.Contains(value))
                    {
                        filteredItems.Remove(value);
                    }


                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, nameof(DeleteAsync) + "()");
            }
        }
        /// <summary>
        /// The keyboard argument is never read, which is why Select and Remove can call this method
        /// with null to refilter after changing items.
        /// </summary>
        private async Task FilterValueChanged(Microsoft.AspNetCore.Components.Web.KeyboardEventArgs args)
        {
            try
            {
                // In reload mode the loader receives filterValue and replaces both lists, so the
                // local filtering below is skipped.
                if (ReloadListOnFilterValueChanged)
                {
                    await LoadDataAsync();
                    return;
                }

                // Matches case-insensitively on the display text. For example, the filter "ber"
                // keeps an item shown as "Berlin". An empty filter keeps every item because every
                // string contains the empty string.
                filteredItems = items.Where(x => DisplayExpression.Invoke(x).ToLower().Contains(filterValue.ToLower())).ToList();
            }
            catch (Exception ex)
            {

                Logger.LogError(ex, nameof(FilterValueChanged) + "()");
            }

        }

        /// <summary>
        /// Runs from the plus button in the create row, which appears only when no rows match the
        /// filter, CanCreate is true and InsertItemFunction is set.
        /// </summary>
        private async Task InsertAsync()
        {
            try
            {
                // Create element
                var item = await InsertItemFunction.Invoke(filterValue);

                if (item != null)
                {
                    // Select makes the new item current. If it is not in items, the removal step
                    // inside Select simply finds nothing to remove.
                    await Select(item);
                }
            }
            catch (Exception ex)
            {

                Logger.LogError(ex, nameof(InsertAsync) + "()");
            }



        }
        /// <summary>
        /// Replaces both lists with the loader's result, using the same collection instance for
        /// both. A null result leaves both null, so the menu's null check shows no rows. Failures
        /// are logged and the previous lists stay as they were.
        /// </summary>
        private async Task LoadDataAsync()
        {
            try
            {
                var elements = await LoadItemsFunction(filterValue);
                items = elements?.ToList();
                filteredItems = items;
            }
            catch (Exception ex)
            {

                Logger.LogError(ex, nameof(LoadDataAsync) + "()");
            }
        }
        /// <summary>
        /// The item currently shown in the input area. It is kept out of items while chosen through
        /// Select, so the list offers only the other items.
        /// </summary>
        private TModel selectedItem;

        /// <summary>
        /// Clears both the displayed item and the bound value, returns the item to the selectable
        /// list and refilters so it can show up again under the current filter.
        /// </summary>
        private void Remove(TModel value)
        {
            try
            {
                selectedItem = default;
                currentValue = default;

                if (!items.Contains(value))
                {
                    items.Add(value);
                }

                FilterValueChanged(null);
            }
            catch (Exception ex)
            {

                Logger.LogError(ex, "RemoveAsync()");
            }
        }
        /// <summary>
        /// Swaps the selection. The previous item goes back into items, the new one is taken out,
        /// and its projected value becomes currentValue. The list is then refiltered, and the
        /// flyout closes when CloseAfterSelection is set.
        /// </summary>
        private async Task Select(TModel value)
        {
            try
            {
                // Without this step, a selected item replaced by another one would be missing from
                // the list until the next load.
                if (selectedItem != null)
                {
                    if (!items.Contains(selectedItem))
                    {
                        items.Add(selectedItem);
                    }
                }

                selectedItem = value;
                currentValue = ValuePropertyExpression.Invoke(value);

                if (items.Contains(value))
                {
                    items.Remove(value);
                }

                // Refiltering builds filteredItems from the updated items, so the item just chosen
                // disappears from the visible rows. In reload mode it instead calls the loader
                // again, which replaces items completely.
                await FilterValueChanged(null);

                if (CloseAfterSelection)
                {
                    // Hides the tooltip directly. isDropDownVisible is also set here so the
                    // chevron is already correct on the next render.
                    tooltipInstance.SetVisibility(false);
                    isDropDownVisible = false;
                }

            }
            catch (Exception ex)
            {

                Logger.LogError(ex, "SelectAsync()");
            }
        }



        /// <summary>
        /// The rows the menu renders. It is null until a load, and after a local filter it is a new
        /// list built from items.
        /// </summary>
        private ICollection<TModel> filteredItems;
        /// <summary>
        /// Guards the first load in OnParametersSetAsync, so ordinary parameter updates do not call
        /// LoadItemsFunction again.
        /// </summary>
        private bool initialized = false;
        private bool isDropDownVisible = false;
        private ICollection<TModel> items;
        /// <summary>
        /// A fresh identifier per component instance gives the toggle button a unique id even with
        /// several dropdowns on one page.
        /// </summary>
        private string toggleButtonId = Guid.NewGuid().ToString();

        /// <summary>
        /// Loads items and resolves the bound value to an item. The condition groups as (not
        /// initialized and a loader is set) or ReloadCurrentValue. So the first parameter set with
        /// a loader loads once, while a true ReloadCurrentValue reloads on every parameter set.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            try
            {
                if (initialized is false && LoadItemsFunction != null || ReloadCurrentValue is true)
                {
                    initialized = true;
                    await LoadDataAsync();

                    // Matches items by comparing projected values with Equals. If no item matches,
                    // selectedItem keeps whatever it held before. Unlike Select, the matched item
                    // is left inside items.
                    if (currentValue != null)
                    {
                        var element = items.FirstOrDefault(x => ValuePropertyExpression.Invoke(x).Equals(currentValue));

                        if (element != null)
                        {
                            selectedItem = element;
                        }
                    }
                    else
                    {
                        // A null bound value clears the displayed item. This lets the parent reset
                        // the dropdown by setting its value to null.
                        selectedItem = default;
                    }
                }
            }
            catch (Exception ex)
            {

                Logger.LogError(ex, nameof(OnParametersSet) + "()");
            }
        }

        /// <inheritdoc />
        protected override bool TryParseValueFromString(string value, out TValue result, out string validationErrorMessage) => throw new NotSupportedException();


        /// <summary>
        /// Closes the flyout whenever the window is resized. Its width was fixed when it opened and
        /// would otherwise no longer match the input area.
        /// </summary>
        private void JSService_WindowSizeChanged(object sender, WindowResizeEventArgs e)
        {
            tooltipInstance.SetVisibility(false);
        }

        /// <summary>
        /// The resize handler is attached only on the first render, so it is subscribed once.
        /// Dispose removes it.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                JSService.WindowSizeChanged += JSService_WindowSizeChanged;
            }

            // DropdownTheme defaults to "dropdown", so the configured theme is used only when a
            // caller passes a blank value. Because this runs after rendering, the fallback affects
            // the next render.
            if (string.IsNullOrWhiteSpace(DropdownTheme))
            {
                DropdownTheme = STComponentsConfiguration?.DropdownMenuTheme;
            }

            if (string.IsNullOrWhiteSpace(Animation))
            {
                Animation = STComponentsConfiguration?.DropdownMenuAnimation;
            }


            await base.OnAfterRenderAsync(firstRender);

        }

        protected override void Dispose(bool disposing)
        {
            JSService.WindowSizeChanged -= JSService_WindowSizeChanged;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sequence numbers are fixed literals that must stay unique and unchanged between renders
        /// so the renderer can diff correctly. Any new element needs its own number.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", getCssClass);
            builder.AddAttribute(2, "style", getCssStyle);
            // wrapperId marks the whole control and is the anchor for the optional outer tooltip
            // at the end. Id, on the inner input area, is used for the flyout and for width
            // measurement.
            builder.AddAttribute(3, "id", wrapperId);

            // Input area
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", getInputCssClass);
            builder.AddAttribute(6, "style", getInputCssStyle);
            // This element is both the flyout's target and its click trigger, and its width is the
            // one SetDropdownWidth copies.
            builder.AddAttribute(7, "id", Id);
            builder.AddAttribute(8, "readonly", "true");
            builder.AddAttribute(9, "disabled", IsReadonly);

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", getInputSelectedValuesCssClass);
            builder.AddAttribute(12, "style", getInputSelectedValuesCssStyle);
            // With a selection the label sits above the selected text; without one, only the label
            // is shown, in a different wrapper class.
            if (selectedItem != null)
            {
                builder.OpenElement(13, "div");
                builder.AddAttribute(14, "class", "d-block form-floating");
                if (Label != null)
                {
                    builder.OpenElement(15, "div");
                    builder.AddAttribute(16, "class", "st-singledropdown-input-selectedvalue-label");
                    builder.OpenElement(17, "label");
                    builder.AddAttribute(18, "class", getLabelCssClass);
                    builder.AddAttribute(19, "style", getLabelCssStyle);
                    builder.AddContent(20, Label);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.OpenElement(21, "div");
                builder.AddAttribute(22, "class", getInputSelectedValueCssClass);
                builder.AddAttribute(23, "style", getInputSelectedValueCssStyle);
                builder.OpenElement(24, "span");
                builder.AddContent(25, DisplayExpression.Invoke(selectedItem));
                builder.CloseElement();
                if (IsEditable)
                {
                    builder.OpenElement(26, "div");
                    builder.AddAttribute(27, "class", getInputSelectedValueButtonCssClass);
                    builder.AddAttribute(28, "style", getInputSelectedValueButtonCssStyle);
                    // Clearing passes the current selectedItem to Remove, which puts it back in
                    // the list.
                    builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Remove(selectedItem)));
                    // Stopping propagation keeps the clear click from reaching the input area,
                    // whose click would otherwise also toggle the flyout.
                    builder.AddEventStopPropagationAttribute(30, "onclick", true);
                    builder.AddEventPreventDefaultAttribute(31, "onclick", true);
                    builder.AddMarkupContent(32, "<span class=\"fa-solid fa-x\"></span>");
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
            }
            else if (Label != null)
            {
                builder.OpenElement(33, "div");
                builder.AddAttribute(34, "class", "st-singledropdown-input-noselectedvalue-label");
                builder.OpenElement(35, "label");
                builder.AddAttribute(36, "class", getLabelCssClass);
                builder.AddAttribute(37, "style", getLabelCssStyle);
                builder.AddContent(38, Label);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            // The toggle button only shows a chevron. Opening and closing come from the click
            // trigger on the whole input area, and isDropDownVisible picks the up or down icon.
            if (IsEditable)
            {
                builder.OpenElement(39, "div");
                builder.AddAttribute(40, "id", toggleButtonId);
                builder.AddAttribute(41, "class", getInputToggleButtonCssClass);
                builder.AddAttribute(42, "style", getInputToggleButtonCssStyle);
                builder.OpenElement(43, "span");
                builder.AddAttribute(44, "class", "fa-solid " + (isDropDownVisible ? "fa-chevron-up" : "fa-chevron-down"));
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            // Dropdown flyout
            builder.OpenComponent<STTooltip>(45);
            builder.AddAttribute(46, "Theme", DropdownTheme);
            builder.AddAttribute(47, "OnShow", EventCallback.Factory.Create(this, OnShowDropdown));
            builder.AddAttribute(48, "VisibleChanged", EventCallback.Factory.Create<bool>(this, OnIsOpenChanged));
            builder.AddAttribute(49, "Animation", Animation);
            builder.AddAttribute(50, "Offset", 0);
            builder.AddAttribute(51, "Placement", TooltipPlacement.Bottom);
            builder.AddAttribute(52, "MaxWidth", (int?)null);
            builder.AddAttribute(53, "Interactive", true);
            builder.AddAttribute(54, "ShowArrow", false);
            builder.AddAttribute(55, "IsEnabled", !IsReadonly);
            builder.AddAttribute(56, "TargetId", Id);
            builder.AddAttribute(57, "Trigger", TooltipTrigger.ClickToggle);
            builder.AddAttribute(58, "TriggerTargetId", Id);
            builder.AddAttribute(59, "TooltipContent", (RenderFragment<STTooltip>)(context => menu =>
            {
                menu.OpenElement(60, "div");
                menu.AddAttribute(61, "class", getDropdownMenuCssClass);
                menu.AddAttribute(62, "style", getDropdownMenuCssStyle);

                // Filter
                menu.OpenElement(63, "div");
                menu.AddAttribute(64, "class", getDropdownMenuFilterCssClass);
                menu.AddAttribute(65, "style", getDropdownMenuFilterCssStyle);
                menu.OpenElement(66, "div");
                menu.AddAttribute(67, "class", "st-textinput form-floating");
                menu.OpenElement(68, "input");
                // Filtering runs on keyup, after the oninput binder below has already stored the
                // typed text in filterValue.
                menu.AddAttribute(69, "onkeyup", EventCallback.Factory.Create<KeyboardEventArgs>(this, FilterValueChanged));
                menu.AddAttribute(70, "type", "text");
                menu.AddAttribute(71, "class", "form-control st-textinput-input light-blue2-bg");
                menu.AddAttribute(72, "placeholder", "Filter");
                menu.AddAttribute(73, "autocomplete", "off");
                // Together with the binder and SetUpdatesAttributeName, this is a manual two-way
                // binding. The renderer treats the browser as the one updating the value
                // attribute, so re-rendering does not overwrite what is being typed.
                menu.AddAttribute(74, "value", BindConverter.FormatValue(filterValue));
                menu.AddAttribute(75, "oninput", EventCallback.Factory.CreateBinder(this, (string value) => filterValue = value, filterValue));
                menu.SetUpdatesAttributeName("value");
                menu.CloseElement();
                menu.AddMarkupContent(76, "<label class=\"form-label st-label st-textinput-label \">Filter</label>");
                menu.CloseElement();
                menu.CloseElement();

                // List
                menu.OpenElement(77, "div");
                menu.AddAttribute(78, "class", getDropdownMenuListCssClass);
                menu.AddAttribute(79, "style", getDropdownMenuListCssStyle);
                // Only one of three things appears in the list area: the matching rows, a fixed
                // message when the filter equals the selected item's text, or a create row.
                if (filteredItems != null && filteredItems.Count > 0)
                {
                    foreach (var item in filteredItems)
                    {
                        // Each row raises OnSelect and OnDelete back into Select and DeleteAsync
                        // on this component, and the delete action is offered only when CanDelete
                        // is true.
                        menu.OpenComponent<STDropdownItem<TModel>>(80);
                        menu.AddAttribute(81, "GetDropdownMenuItemButtonCssClass", getDropdownMenuItemButtonCssClass);
                        menu.AddAttribute(82, "GetDropdownMenuItemButtonCssStyle", getDropdownMenuItemButtonCssStyle);
                        menu.AddAttribute(83, "GetDropdownMenuItemCssClass", getDropdownMenuItemCssClass);
                        menu.AddAttribute(84, "GetDropdownMenuItemCssStyle", getDropdownMenuItemCssStyle);
                        menu.AddAttribute(85, "OnSelect", EventCallback.Factory.Create<TModel>(this, Select));
                        menu.AddAttribute(86, "OnDelete", EventCallback.Factory.Create<TModel>(this, DeleteAsync));
                        menu.AddAttribute(87, "DeleteItemFunction", DeleteItemFunction);
                        menu.AddAttribute(88, "DisplayExpression", DisplayExpression);
                        menu.AddAttribute(89, "CanDelete", CanDelete);
                        // The selected marker is set by comparing display text.
                        menu.AddAttribute(90, "IsSelected", selectedItem != null && DisplayExpression.Invoke(selectedItem) == DisplayExpression.Invoke(item));
                        menu.AddAttribute(91, "Item", item);
                        menu.CloseComponent();
                    }
                }
                else if (!string.IsNullOrWhiteSpace(filterValue) && selectedItem != null && DisplayExpression.Invoke(selectedItem) == filterValue)
                {
                    menu.OpenElement(92, "div");
                    menu.AddAttribute(93, "class", getDropdownMenuAddItemCssClass);
                    menu.AddAttribute(94, "style", getDropdownMenuAddItemCssStyle);
                    menu.AddMarkupContent(95, "<div>Bereits ausgewählt</div>");
                    menu.CloseElement();
                }
                else if (CanCreate && !string.IsNullOrWhiteSpace(filterValue) && InsertItemFunction != null)
                {
                    menu.OpenElement(96, "div");
                    menu.AddAttribute(97, "class", getDropdownMenuAddItemCssClass);
                    menu.AddAttribute(98, "style", getDropdownMenuAddItemCssStyle);
                    menu.OpenElement(99, "span");
                    menu.AddAttribute(100, "class", "text-ellipsis");
                    menu.AddContent(101, "\"");
                    menu.AddContent(102, filterValue);
                    menu.AddContent(103, "\"");
                    menu.CloseElement();
                    menu.AddContent(104, " anlegen");
                    menu.OpenElement(105, "div");
                    menu.AddAttribute(106, "class", getDropdownMenuAddItemButtonCssClass);
                    menu.AddAttribute(107, "style", getDropdownMenuAddItemButtonCssStyle);
                    menu.AddAttribute(108, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, InsertAsync));
                    menu.AddMarkupContent(109, "<span class=\"fa-solid fa-plus\"></span>");
                    menu.CloseElement();
                    menu.CloseElement();
                }
                menu.CloseElement();
                menu.CloseElement();
            }));
            // The captured tooltip reference is what lets Select, the resize handler and
            // SetDropdownWidth reach the flyout.
            builder.AddComponentReferenceCapture(110, value => tooltipInstance = (STTooltip)value);
            builder.CloseComponent();

            if (!string.IsNullOrEmpty(HelpText))
            {
                builder.OpenElement(111, "div");
                // The help text element's id is built from Id plus "Help", which ties it to this
                // input.
                builder.AddAttribute(112, "id", Id + "Help");
                builder.AddAttribute(113, "class", getHelpTextCssClass);
                builder.AddAttribute(114, "style", getHelpTextCssStyle);
                builder.AddContent(115, HelpText);
                builder.CloseElement();
            }

            // Validation messages are looked up through ValueExpression, the expression the parent
            // bound the value with.
            if (!DisableValidationMessage)
            {
                builder.OpenComponent<ValidationMessage<TValue>>(116);
                builder.AddAttribute(117, "For", ValueExpression);
                builder.CloseComponent();
            }
            builder.CloseElement();

            // An optional second tooltip sits on the whole wrapper and is separate from the
            // dropdown flyout. It renders the caller's TooltipContent unchanged.
            if (TooltipContent != null)
            {
                builder.OpenComponent<STTooltip>(118);
                builder.AddAttribute(119, "TargetId", wrapperId);
                builder.AddAttribute(120, "TooltipContent", (RenderFragment<STTooltip>)(context => content =>
                {
                    content.AddContent(121, TooltipContent);
                }));
                builder.CloseComponent();
            }
        }
    }
}
