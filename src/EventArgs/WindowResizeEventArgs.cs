namespace Galbelix.Blazor.EventArgs;

/// <summary>
/// Raised by IJSService.WindowSizeChanged each time the browser window is resized.
/// </summary>
public class WindowResizeEventArgs : System.EventArgs
{
}
