/*
 * Exposes AntDesign's RateItem under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Rate;

public class STRateItem : RateItem
{
}
