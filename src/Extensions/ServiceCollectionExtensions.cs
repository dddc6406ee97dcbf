/*
 * Registers the component library's services in the dependency injection container, adds the
 * caller's client information and component configuration only when they are given, and finishes
 * by adding the Ant Design services.
 */
using AntDesign;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Galbelix.Blazor.Interfaces;
using Galbelix.Blazor.Services;

namespace Galbelix.Blazor.Extensions
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Adiciona os serviços dos componentes
        /// </summary>
        public static IServiceCollection AddGalbelixBlazor(
            this IServiceCollection services,
            IClientInformation clientInformation = null,
            ISTComponentsConfiguration componentsConfiguration = null)
        {

            services.TryAddScoped<ITooltipService, TooltipService>();

            // The factory returns the same supplied instance for every scope, and TryAdd keeps any
            // earlier registration of the interface.
            if (clientInformation is not null)
                services.TryAddScoped(_ => clientInformation);

            if (componentsConfiguration is not null)
                services.TryAddScoped(_ => componentsConfiguration);

            // Unlike the TryAdd calls, AddScoped appends another registration each time this
            // method runs.
            services.AddScoped<IJSService, JSService>();

            services.AddAntDesign();

            return services;
        }
    }
}
