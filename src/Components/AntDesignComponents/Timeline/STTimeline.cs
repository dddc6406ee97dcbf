using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Timeline;

/// <summary>
/// Exposes the AntDesign Timeline under this library's name unchanged.
/// </summary>
public class STTimeline : AntDesign.Timeline
{
}
