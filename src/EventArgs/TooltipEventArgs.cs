namespace Galbelix.Blazor.EventArgs;

/// <summary>
/// Raised by ITooltipService for a browser-side tooltip event. TargetId names the element the
/// tooltip belongs to, so each STTooltip can pick out its own events.
/// </summary>
public class TooltipEventArgs : System.EventArgs
{
    public TooltipEventArgs(string targetId)
    {
        TargetId = targetId;
    }

    public string TargetId { get; }
}
