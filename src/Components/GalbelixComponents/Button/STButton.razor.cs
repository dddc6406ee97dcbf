/*
 * Clickable button whose class combines the configured button class with CssClass, and which
 * forwards clicks to the OnClick callback.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Galbelix.Blazor.Components.GalbelixComponents.Base;
using Galbelix.Blazor.Enums;
using Galbelix.Blazor.Extensions;

namespace Galbelix.Blazor.Components.GalbelixComponents.Button
{
    public partial class STButton : STClickableComponentBase
    {
        protected override string getCssClass => STComponentsConfiguration?.ButtonCssClass + " " + CssClass;

        [Parameter]
        public ButtonType ButtonType { get; set; }
        [Parameter]
        public RenderFragment? ChildContent { get; set; }
        [Parameter]
        public string? Label { get; set; }
        [Parameter]
        public EventCallback<MouseEventArgs> OnClick { get; set; }
        [Parameter]
        public bool StopOnclickPropagation { get; set; }


        private async Task OnClickAsync(MouseEventArgs e)
        {
            // Returns at once when no handler is bound to OnClick, so an unbound button does
            // nothing on click. Otherwise the mouse event is passed through unchanged.
            if (!OnClick.HasDelegate) return;
            await OnClick.InvokeAsync(e);
        }
    }
}
