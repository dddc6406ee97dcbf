using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Timeline;

/// <summary>
/// Inherits every member of TimePicker&lt;TValue&gt; and adds nothing.
/// </summary>
public class STTimeline<TValue> : TimePicker<TValue>
{
}
