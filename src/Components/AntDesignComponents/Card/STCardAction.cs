/*
 * Exposes AntDesign's CardAction under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Card
{
    public class STCardAction : CardAction
    {
    }
}
