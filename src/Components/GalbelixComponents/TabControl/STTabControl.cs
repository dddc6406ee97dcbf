using Galbelix.Blazor.Components.GalbelixComponents.Base;
using Galbelix.Blazor.Components.GalbelixComponents.Button;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;

namespace Galbelix.Blazor.Components.GalbelixComponents.TabControl
{
    /// <summary>
    /// Tab control that draws one header button per registered page and cascades itself so nested
    /// STTabPage components can register with it. Pages are listed in the order they register.
    /// </summary>
    public class STTabControl : STClickableComponentBase
    {
        /// <summary>
        /// The page that is currently visible
        /// </summary>
        public STTabPage? ActivePage { get; set; }

        [Parameter]
        public string ActiveTabHeaderCssClass { get; set; }

        [Parameter] 
        public string ActiveTabHeaderCssStyle { get; set; }

        /// <summary>
        /// All the <see cref="STTabPage"/> you wish to appear in the control
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// The pages within the control.
        /// </summary>
        internal List<STTabPage> pages { get; set; } = new List<STTabPage>();


        /// <summary>
        /// The configured class comes before the caller's class. If the configuration is null, the
        /// interpolation yields an empty string, so the result starts with a space.
        /// </summary>
        protected override string getCssClass => $"{STComponentsConfiguration?.TabControlCssClass} {CssClass}";

        [Parameter]
        public string InactiveTabHeaderCssClass { get; set; }

        [Parameter] public string InactiveTabHeaderCssStyle { get; set; }

        /// <summary>
        /// Sets a page to visible and makes it the active selection
        /// Invoked by the header for each page
        /// </summary>
        /// <param name="page"></param>
        private void ActivatePage(STTabPage page) => ActivePage = page;

        protected override void OnParametersSet()
        {
            base.OnParametersSet();
        }

        /// <summary>
        /// Returns a single css class
        /// </summary>
        private string GetTabHeaderCssClass(STTabPage page)
        {
            // Reference comparison. When ActivePage is null, for example before any page has
            // registered, every header gets the inactive classes.
            if (page == ActivePage)
            {
                return $"{STComponentsConfiguration?.TabControlActiveTabHeaderCssClass} {ActiveTabHeaderCssClass}";
            }
            else
            {
                return $"{STComponentsConfiguration?.TabControlInactiveTabHeaderCssClass} {InactiveTabHeaderCssClass}";
            }

        }

        /// <summary>
        /// Returns the css style of a tab header
        /// </summary>
        private string GetTabHeaderCssStyle(STTabPage page)
        {
            if (page == ActivePage)
            {
                return ActiveTabHeaderCssStyle;
            }
            else
            {
                return InactiveTabHeaderCssStyle;
            }

        }

        /// <summary>
        /// To be invoked by an stTabpage
        /// The page will register itseld
        /// If the page is the first to register, it will automatically
        /// become the active page

        /// Additionally, StateHasChanged will be invoked,
        /// triggering a re-render.
        /// </summary>
        /// <param name="tabPage"></param>
        internal void AddPage(STTabPage tabPage)
        {
            pages.Add(tabPage);
            if (pages.Count == 1)
            {
                // Only the first page to register becomes active. Later pages leave the current
                // selection alone.
                ActivePage = tabPage;
            }
            // Needed because registration happens during a child page's initialization, after this
            // control has already built its header row.
            StateHasChanged();
        }

        internal void RemovePage(STTabPage tabPage)
        {
            if (pages.Contains(tabPage))
            {
                pages.Remove(tabPage);
            }

            // If the removed page was active, selection falls back to the first remaining page. If
            // none remain, ActivePage keeps pointing at the removed page and no header matches it.
            if (ActivePage == tabPage && pages.Count > 0)
            {
                ActivePage = pages[0];
            }
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The whole output is wrapped in a cascading value so that pages inside ChildContent
            // receive this control.
            builder.OpenComponent<CascadingValue<STTabControl>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.OpenElement(3, "div");
                contentBuilder.AddAttribute(4, "id", Id);
                contentBuilder.AddAttribute(5, "class", this.getCssClass);
                contentBuilder.AddAttribute(6, "style", this.getCssStyle);
                // Headers are rebuilt from the pages list on every render, so adding, removing or
                // activating a page only needs a re-render.
                foreach (STTabPage tabPage in pages)
                {
                    contentBuilder.OpenComponent<STButton>(7);
                    contentBuilder.AddAttribute(8, "CssClass", GetTabHeaderCssClass(tabPage));
                    contentBuilder.AddAttribute(9, "CssStyle", GetTabHeaderCssStyle(tabPage));
                    // The lambda captures the loop variable. Since C# 5 each foreach iteration
                    // gets its own variable, so each header activates its own page.
                    contentBuilder.AddAttribute(10, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ActivatePage(tabPage)));
                    contentBuilder.AddAttribute(11, "IsReadonly", tabPage.IsReadOnly);
                    contentBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(headerBuilder => headerBuilder.AddContent(13, tabPage.TabHeader)));
                    contentBuilder.CloseComponent();
                }
                contentBuilder.CloseElement();

                // Page content is rendered after the header row. Every page is rendered here, but
                // only the active one emits its content.
                contentBuilder.AddContent(15, ChildContent);
            }));
            builder.CloseComponent();
        }
    }
}
