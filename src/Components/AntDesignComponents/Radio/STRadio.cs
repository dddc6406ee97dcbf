/*
 * Exposes AntDesign's Radio, passing TValue straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Radio;

public class STRadio<TValue>: Radio<TValue>
{
    
}
