/*
 * Exposes AntDesign's InputNumber, passing TValue straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.InputNumber;

public class STInputNumber<TValue> : InputNumber<TValue>
{
}
