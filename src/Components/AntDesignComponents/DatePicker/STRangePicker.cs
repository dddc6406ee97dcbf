/*
 * Exposes AntDesign's RangePicker, passing TValue straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.DatePicker;

public class STRangePicker<TValue> : RangePicker<TValue>
{
    
}
