using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace Galbelix.Blazor.Components.GalbelixComponents.Base
{
    /// <summary>
    /// This class is a base class for all clickable components in STBlazor
    /// </summary>
    public abstract class STClickableComponentBase : STComponentBase
    {
        #region Properties
        /// <summary>
        /// Rendered as the HTML disabled attribute, so a read-only button also receives no clicks.
        /// </summary>
        [Parameter]
        public bool IsReadonly { get; set; }
        #endregion
    }
}
