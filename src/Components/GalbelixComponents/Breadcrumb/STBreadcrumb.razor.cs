/*
 * Breadcrumb container that renders ChildContent, with the configured breadcrumb class placed
 * before the caller's CssClass.
 */
using Microsoft.AspNetCore.Components;
using Galbelix.Blazor.Components.GalbelixComponents.Base;

namespace Galbelix.Blazor.Components.GalbelixComponents.Breadcrumb
{
    public partial class STBreadcrumb : STComponentBase
    {
        protected override string getCssClass => STComponentsConfiguration?.BreadcrumbCssClass + " " + CssClass;

        [Parameter]
        public RenderFragment? ChildContent { get; set; }
    }
}
