/*
 * Exposes AntDesign's DatePicker, passing TValue straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.DatePicker;

public class STDatePicker<TValue> : DatePicker<TValue>
{
    
}
