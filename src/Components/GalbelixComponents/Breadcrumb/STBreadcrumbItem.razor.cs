/*
 * One breadcrumb entry with optional Link and content. Its class list is the configured item
 * class, then "active" when IsActive is true, then the caller's CssClass.
 */
using Microsoft.AspNetCore.Components;
using Galbelix.Blazor.Components.GalbelixComponents.Base;

namespace Galbelix.Blazor.Components.GalbelixComponents.Breadcrumb
{
    public partial class STBreadcrumbItem : STComponentBase
    {
        protected override string getCssClass => $"{STComponentsConfiguration?.BreadcrumbItemCssClass} {(IsActive ? "active" : String.Empty)} {CssClass}";

        [Parameter]
        public RenderFragment? ChildContent { get; set; }
        [Parameter]
        public bool IsActive { get; set; }
        [Parameter]
        public string? Link { get; set; }
    }
}
