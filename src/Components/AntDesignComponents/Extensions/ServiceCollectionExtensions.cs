/*
 * Registers AntDesign's services on the collection, then returns that same collection so
 * registration calls can be chained.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Galbelix.Blazor.Components.AntDesignComponents.Extensions;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddGalbelixBlazorAntDesign(
        this IServiceCollection services)
    {
        services.AddAntDesign();     
        
        return services;
    }
}
