/*
 * Exposes AntDesign's Slider, passing TValue straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Slider;

public class STSlider<TValue> : Slider<TValue>
{
}
