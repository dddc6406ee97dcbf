/*
 * Base for a button that opens a dropdown hosted in an STTooltip. It combines button and menu
 * content, CSS classes from STComponentsConfiguration and JavaScript calls through IJSService.
 * When the dropdown is shown, its minimum width is set from the wrapper's width. A window resize
 * or a click in the content hides it. The resize handler is subscribed on first render and removed
 * in Dispose, and tooltipInstance must be assigned before any of these handlers run.
 */
using Microsoft.AspNetCore.Components;
using Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
using Galbelix.Blazor.EventArgs;
using Galbelix.Blazor.Interfaces;
using System;

namespace Galbelix.Blazor.Components.GalbelixComponents.Base
{
    public abstract class STButtonDropdownBase : STClickableComponentBase, IDisposable
    {
        #region Properties

        [Parameter]
        public RenderFragment? ButtonContent { get; set; }
        [Parameter]
        public string? ButtonCssClass { get; set; }
        [Parameter]
        public string? ButtonCssStyle { get; set; }
        [Parameter]
        public RenderFragment? DropdownContent { get; set; }
        [Parameter]
        public string? DropdownMenuCssClass { get; set; }
        [Parameter]
        public string? DropdownMenuCssStyle { get; set; }
        [Parameter]
        public string? DropdownTheme { get; set; }
        [Parameter]
        public string? Animation { get; set; }
        [Parameter]
        public EventCallback<bool> IsOpenChanged { get; set; }
        [Inject]
        public IJSService JSService { get; set; } = null!;

        /// <summary>
        /// OnShowDropdown, the resize handler and OnContentClick all use this without a null check.
        /// </summary>
        protected STTooltip tooltipInstance { get; set; } = null!;
        protected virtual string? getButtonCssClass => STComponentsConfiguration?.ButtonDropdownButtonCssClass + " " + ButtonCssClass;
        protected virtual string? getButtonCssStyle => ButtonCssStyle;
        protected override string getCssClass => STComponentsConfiguration?.ButtonDropdownCssClass + " " + CssClass;
        protected virtual string? getDropdownMenuCssClass => STComponentsConfiguration?.ButtonDropdownMenuCssClass + " " + DropdownMenuCssClass;
        protected virtual string? getDropdownMenuCssStyle => DropdownMenuCssStyle;
        #endregion
        #region Methods
        /// <summary>
        /// Reads the rendered width of the element identified by wrapperId and sets it as the
        /// tooltip element's minimum width, so the menu is at least as wide as the wrapper.
        /// </summary>
        protected Task OnShowDropdown()
        {
            return SetDropdownMinWidth();
            async Task SetDropdownMinWidth()
            {
                int minWidth = await JSService.GetElementWidth(wrapperId);
                JSService.SetElementMinWidth(tooltipInstance.TooltipId, minWidth);
            }
        }
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Subscribing only on the first render keeps a single handler per instance, and
            // Dispose removes that same handler.
            if (firstRender)
            {
                JSService.WindowSizeChanged += JSService_WindowSizeChanged;
            }
            // A blank or whitespace theme or animation falls back to the configured default. This
            // runs after a render, so the filled-in values apply to later renders.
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





        private void JSService_WindowSizeChanged(object? sender, WindowResizeEventArgs e)
        {
            tooltipInstance.SetVisibility(false);
        }

        public void Dispose()
        {
            JSService.WindowSizeChanged -= JSService_WindowSizeChanged;
        }

        public void OnContentClick()
        {
            tooltipInstance.SetVisibility(false);
        }
        #endregion
    }
}
