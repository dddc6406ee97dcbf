/*
 * Implements a form input that edits a List<TValue> by picking items of type TModel from a
 * dropdown and showing them as removable tags. LoadDataAsync fills four item collections
 * (available, selected, unselected and filtered) from LoadItemsFunction and from the bound value.
 * Typing narrows the filtered set. Selecting, inserting, removing or deleting an item moves it
 * between these collections and reports the new list through ValueChanged. BuildRenderTree reads
 * the same collections and the edit-mode flag. Items become values through ValuePropertyExpression
 * and text through DisplayExpression, so both must be set before data loads or anything renders.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Galbelix.Blazor.Components.GalbelixComponents.Base;
using Galbelix.Blazor.Enums;
using Galbelix.Blazor.EventArgs;
using Galbelix.Blazor.Interfaces;

namespace Galbelix.Blazor.Components.GalbelixComponents.Tag {

	/// <summary>
	/// The bound value is a list of projected values, not the models. A model is selected when
	/// ValuePropertyExpression on it Equals an entry of that list.
	/// </summary>
	public class STMultipleTags<TModel, TValue> : STObservableFormInputBase<List<TValue>> {

		#region Fields

		/// <summary>
		/// A fresh id per instance. It names the text input and is passed to the dropdown as
		/// TriggerTargetId, so clicking that input opens the dropdown.
		/// </summary>
		private readonly string inputId = Guid.NewGuid().ToString();

		/// <summary>
		/// Everything LoadItemsFunction returned on the last load. Selected and unselected items
		/// are both drawn from this list.
		/// </summary>
		private ICollection<TModel>? availableItems;

		/// <summary>
		/// True while the text editor and dropdown are shown. The show-editor button sets it; a
		/// selection or an empty insert clears it.
		/// </summary>
		private bool editMode = false;

		/// <summary>
		/// The unselected items whose display text contains the typed text. When no text is typed
		/// it is the same list instance as unselectedItems.
		/// </summary>
		private ICollection<TModel>? filteredItems;

		/// <summary>
		/// Models currently shown as tags. LoadDataAsync rebuilds it from the bound value, and
		/// SelectAsync and RemoveAsync keep it in step with that value.
		/// </summary>
		private ICollection<TModel>? selectedItems;

		/// <summary>
		/// Text typed in the editor. It drives filtering and is the name passed to
		/// InsertItemFunction.
		/// </summary>
		private string tagValue = string.Empty;

		/// <summary>
		/// Available items minus selected ones. When nothing is selected it is the same instance as
		/// availableItems rather than a copy.
		/// </summary>
		private ICollection<TModel>? unselectedItems;

		#endregion Fields

		#region Properties

		[Parameter]
		public bool CloseAfterSelection { get; set; } = true;

		/// <summary>
		/// Each class getter puts the configured class first and the parameter second. With no
		/// configuration, C# string concatenation treats null as empty, so a parameter "x" yields "
		/// x".
		/// </summary>
		protected override string getCssClass => (STComponentsConfiguration?.TagsCssClass + " " + base.getCssClass);

		protected override string getInputCssClass => (STComponentsConfiguration?.TagsInputCssClass + " " + InputCssClass);

		protected override string getLabelCssClass => (STComponentsConfiguration?.TagsInputLabelCssClass + " " + LabelCssClass);

		protected override string getHelpTextCssClass => (STComponentsConfiguration?.TagsHelptextCssClass + " " + HelpTextCssClass);

		protected virtual string getInputAddTagButtonCssClass => (STComponentsConfiguration?.TagsInputAddTagButtonCssClass + " " + InputAddTagButtonCssClass);

		protected virtual string getShowEditorButtonCssClass => (STComponentsConfiguration?.TagsShowEditorButtonCssClass + " " + ShowEditorButtonCssClass);

		protected virtual string getShowEditorButtonIconCssClass => (STComponentsConfiguration?.TagsShowEditorButtonIconCssClass + " " + ShowEditorButtonIconCssClass);

		protected virtual string getShowEditorButtonLabelCssClass => (STComponentsConfiguration?.TagsShowEditorButtonLabelCssClass + " " + ShowEditorButtonLabelCssClass);

		protected virtual string getDropdownMenuListCssClass => (STComponentsConfiguration?.TagsDropdownMenuListCssClass + " " + DropdownMenuListCssClass + " ");

		protected virtual string getDropdownMenuItemCssClass => (STComponentsConfiguration?.TagsDropdownMenuItemCssClass + " " + DropdownMenuItemCssClass);

		protected virtual string getDropdownMenuItemButtonCssClass => (STComponentsConfiguration?.TagsDropdownMenuItemButtonCssClass + " " + DropdownMenuItemButtonCssClass);

		protected virtual string getDropdownMenuItemButtonIconCssClass => (STComponentsConfiguration?.TagsDropdownMenuItemButtonIconCssClass + " " + DropdownMenuItemButtonIconCssClass);

		protected virtual string getSelectedItemCssClass => (STComponentsConfiguration?.TagsSelectedItemCssClass + " " + SelectedItemCssClass);

		protected virtual string getSelectedItemIconCssClass => (STComponentsConfiguration?.TagsSelectedItemIconCssClass + " " + SelectedItemIconCssClass);

		protected virtual string getSelectedItemButtonCssClass => (STComponentsConfiguration?.TagsSelectedItemButtonCssClass + " " + SelectedItemButtonCssClass);

		/// <summary>
		/// Style getters turn a null parameter into an empty string so the style attribute is never
		/// null.
		/// </summary>
		protected virtual string getDropdownMenuListCssStyle => (DropdownMenuListCssStyle ?? "");

		protected virtual string getDropdownMenuItemCssStyle => (DropdownMenuItemCssStyle ?? "");

		protected virtual string getDropdownMenuItemButtonCssStyle => (DropdownMenuItemButtonCssStyle ?? "");

		protected virtual string getDropdownMenuItemButtonIconCssStyle => (DropdownMenuItemButtonIconCssStyle ?? "");

		protected virtual string getInputAddTagButtonCssStyle => (InputAddTagButtonCssStyle ?? "");

		protected virtual string getShowEditorButtonCssStyle => (ShowEditorButtonCssStyle ?? "");

		protected virtual string getShowEditorButtonIconCssStyle => (ShowEditorButtonIconCssStyle ?? "");

		protected virtual string getShowEditorButtonLabelCssStyle => (ShowEditorButtonLabelCssStyle ?? "");

		protected virtual string getSelectedItemCssStyle => (SelectedItemCssStyle ?? "");

		protected virtual string getSelectedItemIconCssStyle => (SelectedItemIconCssStyle ?? "");

		protected virtual string getSelectedItemButtonCssStyle => (SelectedItemButtonCssStyle ?? "");

		protected virtual string getInputTextInputCssClass => (STComponentsConfiguration?.TagsInputTextInputCssClass + " " + InputTextInputCssClass);

		protected virtual string getInputTextInputCssStyle => (InputTextInputCssStyle ?? "");

		protected virtual string getInputTextInputInputCssClass => (STComponentsConfiguration?.TagsInputTextInputInputCssClass + " " + InputTextInputInputCssClass);

		protected virtual string getInputTextInputInputCssStyle => (InputTextInputInputCssStyle ?? "");

		/// <summary>
		/// Set by the reference capture in BuildRenderTree, so it is only assigned once the
		/// dropdown has rendered in edit mode.
		/// </summary>
		protected Tooltip.STTooltip tooltipInstance { get; set; }

		[Parameter]
		public string DropdownMenuListCssClass { get; set; }

		[Parameter]
		public string DropdownMenuListCssStyle { get; set; }

		[Parameter]
		public string DropdownMenuItemCssClass { get; set; }

		[Parameter]
		public string DropdownMenuItemCssStyle { get; set; }

		[Parameter]
		public string DropdownMenuItemButtonCssClass { get; set; }

		[Parameter]
		public string DropdownMenuItemButtonCssStyle { get; set; }

		[Parameter]
		public string DropdownMenuItemButtonIconCssClass { get; set; }

		[Parameter]
		public string DropdownMenuItemButtonIconCssStyle { get; set; }

		[Parameter]
		public string SelectedItemCssClass { get; set; }

		[Parameter]
		public string SelectedItemIconCssClass { get; set; }

		[Parameter]
		public string SelectedItemButtonCssClass { get; set; }

		[Parameter]
		public string SelectedItemCssStyle { get; set; }

		[Parameter]
		public string SelectedItemIconCssStyle { get; set; }

		[Parameter]
		public string SelectedItemButtonCssStyle { get; set; }

		[Parameter]
		public string InputAddTagButtonCssClass { get; set; }

		[Parameter]
		public string InputAddTagButtonCssStyle { get; set; }

		[Parameter]
		public string ShowEditorButtonCssClass { get; set; }

		[Parameter]
		public string ShowEditorButtonCssStyle { get; set; }

		[Parameter]
		public string ShowEditorButtonIconCssClass { get; set; }

		[Parameter]
		public string ShowEditorButtonIconCssStyle { get; set; }

		[Parameter]
		public string ShowEditorButtonLabelCssClass { get; set; }

		[Parameter]
		public string ShowEditorButtonLabelCssStyle { get; set; }

		[Parameter]
		public string NewTagButtonLabel { get; set; }

		[Parameter]
		public string DropdownTheme { get; set; }

		[Parameter]
		public string DropdownAnimation { get; set; }

		[Parameter]
		public string InputTextInputCssClass { get; set; }

		[Parameter]
		public string InputTextInputCssStyle { get; set; }

		[Parameter]
		public string InputTextInputInputCssClass { get; set; }

		[Parameter]
		public string InputTextInputInputCssStyle { get; set; }

		[Parameter]
		public EventCallback<bool> IsOpenChanged { get; set; }

		[Inject]
		public IJSService JSService { get; set; }

		[Parameter]
		public bool CanDelete { get; set; }

		[Parameter]
		public Func<TModel, Task<bool>> DeleteItemFunction { get; set; }

		[Parameter]
		public Func<TModel, string> DisplayExpression { get; set; }

		[Parameter]
		public Func<string, Task<TModel>> InsertItemFunction { get; set; }

		[Parameter]
		public Func<Task<IEnumerable<TModel>>> LoadItemsFunction { get; set; }

		[Inject]
		public ILogger<STMultipleTags<TModel, TValue>> Logger { get; set; }

		[Parameter]
		public Func<TModel, TValue> ValuePropertyExpression { get; set; }

		#endregion Properties

		#region Methods

		protected virtual string GetDropdownTheme()
		{
			// An explicit parameter wins; otherwise the configured theme is used, and the result
			// can be null when neither is set.
			return DropdownTheme ?? STComponentsConfiguration?.TagsDropdownTheme;
		}

		protected virtual string GetDropdownAnimation()
		{
			return DropdownAnimation ?? STComponentsConfiguration?.TagsDropdownAnimation;
		}

		private async Task OnShowDropdown()
		{
			// The dropdown is sized on each show because the input's width can change between
			// openings.
			await SetDropdownWidth();
		}

		private async Task SetDropdownWidth()
		{
			// Reads the rendered width of the input area (the element with Id) and applies it to
			// the tooltip element, so the menu is exactly as wide as the input.
			var elementWidth = await JSService.GetElementWidth(Id);
			await JSService.SetElementWidth(tooltipInstance.TooltipId, elementWidth);
		}

		// Once the item is deleted it is removed from the available, the unselected and the
		// filtered items, so it is no longer offered in the dropdown menu.
		private async Task DeleteAsync(TModel value)
		{
			try {
				// The caller's function decides whether deletion succeeded. On false nothing
				// changes locally, and any exception is logged instead of thrown.
				var deleted = await DeleteItemFunction.Invoke(value);
				if (deleted) {
					// The collections may be one shared list instance. Checking Contains before
					// each Remove means a second call on the same instance finds nothing left to
					// remove.
					if (availableItems.Contains(value)) {
						availableItems.Remove(value);
					}
					if (unselectedItems.Contains(value)) {
						unselectedItems.Remove(value);
					}
					filteredItems.Remove(value);
				}
			} catch (System.Exception e) {
				Logger.LogError(e, "DeleteAsync()");
			}
		}

		/// <summary>
		/// Bound to the text input's ValueChanged with CallbackTrigger.OnInput, so it runs on every
		/// keystroke rather than on blur.
		/// </summary>
		private void TagValueChanged(string value)
		{
			tagValue = value;
			try {
				// New tag value is applied. We need to filter the unselected items based on the new value.
				// As a result we will have filtered items to show in the dropdown menu.
				if (String.IsNullOrWhiteSpace(tagValue)) {
					filteredItems = unselectedItems;
				} else {
					// Matching uses string.Contains, which is ordinal and case sensitive. With
					// unselected names "Red", "Green" and "Blue", typing "re" keeps only "Green",
					// because "Red" has an uppercase R.
					filteredItems = unselectedItems.Where(x => DisplayExpression.Invoke(x).Contains(tagValue)).ToList();
				}

				StateHasChanged();
			} catch (System.Exception e) {
				Logger.LogError(e, "tagValueChanged()");
			}
		}

		private async Task OnFocusIn()
		{
			// Each time the editor gains focus the items are reloaded from LoadItemsFunction, so
			// the dropdown reflects any changes since the last load.
			await LoadDataAsync();
		}

		private async Task InsertAsync()
		{
			try {
				// If no new tag value is added we can escape.
				if (String.IsNullOrWhiteSpace(tagValue)) {
					// Blank text closes the editor without creating anything.
					editMode = false;
					StateHasChanged();
					return;
				}

				// Create the new item and insert it in the selected items.
				var createdItem = await InsertItemFunction.Invoke(tagValue);

				if (createdItem is not null) {
					// SelectAsync adds the new item to the bound value, closes edit mode and
					// clears the text. The lines after it repeat the clear and re-render.
					await SelectAsync(createdItem);
					tagValue = string.Empty;
					StateHasChanged();
				}
			} catch (System.Exception e) {
				Logger.LogError(e, "InsertAsync()");
			}
		}

		private async Task LoadDataAsync()
		{
			try {
				// Initialize the list' session.
				selectedItems = new List<TModel>();
				availableItems = new List<TModel>();  // The items will come from the api. We need to initialze it first.
				unselectedItems = new List<TModel>(); // Available items expect the selected items are this list.
				filteredItems = new List<TModel>();

				// Load available items from external service.
				if (LoadItemsFunction is not null) {
					var data = await LoadItemsFunction.Invoke();
					// A null result from the load function is treated like an empty list.
					this.availableItems = data?.ToList() ?? new List<TModel>();

					// If available items is empty then we can escape.
					if (!availableItems.Any()) {
						// Returning here leaves selected, unselected and filtered all as the empty
						// lists created above, so the dropdown and the tag list both render empty.
						return;
					}

					// Move the selected items in the selected collection.
					if (currentValue?.Any() == true) {
						foreach (var value in currentValue) {
							// Each bound value is matched to the first available model whose
							// projected value Equals it. Values with no matching model are
							// skipped, but they stay in the bound list.
							var match = availableItems.FirstOrDefault(x => ValuePropertyExpression.Invoke(x).Equals(value));
							if (match is not null) {
								selectedItems.Add(match);
							}
						}
					}
				}

				// Rebuild the unselected items and apply the filtering.
				UpdateUnselectedItems();
				// This must run after UpdateUnselectedItems, because that call resets the filter
				// to the full unselected list. Re-applying the current text restores the narrowed
				// view.
				TagValueChanged(tagValue);
			} catch (System.Exception e) {
				Logger.LogError(e, "LoadDataAsync()");
			}
		}

		private void UpdateUnselectedItems()
		{
			// If no selected items then all available items is the unselected items.
			if (!selectedItems.Any()) {
				// Shares the same list instance, so later removals from one collection are seen
				// through the other.
				unselectedItems = availableItems;
			} else {
				// Recreate the unselected items collection to match the available minus the selected ones.
				// we cannot do it inplace because it is used for the initial options.
				unselectedItems = new List<TModel>();

				// Example: available A, B, C with B selected gives a new unselected list A, C.
				// Contains uses the models' own equality.
				foreach (var availableItem in availableItems) {
					if (!selectedItems.Contains(availableItem)) {
						unselectedItems.Add(availableItem);
					}
				}
			}

			// Any text filter is dropped here. Callers that keep typed text re-apply it
			// afterwards, as LoadDataAsync does.
			ResetFilteredItems();
		}

		// Move from selected to unselected and clear the value from the equal item.
		private async Task RemoveAsync(TModel value)
		{
			try {
				selectedItems.Remove(value);
				// List.Remove drops only the first entry equal to the item's projected value. The
				// same list instance is then passed to ValueChanged.
				currentValue?.Remove(ValuePropertyExpression.Invoke(value));
				await ValueChanged.InvokeAsync(currentValue);
				UpdateUnselectedItems();
			} catch (System.Exception e) {
				Logger.LogError(e, "RemoveAsync()");
			}
		}

		// Move from unselected to selected and update the model value with the new value.
		private async Task SelectAsync(TModel value)
		{
			try {
				// Insert new selected items and propagate the value change to the parent form binding.
				currentValue ??= new List<TValue>();
				selectedItems = selectedItems ?? new List<TModel>();
				// A repeated selection of the same model adds nothing and raises no ValueChanged,
				// but the rest of the method still runs.
				if (!selectedItems.Contains(value)) {
					selectedItems.Add(value);
					currentValue.Add(ValuePropertyExpression.Invoke(value));
					await ValueChanged.InvokeAsync(currentValue);
				}

				// Rebuilt the unselected items and reset the editor mode and the tag text value.
				UpdateUnselectedItems();
				editMode = false;

				// Optional close the dropdown menu after selection.
				if (CloseAfterSelection) {
					// Hides the dropdown so the next item has to be chosen after reopening it.
					tooltipInstance.SetVisibility(false);
				}

				tagValue = string.Empty;

				StateHasChanged();
			} catch (System.Exception e) {
				Logger.LogError(e, "SelectAsync()");
			}
		}

		protected override async Task OnInitializedAsync()
		{
			try {
				await LoadDataAsync();
				// Clears the text after the first load so the component starts with no filter.
				tagValue = string.Empty;
			} catch (System.Exception e) {
				Logger.LogError(e, "OnInitializedAsync()");
			}
		}

		private void ResetFilteredItems()
		{
			filteredItems = unselectedItems;
		}

		/// <summary>
		/// The value is only ever set by selecting items, never parsed from text. This override
		/// therefore always reports failure, with an empty message.
		/// </summary>
		protected override bool TryParseValueFromString(string value, [MaybeNullWhen(false)] out List<TValue> result, [NotNullWhen(false)] out string? validationErrorMessage)
		{
			result = default;
			validationErrorMessage = string.Empty;
			return false;
		}

		private void JSService_WindowSizeChanged(object? sender, WindowResizeEventArgs e)
		{
			// Hides the dropdown on window resize, since its width and position were computed for
			// the old layout. The null-conditional covers resizes before any dropdown has
			// rendered.
			tooltipInstance?.SetVisibility(false);
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			if (firstRender) {
				// Subscribes only once, on the first render; Dispose removes the same handler.
				JSService.WindowSizeChanged += JSService_WindowSizeChanged;
			}

			await base.OnAfterRenderAsync(firstRender);
		}

		protected override void Dispose(bool disposing)
		{
			JSService.WindowSizeChanged -= JSService_WindowSizeChanged;

			base.Dispose(disposing);
		}

		private bool IsItemPredefined(TModel item)
		{
			// Looks up a property named IsPredefined on the item's runtime type by reflection.
			// Types without it count as not predefined.
			var predefinedProperty = item.GetType().GetProperty("IsPredefined");

			if (predefinedProperty is null) {
				return false;
			}

			// The value is cast directly to bool, so the property is expected to be a non-nullable
			// bool.
			return (bool)predefinedProperty.GetValue(item)!;
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Sequence numbers are fixed per source position, as Blazor's diffing requires.
			// Elements emitted inside loops reuse the same numbers on every pass.
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", getCssClass);
			builder.AddAttribute(2, "id", wrapperId);
			builder.AddAttribute(3, "style", getCssStyle);

			// Input area: the tag editor in edit mode, otherwise the button that opens the editor.
			builder.OpenElement(4, "div");
			builder.AddAttribute(5, "class", getInputCssClass);
			// The disabled attribute follows IsReadonly. Read-only mode also disables the dropdown
			// through IsEnabled below.
			builder.AddAttribute(6, "disabled", IsReadonly);
			builder.AddAttribute(7, "id", Id);
			builder.AddAttribute(8, "style", getInputCssStyle);

			if (editMode) {
				builder.OpenComponent<Text.STTextInput>(9);
				builder.AddAttribute(10, "Value", tagValue);
				builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<string>(this, TagValueChanged));
				builder.AddAttribute(12, "OnFocusIn", EventCallback.Factory.Create<FocusEventArgs>(this, OnFocusIn));
				builder.AddAttribute(13, "CallbackTrigger", CallbackTrigger.OnInput);
				builder.AddAttribute(14, "CssClass", getInputTextInputCssClass);
				builder.AddAttribute(15, "CssStyle", getInputTextInputCssStyle);
				builder.AddAttribute(16, "DisableValidation", true);
				builder.AddAttribute(17, "Id", inputId);
				builder.AddAttribute(18, "InputCssClass", getInputTextInputInputCssClass);
				builder.AddAttribute(19, "InputCssStyle", getInputTextInputInputCssStyle);
				builder.AddAttribute(20, "Label", Label);
				builder.AddAttribute(21, "LabelCssClass", getLabelCssClass);
				builder.AddAttribute(22, "LabelCssStyle", getLabelCssStyle);
				builder.CloseComponent();
				builder.AddMarkupContent(23, "\r\n\t\t\t");

				builder.OpenElement(24, "div");
				builder.AddAttribute(25, "class", getInputAddTagButtonCssClass);
				builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, InsertAsync));
				builder.AddAttribute(27, "style", getInputAddTagButtonCssStyle);
				builder.CloseElement();
			} else {
				builder.OpenComponent<Button.STButton>(28);
				builder.AddAttribute(29, "CssClass", getShowEditorButtonCssClass);
				builder.AddAttribute(30, "CssStyle", getShowEditorButtonCssStyle);
				// Only switches into edit mode. The data reload happens when the text input
				// receives focus.
				builder.AddAttribute(31, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => editMode = true));
				builder.AddAttribute(32, "ChildContent", (RenderFragment)(buttonBuilder => {
					buttonBuilder.OpenElement(33, "span");
					buttonBuilder.AddAttribute(34, "class", getShowEditorButtonIconCssClass);
					buttonBuilder.AddAttribute(35, "style", getShowEditorButtonIconCssStyle);
					buttonBuilder.CloseElement();
					buttonBuilder.AddMarkupContent(36, "\r\n\t\t\t\t");
					buttonBuilder.OpenElement(37, "span");
					buttonBuilder.AddAttribute(38, "class", getShowEditorButtonLabelCssClass);
					buttonBuilder.AddAttribute(39, "style", getShowEditorButtonLabelCssStyle);
					buttonBuilder.AddContent(40, NewTagButtonLabel);
					buttonBuilder.CloseElement();
				}));
				builder.CloseComponent();
			}

			builder.CloseElement();

			// Dropdown menu with the filtered items, only shown in edit mode.
			if (editMode) {
				builder.OpenComponent<Tooltip.STTooltip>(41);
				builder.AddAttribute(42, "Animation", GetDropdownAnimation());
				builder.AddAttribute(43, "Interactive", true);
				builder.AddAttribute(44, "IsEnabled", !IsReadonly);
				// A null MaxWidth passes no width limit to the tooltip, so the width set in
				// SetDropdownWidth can apply.
				builder.AddAttribute(45, "MaxWidth", (int?)null);
				builder.AddAttribute(46, "Offset", 0);
				builder.AddAttribute(47, "OnShow", EventCallback.Factory.Create(this, OnShowDropdown));
				builder.AddAttribute(48, "Placement", TooltipPlacement.Bottom);
				builder.AddAttribute(49, "ShowArrow", false);
				builder.AddAttribute(50, "TargetId", Id);
				builder.AddAttribute(51, "Theme", GetDropdownTheme());
				// ClickStay with TriggerTargetId set to inputId means clicks on the text input
				// open the dropdown. It is positioned against the input area through TargetId.
				builder.AddAttribute(52, "Trigger", TooltipTrigger.ClickStay);
				builder.AddAttribute(53, "TriggerTargetId", inputId);
				builder.AddAttribute(54, "TooltipContent", (RenderFragment<Tooltip.STTooltip>)(context => menuBuilder => {
					menuBuilder.OpenElement(55, "div");
					menuBuilder.AddAttribute(56, "class", getDropdownMenuListCssClass);
					menuBuilder.AddAttribute(57, "style", getDropdownMenuListCssStyle);

					// The guard checks unselectedItems, but the loop renders filteredItems. When
					// the text filters everything out, the menu renders empty.
					if (unselectedItems?.Any() == true) {
						foreach (var item in filteredItems) {
							menuBuilder.OpenElement(58, "div");
							menuBuilder.AddAttribute(59, "class", getDropdownMenuItemCssClass);
							// Each closure captures its own loop item, so a click selects the
							// model shown on that row.
							menuBuilder.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectAsync(item)));
							menuBuilder.AddAttribute(61, "style", getDropdownMenuItemCssStyle);
							menuBuilder.AddContent(62, DisplayExpression.Invoke(item));

							// Predefined items cannot be deleted.
							if (CanDelete && DeleteItemFunction != null && !IsItemPredefined(item)) {
								menuBuilder.OpenElement(63, "div");
								// The delete button sits inside the item's row. Stopping
								// propagation keeps its click from also triggering the row's
								// select handler.
								menuBuilder.AddEventStopPropagationAttribute(64, "onclick", true);
								menuBuilder.AddEventPreventDefaultAttribute(65, "onclick", true);
								menuBuilder.AddAttribute(66, "class", getDropdownMenuItemButtonCssClass);
								menuBuilder.AddAttribute(67, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DeleteAsync(item)));
								menuBuilder.AddAttribute(68, "style", getDropdownMenuItemButtonCssStyle);
								menuBuilder.OpenElement(69, "span");
								menuBuilder.AddAttribute(70, "class", getDropdownMenuItemButtonIconCssClass);
								menuBuilder.AddAttribute(71, "style", getDropdownMenuItemButtonIconCssStyle);
								menuBuilder.CloseElement();
								menuBuilder.CloseElement();
							}

							menuBuilder.CloseElement();
						}
					}

					menuBuilder.CloseElement();
				}));
				// This is the only place tooltipInstance is assigned. The reference is captured on
				// each render while in edit mode.
				builder.AddComponentReferenceCapture(72, value => tooltipInstance = (Tooltip.STTooltip)value);
				builder.CloseComponent();
			}

			// Selected items with their remove button.
			foreach (var item in selectedItems) {
				builder.OpenElement(73, "div");
				builder.AddAttribute(74, "class", getSelectedItemCssClass);
				builder.AddAttribute(75, "style", getSelectedItemCssStyle);
				builder.OpenElement(76, "span");
				builder.AddAttribute(77, "class", getSelectedItemIconCssClass);
				builder.AddAttribute(78, "style", getSelectedItemIconCssStyle);
				builder.CloseElement();
				builder.AddMarkupContent(79, "\r\n\t\t\t");
				builder.OpenElement(80, "span");
				builder.AddContent(81, DisplayExpression.Invoke(item));
				builder.CloseElement();
				builder.AddMarkupContent(82, "\r\n\t\t\t");
				builder.OpenElement(83, "span");
				builder.AddAttribute(84, "class", getSelectedItemButtonCssClass);
				builder.AddAttribute(85, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveAsync(item)));
				// Prevents the browser's default click action on the remove icon; the click still
				// runs RemoveAsync.
				builder.AddEventPreventDefaultAttribute(86, "onclick", true);
				builder.AddAttribute(87, "style", getSelectedItemButtonCssStyle);
				builder.CloseElement();
				builder.CloseElement();
			}

			if (!string.IsNullOrEmpty(HelpText)) {
				builder.OpenElement(88, "div");
				builder.AddAttribute(89, "class", getHelpTextCssClass);
				// The help text id is the input's Id plus "Help", so it stays tied to this
				// instance's input.
				builder.AddAttribute(90, "id", Id + "Help");
				builder.AddAttribute(91, "style", getHelpTextCssStyle);
				builder.AddContent(92, HelpText);
				builder.CloseElement();
			}

			if (!DisableValidationMessage) {
				builder.OpenComponent<ValidationMessage<List<TValue>>>(93);
				// Validation messages are keyed to the bound List<TValue> expression, not to any
				// single tag.
				builder.AddAttribute(94, "For", ValueExpression);
				builder.CloseComponent();
			}

			builder.CloseElement();

			// A separate, optional tooltip attached to the whole wrapper by wrapperId. It is
			// independent of the dropdown tooltip above.
			if (TooltipContent != null) {
				builder.OpenComponent<Tooltip.STTooltip>(95);
				builder.AddAttribute(96, "TargetId", wrapperId);
				builder.AddAttribute(97, "TooltipContent", (RenderFragment<Tooltip.STTooltip>)(context => contentBuilder => {
					contentBuilder.AddContent(98, TooltipContent);
				}));
				builder.CloseComponent();
			}
		}

		#endregion Methods

	}
}
