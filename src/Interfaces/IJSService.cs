/*
 * Contract for browser-side helpers: printing an element or a div, reading and setting element
 * widths, window and client dimensions, browser language, and input selection, plus an event
 * raised on window resize. All members are asynchronous except the event.
 */
using Microsoft.AspNetCore.Components;

using Galbelix.Blazor.EventArgs;
using Galbelix.Blazor.Models;

using System;
using System.Threading.Tasks;

namespace Galbelix.Blazor.Interfaces
{
    /// <summary>
    /// Interfaz para definir los métodos que permiten interactuar con las 
    /// librerías JavaScript.
    /// </summary>
    public interface IJSService
    {
        /// <summary>
        /// Subscribers receive WindowResizeEventArgs; the event may have no handlers, hence the
        /// nullable type.
        /// </summary>
        public event EventHandler<WindowResizeEventArgs>? WindowSizeChanged;

        Task PrintElement(ElementReference elementToPrint);

        Task PrintDiv(string divId);

        Task<int> GetElementWidth(string targetId);

        /// <summary>
        /// Widths are passed as integers.
        /// </summary>
        Task SetElementWidth(string targetId, int width);

        Task SetElementMinWidth(string targetId, int minWidth);

        /// <summary>
        /// Both dimension getters return a nullable Dimension, so callers must handle null.
        /// </summary>
        Task<Dimension?> GetWindowDimension();

        Task<Dimension?> GetClientDimension();

        Task MakeUnclickable(string id);

        Task SetBrowserLanguage(string languageIdentifier);

        Task<string> GetBrowserLanguage();

        /// <summary>
        /// Selection is set by a start index and an end index.
        /// </summary>
        Task SetInputSelection(string id, int startIndex, int endIndex);

        /// <summary>
        /// Returns a nullable int, so callers must handle a null result.
        /// </summary>
        Task<int?> GetInputSelection(string id);
    }
}
