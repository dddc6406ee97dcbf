/*
 * Exposes AntDesign's TimePicker, passing TValue straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.TimePicker;

public class STTimePicker<TValue> : TimePicker<TValue>
{
}
