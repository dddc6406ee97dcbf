/*
 * Binds a tooltip to the page element identified by TargetId and drives it through
 * ITooltipService. Each setting resolves in a fixed order: a value that has been set explicitly,
 * then the optional ISTComponentsConfiguration service, then a built-in default. Values can arrive
 * as parameters or through the public Set* methods, which child setting tags call via the cascaded
 * component. OnInitialized resolves the configuration and subscribes to the service events before
 * the first render. The first OnAfterRenderAsync creates the tooltip and pushes every setting,
 * after which each setter pushes only its own change. Service events for this TargetId are relayed
 * to the EventCallback parameters, and DisposeAsync destroys the tooltip and unsubscribes.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galbelix.Blazor.EventArgs;
using Galbelix.Blazor.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Galbelix.Blazor.Enums;

namespace Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
public class STTooltip : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Captured from the wrapper div in BuildRenderTree and handed to InitTooltip on first render;
    /// it stays at its default when TooltipContent is null, because no div is rendered then.
    /// </summary>
    private ElementReference tooltipRef;
    /// <summary>
    /// Until the first render has created the tooltip, setters only store values;
    /// OnAfterRenderAsync pushes everything once. After that, each setter pushes its own change
    /// straight to TooltipService.
    /// </summary>
    private bool isRendered = false;
    private RenderFragment<STTooltip> tooltipContent;
    /// <summary>
    /// Each custom* flag pairs with the field after it and becomes true the first time that
    /// property's setter runs. From then on the getter returns the field, even when the field is
    /// null or zero, instead of the configuration or built-in default.
    /// </summary>
    private bool customInteractive = false;
    private bool interactive = false;
    private bool customMaxWidth = false;
    private int? maxWidth = null;
    private bool customIsEnabled = false;
    private bool isEnabled = false;
    private bool customFadeDuration = false;
    private int fadeDuration = 0;
    private bool customShowArrow = false;
    private bool showArrow = false;
    private bool customTheme = false;
    private string? theme = null;
    private bool customAnimation = false;
    private string? animation = null;
    private bool customOffset = false;
    private int offset = 0;
    private bool customShowDelay = false;
    private int? showDelay = null;
    private bool customHideDelay = false;
    private int? hideDelay = null;
    private bool customPlacement = false;
    private TooltipPlacement placement;
    private bool customVisibility = false;
    private bool visible = false;
    private bool customTrigger = false;
    private TooltipTrigger trigger;
    private bool customHideOnClick = false;
    private bool hideOnClick = false;
    /// <summary>
    /// Unlike the other settings it has no custom flag and no configuration fallback, so it is null
    /// until set.
    /// </summary>
    private string triggerTargetId = null;

    /// <summary>
    /// Holds the value returned by InitTooltip; every service call in this class is keyed by
    /// TargetId rather than by this id.
    /// </summary>
    public string TooltipId { get; private set; }

    /// <summary>
    /// Used only in OnInitialized to look up the optional configuration.
    /// </summary>
    [Inject]
    public IServiceProvider ServiceProvider { get; set; }

    /// <summary>
    /// Its events are shared by every tooltip that uses the service, which is why each handler
    /// below compares TargetId before relaying.
    /// </summary>
    [Inject]
    public ITooltipService TooltipService { get; set; }

    /// <summary>
    /// The key for InitTooltip, every Update* call, Destroy, and the event filters.
    /// </summary>
    [Parameter]
    public string TargetId { get; set; }

    [Parameter]
    public EventCallback OnAfterUpdate { get; set; }

    [Parameter]
    public EventCallback OnBeforeUpdate { get; set; }

    [Parameter]
    public EventCallback OnClickOutside { get; set; }

    [Parameter]
    public EventCallback OnCreate { get; set; }

    [Parameter]
    public EventCallback OnDestroy { get; set; }

    [Parameter]
    public EventCallback OnHidden { get; set; }

    [Parameter]
    public EventCallback OnHide { get; set; }

    [Parameter]
    public EventCallback OnMount { get; set; }

    [Parameter]
    public EventCallback OnShow { get; set; }

    [Parameter]
    public EventCallback OnShown { get; set; }

    [Parameter]
    public EventCallback OnTrigger { get; set; }

    [Parameter]
    public EventCallback OnUntrigger { get; set; }

    #region EventHandlers
    /// <summary>
    /// Every handler follows the same pattern: it ignores events whose TargetId differs from this
    /// component's, then invokes the matching callback without awaiting the returned task.
    /// </summary>
    private void TooltipService_OnUntrigger(object? sender, TooltipEventArgs e)
    {
        if (TargetId.Equals(e.TargetId))
        {
            OnUntrigger.InvokeAsync();
        }
    }

    private void TooltipService_OnTrigger(object? sender, TooltipEventArgs e)
    {
        if (TargetId.Equals(e.TargetId))
        {
            OnTrigger.InvokeAsync();
        }
    }

    private void TooltipService_OnShown(object? sender, TooltipEventArgs e)
    {
        if (TargetId.Equals(e.TargetId))
        {
            OnShown.InvokeAsync();
        }
    }

    private void TooltipService_OnShow(object? sender, TooltipEventArgs e)
    {
        if (TargetId.Equals(e.TargetId))
        {
            // Only changes state when it differs, so VisibleChanged fires once per real change.
            // The browser already shows it, so only the fields are set and nothing is sent back.
            if (!visible)
            {
                visible = true;
                customVisibility = true;
                VisibleChanged.InvokeAsync(true);
            }
            OnShow.InvokeAsync();
        }
    }

    private void TooltipService_OnMount(object? sender, TooltipEventArgs e)
    {
        if (TargetId.Equals(e.TargetId))
        {
            OnMount.InvokeAsync();
        }
    }

    private void TooltipService_OnHide(object? sender, TooltipEventArgs e)
    {
        if (TargetId.Equals(e.TargetId))
        {
            // Mirrors the show handler. A browser-side hide clears Visible and notifies two-way
            // bindings before OnHide, without sending it back.
            if (visible)
            {
                visible = false;
                VisibleChanged.InvokeAsync(false);
            }
            OnHide.InvokeAsync();
        }
    }

    private void TooltipService_OnHidden(object? sender, TooltipEventArgs e)
    {
        if (TargetId.Equals(e.TargetId))
        {
            OnHidden.InvokeAsync();
        }
    }

    private void TooltipService_OnDestroy(object? sender, TooltipEventArgs e)
    {
        if (TargetId.Equals(e.TargetId))
        {
            OnDestroy.InvokeAsync();
        }
    }

    private void TooltipService_OnCreate(object? sender, TooltipEventArgs e)
    {
        if (TargetId.Equals(e.TargetId))
        {
            OnCreate.InvokeAsync();
        }
    }

    private void TooltipService_OnClickOutside(object? sender, TooltipEventArgs e)
    {
        if (TargetId.Equals(e.TargetId))
        {
            OnClickOutside.InvokeAsync();
        }
    }

    private void TooltipService_OnBeforeUpdate(object? sender, TooltipEventArgs e)
    {
        if (TargetId.Equals(e.TargetId))
        {
            OnBeforeUpdate.InvokeAsync();
        }
    }

    private void TooltipService_OnAfterUpdate(object? sender, TooltipEventArgs e)
    {
        if (TargetId.Equals(e.TargetId))
        {
            OnAfterUpdate.InvokeAsync();
        }
    }
    #endregion

    /// <summary>
    /// Neither a parameter nor injected; it is assigned in OnInitialized and stays null when no
    /// configuration is registered, so every getter then uses its built-in default.
    /// </summary>
    public ISTComponentsConfiguration STComponentsConfiguration { get; set; }

    /// <summary>
    /// The fragment receives this component as its argument, so content can read or change the
    /// tooltip's settings directly.
    /// </summary>
    [Parameter]
    public RenderFragment<STTooltip> TooltipContent
    {
        get => tooltipContent;
        set => tooltipContent = value;
    }

    [Parameter]
    public bool Interactive
    {
        get
        {
            if (customInteractive)
            {
                return interactive;
            }
            else
            {
                // Without configuration this is false, so a tooltip is not interactive unless it
                // is set.
                return STComponentsConfiguration != null && STComponentsConfiguration.TooltipIsInteractive;
            }
        }
        set
        {
            interactive = value;
            customInteractive = true;

            if (isRendered)
            {
                TooltipService.UpdateInteractive(TargetId, Interactive);
            }
        }
    }

    [Parameter]
    public int? MaxWidth
    {
        get
        {
            if (customMaxWidth)
            {
                return maxWidth;
            }
            else
            {
                // Falls back to 350 only while unset. An explicit null is stored and returned as
                // null, because customMaxWidth is already true.
                return STComponentsConfiguration != null ? STComponentsConfiguration.TooltipMaxWidth : 350;
            }
        }
        set
        {
            maxWidth = value;
            customMaxWidth = true;

            if (isRendered)
            {
                TooltipService.UpdateMaxWidth(TargetId, MaxWidth);
            }
        }
    }

    [Parameter]
    public bool IsEnabled
    {
        get
        {
            if (customIsEnabled)
            {
                return isEnabled;
            }
            else
            {
                // Without configuration this yields true, so a tooltip is enabled by default.
                return STComponentsConfiguration == null || STComponentsConfiguration.TooltipIsEnabled;
            }
        }
        set
        {
            isEnabled = value;
            customIsEnabled = true;

            if (isRendered)
            {
                TooltipService.UpdateIsEnabled(TargetId, IsEnabled);
            }
        }
    }

    [Parameter]
    public int FadeDuration
    {
        get
        {
            if (customFadeDuration)
            {
                return fadeDuration;
            }
            else
            {
                // Without configuration this is 200.
                return STComponentsConfiguration != null
                    ? STComponentsConfiguration.TooltipFadeDuration
                    : 200;
            }
        }
        set
        {
            fadeDuration = value;
            customFadeDuration = true;

            if (isRendered)
            {
                TooltipService.UpdateFadeDuration(TargetId, FadeDuration);
            }
        }
    }

    [Parameter]
    public bool ShowArrow
    {
        get
        {
            if (customShowArrow)
            {
                return showArrow;
            }
            else
            {
                // Without configuration the arrow is shown.
                return STComponentsConfiguration == null || STComponentsConfiguration.TooltipShowArrow;
            }
        }
        set
        {
            showArrow = value;
            customShowArrow = true;

            if (isRendered)
            {
                TooltipService.UpdateArrow(TargetId, ShowArrow);
            }
        }
    }

    [Parameter]
    public string Theme
    {
        get
        {
            if (customTheme)
            {
                return theme;
            }
            else
            {
                return STComponentsConfiguration != null
                    ? STComponentsConfiguration.TooltipTheme
                    : "";
            }
        }
        set
        {
            theme = value;
            customTheme = true;

            if (isRendered)
            {
                TooltipService.UpdateTheme(TargetId, Theme);
            }
        }
    }

    [Parameter]
    public string Animation
    {
        get
        {
            if (customAnimation)
            {
                return animation;
            }
            else
            {
                return STComponentsConfiguration != null
                    ? STComponentsConfiguration.TooltipAnimation
                    : "";
            }
        }
        set
        {
            animation = value;
            customAnimation = true;

            if (isRendered)
            {
                TooltipService.UpdateAnimation(TargetId, Animation);
            }
        }
    }

    [Parameter]
    public int Offset
    {
        get
        {
            if (customOffset)
            {
                return offset;
            }
            else
            {
                // Without configuration this is 8.
                return STComponentsConfiguration != null
                    ? STComponentsConfiguration.TooltipOffset
                    : 8;
            }
        }
        set
        {
            offset = value;
            customOffset = true;

            if (isRendered)
            {
                TooltipService.UpdateOffset(TargetId, Offset);
            }
        }
    }

    [Parameter]
    public int? ShowDelay
    {
        get
        {
            if (customShowDelay)
            {
                return showDelay;
            }
            else
            {
                // Without configuration both delays are null.
                return STComponentsConfiguration != null ? STComponentsConfiguration.TooltipShowDelay : null;
            }
        }
        set
        {
            showDelay = value;
            customShowDelay = true;

            if (isRendered)
            {
                // Both delays are sent together, so changing one also resends the other's current
                // effective value. For example, with ShowDelay set to 300 and HideDelay unset, the
                // call carries 300 and the configured or null hide delay.
                TooltipService.UpdateDelay(TargetId, ShowDelay, HideDelay);
            }
        }
    }

    [Parameter]
    public int? HideDelay
    {
        get
        {
            if (customHideDelay)
            {
                return hideDelay;
            }
            else
            {
                return STComponentsConfiguration != null ? STComponentsConfiguration.TooltipHideDelay : null;
            }
        }
        set
        {
            hideDelay = value;
            customHideDelay = true;

            if (isRendered)
            {
                TooltipService.UpdateDelay(TargetId, ShowDelay, HideDelay);
            }
        }
    }

    [Parameter]
    public TooltipPlacement Placement
    {
        get
        {
            if (customPlacement)
            {
                return placement;
            }
            else
            {
                // Without configuration this is TooltipPlacement.Top.
                return STComponentsConfiguration != null
                    ? STComponentsConfiguration.TooltipPlacement
                    : TooltipPlacement.Top;
            }
        }
        set
        {
            placement = value;
            customPlacement = true;

            if (isRendered)
            {
                TooltipService.UpdatePlacement(TargetId, Placement);
            }
        }
    }

    [Parameter]
    public bool Visible
    {
        get
        {
            if (customVisibility)
            {
                return visible;
            }
            else
            {
                return STComponentsConfiguration != null && STComponentsConfiguration.TooltipIsVisible;
            }
        }
        set
        {
            // The guard compares against the stored field, not the getter. A value equal to the
            // field leaves customVisibility unchanged and pushes nothing.
            if (visible == value)
            {
                return;
            }

            visible = value;
            customVisibility = true;

            if (isRendered)
            {
                TooltipService.UpdateVisibility(TargetId, Visible);
            }
        }
    }

    /// <summary>
    /// Raised by the show and hide handlers and by SetVisibility, but not by the Visible setter
    /// itself.
    /// </summary>
    [Parameter]
    public EventCallback<bool> VisibleChanged { get; set; }

    [Parameter]
    public TooltipTrigger Trigger
    {
        get
        {
            if (customTrigger)
            {
                return trigger;
            }
            else
            {
                // Without configuration this is TooltipTrigger.HoverFocus.
                return STComponentsConfiguration != null
                    ? STComponentsConfiguration.TooltipTrigger
                    : TooltipTrigger.HoverFocus;
            }
        }
        set
        {
            trigger = value;
            customTrigger = true;

            if (isRendered)
            {
                TooltipService.UpdateTrigger(TargetId, Trigger);
            }
        }
    }

    [Parameter]
    public bool HideOnClick
    {
        get
        {
            if (customHideOnClick)
            {
                return hideOnClick;
            }
            else
            {
                return STComponentsConfiguration != null && STComponentsConfiguration.TooltipHideOnClick;
            }
        }
        set
        {
            hideOnClick = value;
            customHideOnClick = true;

            if (isRendered)
            {
                TooltipService.UpdateHideOnClick(TargetId, HideOnClick);
            }
        }
    }

    [Parameter]
    public string TriggerTargetId
    {
        get => triggerTargetId;
        set
        {
            // Once rendered, every assignment is pushed, including repeats of the same id, because
            // there is no equality check or flag.
            triggerTargetId = value;

            if (isRendered)
            {
                TooltipService.UpdateTriggerTarget(TargetId, TriggerTargetId);
            }
        }
    }

    /// <summary>
    /// Renders nothing when TooltipContent is null. Otherwise it cascades this instance so child
    /// setting tags can reach the Set* methods, and it wraps the content in a div whose reference
    /// is captured for InitTooltip. The sequence numbers 0 to 5 are fixed per call site, as the
    /// render tree diffing needs.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (TooltipContent != null)
        {
            builder.OpenComponent<CascadingValue<STTooltip>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.OpenElement(3, "div");
                contentBuilder.AddElementReferenceCapture(4, elementReference => tooltipRef = elementReference);
                contentBuilder.AddContent(5, TooltipContent(this));
                contentBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// All work happens on the first render only. Later renders rely on the setters, which push
    /// changes themselves once isRendered is true.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // The element reference is only available after rendering, which is why creation
            // happens here and not in OnInitialized.
            TooltipId = await TooltipService.InitTooltip(TargetId, tooltipRef);
            // Set once the tooltip exists. Setter calls made while initialisation was pending only
            // stored their values, which the pushes below send.
            isRendered = true;

            // Each push reads through the getter, so unset settings send the configured or
            // built-in default rather than the raw field.
            await TooltipService.UpdatePlacement(TargetId, Placement);
            await TooltipService.UpdateOffset(TargetId, Offset);
            await TooltipService.UpdateDelay(TargetId, ShowDelay, HideDelay);
            await TooltipService.UpdateArrow(TargetId, ShowArrow);
            await TooltipService.UpdateInteractive(TargetId, Interactive);
            await TooltipService.UpdateTheme(TargetId, Theme);
            await TooltipService.UpdateAnimation(TargetId, Animation);
            await TooltipService.UpdateIsEnabled(TargetId, IsEnabled);
            await TooltipService.UpdateFadeDuration(TargetId, FadeDuration);
            await TooltipService.UpdateVisibility(TargetId, Visible);
            await TooltipService.UpdateTrigger(TargetId, Trigger);
            await TooltipService.UpdateTriggerTarget(TargetId, TriggerTargetId);
            await TooltipService.UpdateMaxWidth(TargetId, MaxWidth);
            await TooltipService.UpdateHideOnClick(TargetId, HideOnClick);
        }

        await base.OnAfterRenderAsync(firstRender);
    }

    /// <summary>
    /// The configuration must be resolved here, before the first render, so that the getters used
    /// in the first-render pushes already see it. Every subscription made here is removed in
    /// DisposeAsync.
    /// </summary>
    protected override void OnInitialized()
    {
        // With no ServiceProvider, or no registered configuration, this leaves
        // STComponentsConfiguration null.
        STComponentsConfiguration = ServiceProvider?.GetService<ISTComponentsConfiguration>();

        TooltipService.OnAfterUpdate += TooltipService_OnAfterUpdate;
        TooltipService.OnBeforeUpdate += TooltipService_OnBeforeUpdate;
        TooltipService.OnClickOutside += TooltipService_OnClickOutside;
        TooltipService.OnCreate += TooltipService_OnCreate;
        TooltipService.OnDestroy += TooltipService_OnDestroy;
        TooltipService.OnHidden += TooltipService_OnHidden;
        TooltipService.OnHide += TooltipService_OnHide;
        TooltipService.OnMount += TooltipService_OnMount;
        TooltipService.OnShow += TooltipService_OnShow;
        TooltipService.OnShown += TooltipService_OnShown;
        TooltipService.OnTrigger += TooltipService_OnTrigger;
        TooltipService.OnUntrigger += TooltipService_OnUntrigger;

        base.OnInitialized();
    }

    /// <summary>
    /// Each Set* method assigns through the matching property, so it marks the value as explicit
    /// and pushes it only once the tooltip exists. Child tags call these from OnParametersSet
    /// during the same render, so their values are normally stored first and sent by the
    /// first-render pushes.
    /// </summary>
    public void SetArrow(bool showArrow)
    {
        ShowArrow = showArrow;
    }

    public void SetFadeDuration(int fadeDuration)
    {
        FadeDuration = fadeDuration;
    }

    public void SetInteractive(bool interactive)
    {
        Interactive = interactive;
    }

    public void SetIsEnabled(bool enabled)
    {
        IsEnabled = enabled;
    }

    public void SetOffset(int offset)
    {
        Offset = offset;
    }

    public void SetShowDelay(int? delayInMilliseconds)
    {
        ShowDelay = delayInMilliseconds;
    }

    public void SetHideDelay(int? delayInMilliseconds)
    {
        HideDelay = delayInMilliseconds;
    }

    public void SetPlacement(TooltipPlacement placement)
    {
        Placement = placement;
    }

    public void SetTheme(string theme)
    {
        Theme = theme;
    }

    public void SetAnimation(string animation)
    {
        Animation = animation;
    }

    public void SetVisibility(bool visible)
    {
        Visible = visible;
        // VisibleChanged fires with the passed value on every call, even when the Visible setter
        // returned early because nothing changed.
        VisibleChanged.InvokeAsync(visible);
    }

    public void SetTrigger(TooltipTrigger trigger)
    {
        Trigger = trigger;
    }

    public void SetHideOnClick(bool hideOnClick)
    {
        HideOnClick = hideOnClick;
    }

    public void SetTriggerTarget(string triggerTargetId)
    {
        TriggerTargetId = triggerTargetId;
    }

    public void SetMaxWidth(int? maxWidth)
    {
        MaxWidth = maxWidth;
    }

    /// <summary>
    /// Destroy runs first, then every handler attached in OnInitialized is detached. Otherwise the
    /// shared service's events would keep referencing this component and invoking its callbacks
    /// after disposal.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        await TooltipService.Destroy(TargetId);

        TooltipService.OnAfterUpdate -= TooltipService_OnAfterUpdate;
        TooltipService.OnBeforeUpdate -= TooltipService_OnBeforeUpdate;
        TooltipService.OnClickOutside -= TooltipService_OnClickOutside;
        TooltipService.OnCreate -= TooltipService_OnCreate;
        TooltipService.OnDestroy -= TooltipService_OnDestroy;
        TooltipService.OnHidden -= TooltipService_OnHidden;
        TooltipService.OnHide -= TooltipService_OnHide;
        TooltipService.OnMount -= TooltipService_OnMount;
        TooltipService.OnShow -= TooltipService_OnShow;
        TooltipService.OnShown -= TooltipService_OnShown;
        TooltipService.OnTrigger -= TooltipService_OnTrigger;
        TooltipService.OnUntrigger -= TooltipService_OnUntrigger;
    }
}
