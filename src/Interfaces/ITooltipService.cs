using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Galbelix.Blazor.Enums;
using Galbelix.Blazor.EventArgs;

namespace Galbelix.Blazor.Interfaces
{
    /// <summary>
    /// Represents a tooltip service.
    /// </summary>
    public interface ITooltipService
    {
        /// <summary>
        /// Initializes the tooltip for the specified target element.
        /// </summary>
        /// <param name="targetId">The ID of the target element.</param>
        /// <param name="tooltip">The tooltip element.</param>
        /// <returns>A task representing the asynchronous operation. The task result will be the tooltip ID.</returns>
        ValueTask<string> InitTooltip(string targetId, ElementReference tooltip);

        /// <summary>
        /// Updates the content of the tooltip for the specified target element.
        /// </summary>
        /// <param name="targetId">The ID of the target element.</param>
        /// <param name="content">The new content element.</param>
        /// <returns>A task representing the asynchronous operation. The task result will indicate the success of the operation.</returns>
        ValueTask<string> UpdateContent(string targetId, ElementReference content);

        /// <summary>
        /// Updates the placement of the tooltip for the specified target element.
        /// </summary>
        /// <param name="targetId">The ID of the target element.</param>
        /// <param name="direction">The new tooltip placement.</param>
        /// <returns>A task representing the asynchronous operation. The task result will indicate the success of the operation.</returns>
        ValueTask<string> UpdatePlacement(string targetId, TooltipPlacement direction);

        /// <summary>
        /// Updates the offset of the tooltip for the specified target element.
        /// </summary>
        /// <param name="targetId">The ID of the target element.</param>
        /// <param name="offset">The new offset value.</param>
        /// <returns>A task representing the asynchronous operation. The task result will indicate the success of the operation.</returns>
        ValueTask<string> UpdateOffset(string targetId, int offset);

        /// <summary>
        /// Updates the interactivity of the tooltip for the specified target element.
        /// </summary>
        /// <param name="targetId">The ID of the target element.</param>
        /// <param name="interactive">The new interactivity value.</param>
        /// <returns>A task representing the asynchronous operation. The task result will indicate the success of the operation.</returns>
        ValueTask<string> UpdateInteractive(string targetId, bool interactive);

        /// <summary>
        /// Updates the theme of the tooltip for the specified target element.
        /// </summary>
        /// <param name="targetId">The ID of the target element.</param>
        /// <param name="theme">The new theme value.</param>
        /// <returns>A task representing the asynchronous operation. The task result will indicate the success of the operation.</returns>
        ValueTask<string> UpdateTheme(string targetId, string theme);

        /// <summary>
        /// Updates the animation of the tooltip for the specified target element.
        /// </summary>
        /// <param name="targetId">The ID of the target element.</param>
        /// <param name="animation">The new animation value.</param>
        /// <returns>A task representing the asynchronous operation. The task result will indicate the success of the operation.</returns>
        ValueTask<string> UpdateAnimation(string targetId, string animation);

        /// <summary>
        /// Updates the fade animation of the tooltip for the specified target element.
        /// </summary>
        /// <param name="targetId">The ID of the target element.</param>
        /// <param name="fadeDuration">The new fade duration value in milliseconds.</param>
        /// <returns>A task representing the asynchronous operation. The task result will indicate the success of the operation.</returns>
        ValueTask<string> UpdateFadeDuration(string targetId, int fadeDuration);

        /// <summary>
        /// Updates the arrow visibility of the tooltip for the specified target element.
        /// </summary>
        /// <param name="targetId">The ID of the target element.</param>
        /// <param name="show">Whether the arrow should be shown or not.</param>
        /// <returns>A task representing the asynchronous operation. The task result will indicate the success of the operation.</returns>
        ValueTask<string> UpdateArrow(string targetId, bool show);

        /// <summary>
        /// Updates the visibility of the tooltip for the specified target element.
        /// </summary>
        /// <param name="targetId">The ID of the target element.</param>
        /// <param name="show">Whether the tooltip should be visible or not.</param>
        /// <returns>A task representing the asynchronous operation. The task result will indicate the success of the operation.</returns>
        ValueTask<string> UpdateVisibility(string targetId, bool show);

        /// <summary>
        /// Updates the delay of the tooltip for the specified target element.
        /// </summary>
        /// <param name="targetId">The ID of the target element.</param>
        /// <param name="showDelayInMilliseconds">The show delay value in milliseconds.</param>
        /// <param name="hideDelayInMilliseconds">The hide delay value in milliseconds.</param>
        /// <returns>A task representing the asynchronous operation. The task result will indicate the success of the operation.</returns>
        ValueTask<string> UpdateDelay(string targetId, int? showDelayInMilliseconds, int? hideDelayInMilliseconds);

