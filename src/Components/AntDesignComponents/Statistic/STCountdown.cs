/*
 * Exposes AntDesign's CountDown under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Statistic
{
    public class STCountdown : CountDown
    {
    }
}
