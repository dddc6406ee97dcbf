/*
 * Exposes AntDesign's Input, passing TValue straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Input;

public class STInput<TValue> : Input<TValue>
{
}
