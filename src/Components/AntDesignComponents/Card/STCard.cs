/*
 * Exposes AntDesign's Card under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Card
{
    public class STCard : AntDesign.Card
    {
    }
}
