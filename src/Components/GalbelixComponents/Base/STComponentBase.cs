using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Galbelix.Blazor.Interfaces;
using System;

namespace Galbelix.Blazor.Components.GalbelixComponents.Base;

/// <summary>
/// Abstract base class for Galbelix components.
/// </summary>
public abstract class STComponentBase : ComponentBase
{
    /// <summary>
    /// Gets or sets the unique identifier for the component.
    /// </summary>
    [Parameter]
    public string Id { get; set; } = Guid.NewGuid().ToString();

    /// <summary>
    /// Gets or sets the CSS class to be applied to the component.
    /// </summary>
    [Parameter]
    public string CssClass { get; set; }

    /// <summary>
    /// Gets or sets the inline CSS style to be applied to the component.
    /// </summary>
    [Parameter]
    public string CssStyle { get; set; }

    /// <summary>
    /// Gets or sets the tooltip content for the component.
    /// </summary>
    [Parameter]
    public RenderFragment TooltipContent { get; set; }

    /// <summary>
    /// Gets the CSS class for the component.
    /// </summary>
    protected virtual string getCssClass => CssClass;

    /// <summary>
    /// Gets the inline CSS style for the component.
    /// </summary>
    protected virtual string getCssStyle => CssStyle;

    /// <summary>
    /// Gets or sets the service provider for dependency injection.
    /// </summary>
    [Inject]
    public IServiceProvider ServiceProvider { get; set; }

    /// <summary>
    /// Gets or sets the unique identifier for the wrapper component.
    /// </summary>
    protected string wrapperId { get; set; } = Guid.NewGuid().ToString();

    /// <summary>
    /// Gets or sets the configuration for Galbelix components.
    /// </summary>
    public ISTComponentsConfiguration STComponentsConfiguration { get; set; }

    /// <summary>
    /// Called when the component is initialized.
    /// </summary>
    protected override void OnInitialized()
    {
        // The configuration is resolved optionally rather than injected, so components work
        // without a registered ISTComponentsConfiguration; every derived class must then read it
        // with ?. because it may be null.
        STComponentsConfiguration = ServiceProvider?.GetService<ISTComponentsConfiguration>();
        // Lookup runs before the base call so any OnInitialized override that calls base first
        // already sees the configuration.
        base.OnInitialized();
    }
}