        /// <summary>
        /// Updates the enabled state of the tooltip for the specified target element.
        /// </summary>
        /// <param name="targetId">The ID of the target element.</param>
        /// <param name="enable">Whether the tooltip should be enabled or not.</param>
        /// <returns>A task representing the asynchronous operation. The task result will indicate the success of the operation.</returns>
        ValueTask<string> UpdateIsEnabled(string targetId, bool enable);

        /// <summary>
        /// Updates the trigger method of the tooltip for the specified target element.
        /// </summary>
        /// <param name="targetId">The ID of the target element.</param>
        /// <param name="trigger">The new trigger method value.</param>
        /// <returns>A task representing the asynchronous operation. The task result will indicate the success of the operation.</returns>
        ValueTask<string> UpdateTrigger(string targetId, TooltipTrigger trigger);

        /// <summary>
        /// Updates the max width of the tooltip for the specified target element.
        /// </summary>
        /// <param name="targetId">The ID of the target element.</param>
        /// <param name="maxWidth">The max width value.</param>
        /// <returns>A task representing the asynchronous operation. The task result will indicate the success of the operation.</returns>
        ValueTask<string> UpdateMaxWidth(string targetId, int? maxWidth);

        /// <summary>
        /// Updates the trigger target of the tooltip for the specified target element.
        /// </summary>
        /// <param name="targetId">The ID of the target element.</param>
        /// <param name="triggerTargetId">The new trigger target ID.</param>
        /// <returns>A task representing the asynchronous operation. The task result will indicate the success of the operation.</returns>
        ValueTask<string> UpdateTriggerTarget(string targetId, string triggerTargetId);

        /// <summary>
        /// Updates the hide on click of the tooltip for the specified target element.
        /// </summary>
        /// <param name="targetId">The ID of the target element.</param>
        /// <param name="hideOnClick">Whether the tooltip should hide on click or not.</param>
        /// <returns>A task representing the asynchronous operation. The task result will indicate the success of the operation.</returns>
        ValueTask<string> UpdateHideOnClick(string targetId, bool hideOnClick);

        /// <summary>
        /// Destroys the tooltip for the specified target element.
        /// </summary>
        /// <param name="targetId">The ID of the target element.</param>
        /// <returns>A task representing the asynchronous operation. The task result will indicate the success of the operation.</returns>
        ValueTask<string> Destroy(string targetId);

        /// <summary>
        /// Event raised when the tooltip has finished updating.
        /// </summary>
        event EventHandler<TooltipEventArgs> OnAfterUpdate;

        /// <summary>
        /// Event raised before the tooltip updates.
        /// </summary>
        event EventHandler<TooltipEventArgs> OnBeforeUpdate;

        /// <summary>
        /// Event raised when a click is outside the tooltip.
        /// </summary>
        event EventHandler<TooltipEventArgs> OnClickOutside;

        /// <summary>
        /// Event raised when the tooltip is created.
        /// </summary>
        event EventHandler<TooltipEventArgs> OnCreate;

        /// <summary>
        /// Event raised when the tooltip is destroyed.
        /// </summary>
        event EventHandler<TooltipEventArgs> OnDestroy;

        /// <summary>
        /// Event raised when the tooltip is hidden.
        /// </summary>
        event EventHandler<TooltipEventArgs> OnHidden;

        /// <summary>
        /// Event raised when the tooltip is hiding.
        /// </summary>
        event EventHandler<TooltipEventArgs> OnHide;

        /// <summary>
        /// Event raised when the tooltip is mounted.
        /// </summary>
        event EventHandler<TooltipEventArgs> OnMount;

        /// <summary>
        /// Event raised when the tooltip is showing.
        /// </summary>
        event EventHandler<TooltipEventArgs> OnShow;

        /// <summary>
        /// Event raised when the tooltip is shown.
        /// </summary>
        event EventHandler<TooltipEventArgs> OnShown;

        /// <summary>
        /// Event raised when the tooltip is triggered.
        /// </summary>
        event EventHandler<TooltipEventArgs> OnTrigger;

        /// <summary>
        /// Event raised when the tooltip is untriggered.
        /// </summary>
        event EventHandler<TooltipEventArgs> OnUntrigger;
    }
}
