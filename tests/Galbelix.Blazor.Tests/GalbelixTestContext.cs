using System.Reflection;
using Bunit;
using Galbelix.Blazor.Extensions;
using Galbelix.Blazor.Interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace Galbelix.Blazor.Tests;

/// <summary>
/// The library as a host joins it: AddGalbelixBlazor() with the real services over bUnit's JS
/// interop, which answers calls nobody set up with default values.
/// </summary>
public abstract class GalbelixTestContext : BunitContext
{
    protected GalbelixTestContext()
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
    }

    /// <summary>
    /// Registers the library's services, with a configuration built from the given values when
    /// there are any.
    /// </summary>
    protected void AddGalbelixBlazor(params (string Name, object Value)[] configuration)
    {
        Services.AddGalbelixBlazor(componentsConfiguration: configuration.Length == 0 ? null : Configuration.Create(configuration));
    }

    /// <summary>
    /// The value the last call for this tooltip sent to the browser for a setting.
    /// </summary>
    protected object? TooltipSetting(string targetId, string setting)
    {
        return JSInterop.Invocations["galbelix.tooltip.update"]
            .Last(x => Equals(x.Arguments[0], targetId) && Equals(x.Arguments[1], setting)).Arguments[2];
    }

    /// <summary>
    /// An ISTComponentsConfiguration whose members answer the given values, and default values
    /// otherwise.
    /// </summary>
    public class Configuration : DispatchProxy
    {
        private Dictionary<string, object> values = new();

        public static ISTComponentsConfiguration Create(params (string Name, object Value)[] values)
        {
            var configuration = DispatchProxy.Create<ISTComponentsConfiguration, Configuration>();
            ((Configuration)(object)configuration).values = values.ToDictionary(x => "get_" + x.Name, x => x.Value);
            return configuration;
        }

        protected override object? Invoke(MethodInfo? targetMethod, object?[]? args)
        {
            return values.TryGetValue(targetMethod!.Name, out var value) ? value
                : targetMethod.ReturnType.IsValueType && Nullable.GetUnderlyingType(targetMethod.ReturnType) is null ? Activator.CreateInstance(targetMethod.ReturnType) : null;
        }
    }
}
