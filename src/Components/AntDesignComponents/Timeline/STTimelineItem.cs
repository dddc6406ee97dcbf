/*
 * Exposes AntDesign's TimelineItem under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Timeline;

public class STTimelineItem : TimelineItem
{
}
