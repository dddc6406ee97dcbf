/*
 * Sends tooltip operations to the galbelix.tooltip functions and turns tippy.js hook reports from
 * the browser into .NET events. InitTooltip creates a shared DotNetObjectReference on its first
 * use and passes it along, which gives the script a way to call RaiseEvent later. Every setting
 * change goes through Update as a target id, a setting name and a value sent to
 * galbelix.tooltip.update. The events belong to the service rather than to one tooltip, so each
 * handler receives events for every tooltip and must filter by TargetId.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Galbelix.Blazor.Enums;
using Galbelix.Blazor.EventArgs;
using Galbelix.Blazor.Interfaces;

namespace Galbelix.Blazor.Services
{
    /// <summary>
    /// Tooltips over tippy.js, driven through the library's script (galbelix.tooltip). Each call
    /// names the tooltip by the id of its target element; the browser side answers with that id, or
    /// null when no tooltip exists for it. Browser-side events come back through RaiseEvent.
    /// </summary>
    public class TooltipService : ITooltipService
    {
        private readonly IJSRuntime jsRuntime;
        /// <summary>
        /// One reference for all tooltips of this instance, so every callback lands on the same
        /// object and its events.
        /// </summary>
        private DotNetObjectReference<TooltipService> reference;

        public TooltipService(IJSRuntime jsRuntime)
        {
            this.jsRuntime = jsRuntime;
        }

        public event EventHandler<TooltipEventArgs> OnAfterUpdate;
        public event EventHandler<TooltipEventArgs> OnBeforeUpdate;
        public event EventHandler<TooltipEventArgs> OnClickOutside;
        public event EventHandler<TooltipEventArgs> OnCreate;
        public event EventHandler<TooltipEventArgs> OnDestroy;
        public event EventHandler<TooltipEventArgs> OnHidden;
        public event EventHandler<TooltipEventArgs> OnHide;
        public event EventHandler<TooltipEventArgs> OnMount;
        public event EventHandler<TooltipEventArgs> OnShow;
        public event EventHandler<TooltipEventArgs> OnShown;
        public event EventHandler<TooltipEventArgs> OnTrigger;
        public event EventHandler<TooltipEventArgs> OnUntrigger;

        public ValueTask<string> InitTooltip(string targetId, ElementReference tooltip)
        {
            // Created on the first InitTooltip only; later calls reuse it, and no other method
            // sends it.
            reference ??= DotNetObjectReference.Create(this);
            return jsRuntime.InvokeAsync<string>("galbelix.tooltip.init", reference, targetId, tooltip);
        }

        public ValueTask<string> UpdateContent(string targetId, ElementReference content) => Update(targetId, "content", content);

        /// <summary>
        /// The enum member name is sent lower-cased and otherwise unchanged.
        /// </summary>
        public ValueTask<string> UpdatePlacement(string targetId, TooltipPlacement direction) => Update(targetId, "placement", direction.ToString().ToLowerInvariant());

        public ValueTask<string> UpdateOffset(string targetId, int offset) => Update(targetId, "offset", offset);

        public ValueTask<string> UpdateInteractive(string targetId, bool interactive) => Update(targetId, "interactive", interactive);

        public ValueTask<string> UpdateTheme(string targetId, string theme) => Update(targetId, "theme", theme);

        public ValueTask<string> UpdateAnimation(string targetId, string animation) => Update(targetId, "animation", animation);

        /// <summary>
        /// Sent under the setting name duration, not fadeDuration.
        /// </summary>
        public ValueTask<string> UpdateFadeDuration(string targetId, int fadeDuration) => Update(targetId, "duration", fadeDuration);

        public ValueTask<string> UpdateArrow(string targetId, bool show) => Update(targetId, "arrow", show);

        /// <summary>
        /// Showing or hiding is sent as the visible setting, like any other option.
        /// </summary>
        public ValueTask<string> UpdateVisibility(string targetId, bool show) => Update(targetId, "visible", show);

        /// <summary>
        /// Both delays are sent as one two-element array, and a null entry goes as JSON null: (200,
        /// null) sends [200, null].
        /// </summary>
        public ValueTask<string> UpdateDelay(string targetId, int? showDelayInMilliseconds, int? hideDelayInMilliseconds) => Update(targetId, "delay", new[] { showDelayInMilliseconds, hideDelayInMilliseconds });

        public ValueTask<string> UpdateIsEnabled(string targetId, bool enable) => Update(targetId, "enabled", enable);

        /// <summary>
        /// Unlike placement, the trigger's enum name is sent without lower-casing.
        /// </summary>
        public ValueTask<string> UpdateTrigger(string targetId, TooltipTrigger trigger) => Update(targetId, "trigger", trigger.ToString());

        public ValueTask<string> UpdateMaxWidth(string targetId, int? maxWidth) => Update(targetId, "maxWidth", maxWidth);

        public ValueTask<string> UpdateTriggerTarget(string targetId, string triggerTargetId) => Update(targetId, "triggerTarget", triggerTargetId);

        public ValueTask<string> UpdateHideOnClick(string targetId, bool hideOnClick) => Update(targetId, "hideOnClick", hideOnClick);

        public ValueTask<string> Destroy(string targetId) => jsRuntime.InvokeAsync<string>("galbelix.tooltip.destroy", targetId);

        /// <summary>
        /// Called by the browser side for each tippy.js lifecycle hook, named as the event it
        /// raises.
        /// </summary>
        [JSInvokable]
        public void RaiseEvent(string eventName, string targetId)
        {
            // The browser must send the exact event name, such as "OnShow", because nameof yields
            // the member name. Any other string maps to null.
            EventHandler<TooltipEventArgs> handler = eventName switch
            {
                nameof(OnAfterUpdate) => OnAfterUpdate,
                nameof(OnBeforeUpdate) => OnBeforeUpdate,
                nameof(OnClickOutside) => OnClickOutside,
                nameof(OnCreate) => OnCreate,
                nameof(OnDestroy) => OnDestroy,
                nameof(OnHidden) => OnHidden,
                nameof(OnHide) => OnHide,
                nameof(OnMount) => OnMount,
                nameof(OnShow) => OnShow,
                nameof(OnShown) => OnShown,
                nameof(OnTrigger) => OnTrigger,
                nameof(OnUntrigger) => OnUntrigger,
                _ => null
            };

            // The null check covers unknown names and events without subscribers alike, so neither
            // case throws.
            handler?.Invoke(this, new TooltipEventArgs(targetId));
        }

        private ValueTask<string> Update(string targetId, string setting, object value)
        {
            // The value is typed as object, so the interop serializer writes it by its runtime
            // type: a bool, a number, a string, an array or an element reference.
            return jsRuntime.InvokeAsync<string>("galbelix.tooltip.update", targetId, setting, value);
        }
    }
}
