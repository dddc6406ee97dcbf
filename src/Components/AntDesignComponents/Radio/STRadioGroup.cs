/*
 * Exposes AntDesign's RadioGroup, passing TValue straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Radio;

public class STRadioGroup<TValue> : RadioGroup<TValue>
{
    
}
