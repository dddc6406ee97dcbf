/*
 * Exposes AntDesign's SegmentedItem, passing TValue straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Segmented;

public class STSegmentedItem<TValue> : SegmentedItem<TValue>
{
    
}
