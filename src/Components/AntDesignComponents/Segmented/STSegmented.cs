/*
 * Exposes AntDesign's Segmented, passing TValue straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Segmented;

public class STSegmented<TValue>: Segmented<TValue>
{
    
}
