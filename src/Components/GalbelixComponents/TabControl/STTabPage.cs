using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Galbelix.Blazor.Components.GalbelixComponents.TabControl;

/// <summary>
/// Single page of an STTabControl. It registers itself on initialization and unregisters on
/// dispose.
/// </summary>
public class STTabPage : ComponentBase, IDisposable
{
    /// <summary>
    /// Grabbed from the cascaded STTabControl component
    /// STTabPage must exist within a STTabControl
    /// </summary>
    [CascadingParameter]
    private  STTabControl tabControl { get; set; }

    /// <summary>
    /// The Tab Content.
    /// The content you wish to display for this tab
    /// </summary>
    [Parameter]
    public RenderFragment PageContent { get; set; }

        /// <summary>
        /// The Tab header.
        /// This is what you click on to select a tab
        /// </summary>
        [Parameter] 
        public RenderFragment TabHeader { get; set; }

        [Parameter] 
        public bool IsReadOnly { get; set; }

        protected override void OnInitialized()
        {
            // The control arrives only through the cascade, so a page used outside a tab control
            // fails immediately.
            if (tabControl == null)
            {
                throw new ArgumentNullException(nameof(tabControl), $"{nameof(STTabPage)} must exist within a {nameof(STTabControl)}");

            }
            // Registering triggers a re-render of the control, which is how this page's header
            // appears.
            tabControl.AddPage(this);
            base.OnInitialized();
        }

        /// <summary>
        /// Dispose is implemented to unregister the tabPage
        /// </summary>
        public void Dispose()
        {
            // The null-conditional call covers disposal when initialization threw before a control
            // was available.
            tabControl?.RemovePage(this);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Inactive pages render nothing, so their content is removed from the DOM rather than
            // hidden.
            if (this.tabControl.ActivePage == this)
            {
                builder.AddContent(0, PageContent);
            }
        }
}
