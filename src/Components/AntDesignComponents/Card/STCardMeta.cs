/*
 * Exposes AntDesign's CardMeta under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Card
{
    public class STCardMeta : CardMeta
    {
    }
}
