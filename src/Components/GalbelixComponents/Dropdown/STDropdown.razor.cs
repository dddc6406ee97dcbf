using AntDesign;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Galbelix.Blazor.EventArgs;
using Galbelix.Blazor.Components.GalbelixComponents.Base;
using Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
using Galbelix.Blazor.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

#nullable disable
namespace Galbelix.Blazor.Components.GalbelixComponents.Dropdown;

public partial class STDropdown<TModel, TValue> : STObservableFormInputBase<TValue>
    where TModel : class
{
    private Dictionary<TValue, TModel> valueModelPairs;
    private Func<TModel, TValue> compiledValueExpression;

    private int bufferedInputs;

    protected override string getCssClass => STComponentsConfiguration?.DropdownCssClass + " " + base.getCssClass;

    protected override string getHelpTextCssClass => STComponentsConfiguration?.DropdownHelptextCssClass + " " + HelpTextCssClass;

    protected override string getInputCssClass => STComponentsConfiguration?.DropdownInputCssClass + " " + InputCssClass;

    protected override string getLabelCssClass => STComponentsConfiguration?.DropdownLabelCssClass + " " + LabelCssClass;

    protected virtual string getDropdownMenuCssClass => STComponentsConfiguration?.DropdownMenuCssClass + " " + DropdownMenuCssClass;

    protected virtual string getDropdownMenuItemCssClass => STComponentsConfiguration?.DropdownMenuItemCssClass + " " + DropdownMenuItemCssClass;

    protected virtual string getDropdownMenuCssStyle => DropdownMenuCssStyle ?? "";

    protected virtual string getDropdownMenuItemCssStyle => DropdownMenuItemCssStyle ?? "";

    protected STTooltip tooltipInstance { get; set; }

    #region Parameters

    /// <summary>
    /// Available TModel Entries that will be converted to DropdownList items
    /// </summary>
    [Parameter, EditorRequired]
    public IEnumerable<TModel> DataSource { get; set; } = null!;

    /// <summary>
    /// RenderFragment to display a default Option, where Galbelix.Components will set the <see cref="DefaultValue"/> to the wrapped TValue property
    /// </summary>
    /// <example>
    /// <code>
    /// <STDropdown>
    ///     <DefaultOptionTemplate>
    ///         Please Select
    ///     </DefaultOptionTemplate>
    /// </STDropdown>
    /// </code>
    /// </example>
    [Parameter]
    public RenderFragment DefaultOptionTemplate { get; set; }

    /// <summary>
    /// RenderFragment which will be used to display the selected TValue (of the DataSource collection).
    /// <para>Note: that this is used in navigation and general information about the current selection</para>
    /// <para>When none is selected, the <see cref="DefaultValue"/> is assumed</para>
    /// </summary>
    /// <example>
    /// <code>
    /// <STDropdown SelectedDefaultOptionTemplate="@(entry => @<text> Please Select </text>)"/>
    /// </code>
    /// </example>
    [Parameter]
    public RenderFragment<TModel> SelectedDefaultOptionTemplate { get; set; }

    /// <summary>
    /// Specifies a default value to use when the Underlying Property of type TValue is null, (no <see cref="DefaultOptionTemplate"/> has the been specified),
    /// this value is also compared to specify whether the currently selected value matches this value, to specify whether the <see cref="SelectedOptionTemplate"/> or <see cref="SelectedDefaultOptionTemplate"/> should be rendered
    /// </summary>
    [Parameter]
    public TValue DefaultValue { get; set; }

    /// <summary>
    /// RenderFragment which will be used to generate list items
    /// <para>The <typeparamref name="TModel"/> entry contained in the <see cref="DataSource"/> collection is provided as parameter</para>
    /// </summary>
    /// <example>
    /// <code>
    /// <STDropdown>
    ///     <OptionTemplate Context="entry">
    ///         <div>
    ///             <div>Street: @entry.Street</div>
    ///             <div>City: @entry.City</div>
    ///             <div>Country: @entry.Country</div>
    ///         </div>
    ///     </OptionTemplate>
    /// </STDropdown>
    /// </code>
    /// </example>
    [Parameter, EditorRequired]
    public RenderFragment<TModel> OptionTemplate { get; set; }

    /// <summary>
    /// RenderFragment which will be used to display the selected TValue (of the DataSource collection).
    /// <para>Note: that this is used in navigation and general information about the current selection</para>
    /// </summary>
    /// <example>
    /// <code>
    /// <STDropdown>
    ///     <SelectedOptionTemplate>
    ///         @context
    ///     </SelectedOptionTemplate>
    /// </STDropdown>
    /// </code>
    /// </example>
    [Parameter, EditorRequired]
    public RenderFragment<TModel> SelectedOptionTemplate { get; set; }

    /// <summary>
    /// RenderFragment that is rendered at the top of the dropdown
    /// </summary>
    /// <example>
    /// <code>
    /// <STDropdown>
    ///     <Header>
    ///         Header
    ///     </Header>
    /// </STDropdown>
    /// </code>
    /// </example>
    [Parameter]
    public RenderFragment Header { get; set; }

    /// <summary>
    /// RenderFragment that is rendered at the bottom of the dropdown
    /// </summary>
    /// <example>
    /// <code>
    /// <STDropdown>
    ///     <Footer>
    ///         Footer
    ///     </Footer>
    /// </STDropdown>
    /// </code>
    /// </example>
    [Parameter]
    public RenderFragment Footer { get; set; }

    /// <summary>
    /// RenderFragment that is rendered inside the dropdown if the <see cref="DataSource"/> collection is null or contains no items
    /// </summary>
    /// <example>
    /// <code>
    /// <STDropdown>
    ///     <NoItems>
    ///         NoItems Found
    ///     </NoItems>
    /// </STDropdown>
    /// </code>
    /// </example>
    [Parameter, EditorRequired]
    public RenderFragment NoItems { get; set; }

    /// <summary>
    /// Gets or sets the css theme of the tooltip that holds the dropdown menu.
    /// </summary>
    [Parameter]
    public string DropdownTheme { get; set; }
    [Parameter]
    public string Animation { get; set; }

    #region Cssclasses
    [Parameter]
    public string DropdownMenuCssClass { get; set; }
    [Parameter]
    public string DropdownMenuItemCssClass { get; set; }
    [Parameter]
    public string DropdownMenuCssStyle { get; set; }
    [Parameter]
    public string DropdownMenuItemCssStyle { get; set; }

    #endregion

    /// <summary>
    /// Whether the menu is open. It follows focus in and out and a selection, and drives the caret
    /// and the tooltip's visibility; IsOpenChanged reports each change.
    /// </summary>
    [Parameter]
    public bool IsOpen { get; set; }

    [Parameter]
    public EventCallback<bool> IsOpenChanged { get; set; }

    [Parameter]
    public Expression<Func<TModel, TValue>> ValuePropertyExpression { get; set; }

    [Parameter]
    public bool DisableDefaultOption { get; set; }

    [Parameter]
    public bool KeyboardNavigatable { get; set; }
    #endregion

    [Inject]
    public IJSService JSService { get; set; }
    [Inject]
    public IJSRuntime JSRuntime { get; set; }
    #region Element References
    private ElementReference dropdownWrapperRef { get; set; }
    #endregion

    private async Task HandelFocusInEvent()
    {
        // The parent is told first, then the pop-up is shown, then page scrolling by arrow keys is
        // switched off so that the arrows move the selection instead of the page.
        await SetIsOpen(true);
        tooltipInstance?.SetVisibility(true);
        await JSRuntime.InvokeVoidAsync("SetPageScrollableViaArrowKeys", false);

        // Moves focus onto the wrapper, whose tabindex makes it focusable, so the key handlers
        // receive input.
        await dropdownWrapperRef.FocusAsync();
    }

    private async Task HandelFocuseOutEvent()
    {
        await SetIsOpen(false);
        tooltipInstance?.SetVisibility(false);
        // Page scrolling by arrow keys is switched back on whenever the field loses focus.
        await JSRuntime.InvokeVoidAsync("SetPageScrollableViaArrowKeys", true);
    }

    private async Task HandelDropdownKeyUp(KeyboardEventArgs e)
    {
        int itemCount = DataSource.Count();
        // The value is read through compiledValueExpression, which OnParametersSet builds, so this
        // handler relies on parameters having been set first.
        var tmodel = DataSource.Where(x => EqualityComparer<TValue>.Default.Equals(compiledValueExpression(x), currentValue)).FirstOrDefault();
        // Arrow presses are counted in bufferedInputs on key-down and applied here on key-up,
        // moving from the current entry's position. Example: current entry at index 2, two
        // ArrowDown presses, so index 4. When the current value matches no entry (for example the
        // default value), the index starts at 0 and the buffered presses are ignored.
        int index = tmodel != null ? DataSource.ToList().IndexOf(tmodel) + bufferedInputs : 0;
        // Cleared on every key-up, before the awaited scroll, so that presses are applied only
        // once, even when no entry is found, and presses that arrive meanwhile are kept.
        bufferedInputs = 0;
        // Keeps the index inside the list. With 5 entries, index 7 becomes 4 and -1 becomes 0;
        // with no entries the range is 0 to 0 and ElementAtOrDefault yields null.
        index = Math.Clamp(index, 0, itemCount >= 1 ? itemCount - 1 : 0);
        var entry = DataSource.ToList().ElementAtOrDefault(index);

        if (entry != null)
        {
            currentValue = GetValue(entry);
            // The markup numbers the scroll-target ids from 0 and gives the default option, when
            // shown, the first id. This index counts only DataSource entries, so it moves one row
            // down when the default option is shown.
            string id = $"scroll-target-{index + (DefaultOptionTemplate is not null && !DisableDefaultOption ? 1 : 0)}";
            
            await JSRuntime.InvokeVoidAsync("ScrollToElementById", id);
        }
    }

    private async Task HandelDropdownKeyDown(KeyboardEventArgs e)
    {
        if (e.Key == "ArrowUp")
        {
            bufferedInputs--;
        }

        if (e.Key == "ArrowDown")
        {
            bufferedInputs++;
        }

        // Enter and Tab close the pop-up the same way losing focus does; the selection has already
        // been applied on key-up.
        if (e.Key == "Enter" || e.Key == "Tab")
        {
            await HandelFocuseOutEvent();
        }
    }

    private TModel GetModelFromValue(TValue value)
    {
        // Both null and DefaultValue mean no selection, so the selected-entry template then gets a
        // null model.
        if (value == null || value.Equals(DefaultValue))
        {
            return null;
        }

        // Values missing from the lookup also yield null rather than throwing.
        return valueModelPairs.GetValueOrDefault(value);
    }

    protected override void OnParametersSet()
    {
        // Rebuilt on every parameter set so the lookup follows the current DataSource.
        valueModelPairs = new Dictionary<TValue, TModel>();

        if (DataSource?.Any() == true)
        {
            foreach (var entry in DataSource)
            {
                TValue entryValue = GetValue(entry);

                // When several entries share a value, the first one wins; later duplicates are
                // left out of the lookup. A null value is left out too: GetModelFromValue answers
                // null for it without the lookup.
                if (entryValue is not null && !valueModelPairs.ContainsKey(entryValue))
                {
                    valueModelPairs.Add(entryValue, entry);
                }
            }
        }

        // ValuePropertyExpression must be set; Compile on a null expression throws here.
        compiledValueExpression = ValuePropertyExpression.Compile();
        base.OnParametersSet();
    }

    private async Task OnShowDropdown()
    {
        await SetDropdownWidth();
    }

    private async Task SelectOption(TValue value)
    {
        currentValue = value;

        await SetIsOpen(false);
        tooltipInstance.SetVisibility(false);
    }

    private async Task SetIsOpen(bool isOpen)
    {
        IsOpen = isOpen;
        await IsOpenChanged.InvokeAsync(isOpen);
    }

    private async Task SetDropdownWidth()
    {
        // Sizes the pop-up to match the width of the input element with this Id.
        int elementWidth = await JSService.GetElementWidth(Id);
        await JSService.SetElementWidth(tooltipInstance.TooltipId, elementWidth);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // Subscribed once, on the first render; Dispose removes the handler again.
            JSService.WindowSizeChanged += JSService_WindowSizeChanged;

            // Values given as parameters take precedence; configuration fills them in only when
            // they are blank. StateHasChanged then renders again so the tooltip picks them up.
            if (string.IsNullOrWhiteSpace(Animation))
            {
                Animation = STComponentsConfiguration?.DropdownMenuAnimation;
            }

            if (string.IsNullOrWhiteSpace(DropdownTheme))
            {
                DropdownTheme = STComponentsConfiguration?.DropdownMenuTheme;
            }

            StateHasChanged();
        }

        await base.OnAfterRenderAsync(firstRender);
    }

    private void JSService_WindowSizeChanged(object sender, WindowResizeEventArgs e)
    {
        // The pop-up is hidden on resize, so its width, which is set only when it is shown, never
        // goes stale.
        tooltipInstance.SetVisibility(false);
    }

    protected override bool TryParseValueFromString(string value, out TValue result, out string validationErrorMessage)
    {
        // Values never come from text here; they are always set by selecting an entry.
        throw new NotSupportedException();
    }

    protected override void Dispose(bool disposing)
    {
        JSService.WindowSizeChanged -= JSService_WindowSizeChanged;

        base.Dispose(disposing);
    }

    private TValue GetValue(TModel obj)
    {
        if (obj is null)
        {
            // A null entry and an entry whose property is null both map to DefaultValue, so these
            // count as no selection.
            return DefaultValue;
        }

        // The expression is compiled again on every call, including once per entry when the lookup
        // is built.
        TValue value = ValuePropertyExpression.Compile()(obj);
        return value is not null ? value : DefaultValue;
    }
}
