/*
 * Wraps the galbelix functions of the browser script, with each method passing its arguments to
 * IJSRuntime and returning the call's task. Resize notices run the other way. The first handler
 * added to WindowSizeChanged creates a DotNetObjectReference and hands it to
 * galbelix.watchWindowSize. The browser then calls RaiseWindowSizeChanged, which passes the notice
 * to every subscribed handler.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Galbelix.Blazor.EventArgs;
using Galbelix.Blazor.Interfaces;
using Galbelix.Blazor.Models;

namespace Galbelix.Blazor.Services
{
    /// <summary>
    /// Browser helpers over the library's script (the galbelix object).
    /// </summary>
    public class JSService : IJSService
    {
        private readonly IJSRuntime jsRuntime;
        /// <summary>
        /// Created lazily, at most once per service instance; it also serves as the flag that the
        /// browser watch has been started.
        /// </summary>
        private DotNetObjectReference<JSService> reference;
        private EventHandler<WindowResizeEventArgs> windowSizeChanged;

        public JSService(IJSRuntime jsRuntime)
        {
            this.jsRuntime = jsRuntime;
        }

        /// <summary>
        /// The browser starts reporting resizes with the first subscription.
        /// </summary>
        public event EventHandler<WindowResizeEventArgs> WindowSizeChanged
        {
            add
            {
                if (reference is null)
                {
                    // Later subscriptions find the reference set and skip this block, so
                    // watchWindowSize is sent only once however many handlers subscribe.
                    reference = DotNetObjectReference.Create(this);
                    // The task is discarded, so the subscription does not wait for the browser,
                    // and a failing call is not seen here.
                    _ = jsRuntime.InvokeVoidAsync("galbelix.watchWindowSize", reference).AsTask();
                }

                windowSizeChanged += value;
            }
            remove
            {
                // Removing handlers does not clear the reference, so the browser keeps calling
                // back after the last handler is gone.
                windowSizeChanged -= value;
            }
        }

        [JSInvokable]
        public void RaiseWindowSizeChanged()
        {
            // The null check covers the callbacks that arrive while no handler is subscribed,
            // including those after every handler has been removed.
            windowSizeChanged?.Invoke(this, new WindowResizeEventArgs());
        }

        public Task PrintElement(ElementReference elementToPrint) => jsRuntime.InvokeVoidAsync("galbelix.printElement", elementToPrint).AsTask();

        public Task PrintDiv(string divId) => jsRuntime.InvokeVoidAsync("galbelix.printDiv", divId).AsTask();

        public Task<int> GetElementWidth(string targetId) => jsRuntime.InvokeAsync<int>("galbelix.getElementWidth", targetId).AsTask();

        public Task SetElementWidth(string targetId, int width) => jsRuntime.InvokeVoidAsync("galbelix.setElementWidth", targetId, width).AsTask();

        public Task SetElementMinWidth(string targetId, int minWidth) => jsRuntime.InvokeVoidAsync("galbelix.setElementMinWidth", targetId, minWidth).AsTask();

        /// <summary>
        /// The browser's answer is deserialized into a Dimension with its Width and Height filled.
        /// </summary>
        public Task<Dimension> GetWindowDimension() => jsRuntime.InvokeAsync<Dimension>("galbelix.getWindowDimension").AsTask();

        public Task<Dimension> GetClientDimension() => jsRuntime.InvokeAsync<Dimension>("galbelix.getClientDimension").AsTask();

        public Task MakeUnclickable(string id) => jsRuntime.InvokeVoidAsync("galbelix.makeUnclickable", id).AsTask();

        public Task SetBrowserLanguage(string languageIdentifier) => jsRuntime.InvokeVoidAsync("galbelix.setBrowserLanguage", languageIdentifier).AsTask();

        public Task<string> GetBrowserLanguage() => jsRuntime.InvokeAsync<string>("galbelix.getBrowserLanguage").AsTask();

        public Task SetInputSelection(string id, int startIndex, int endIndex) => jsRuntime.InvokeVoidAsync("galbelix.setInputSelection", id, startIndex, endIndex).AsTask();

        /// <summary>
        /// Nullable, so a null answer from the browser comes back as null rather than failing
        /// deserialization.
        /// </summary>
        public Task<int?> GetInputSelection(string id) => jsRuntime.InvokeAsync<int?>("galbelix.getInputSelection", id).AsTask();
    }
}
