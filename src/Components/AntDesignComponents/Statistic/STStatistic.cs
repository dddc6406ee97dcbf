/*
 * Exposes AntDesign's Statistic, passing TValue straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Statistic;

public class STStatistic<TValue> : Statistic<TValue>
{
}
