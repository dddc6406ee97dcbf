/*
 * Exposes AntDesign's CardGrid under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Card
{
    public class STCardGrid : CardGrid
    {
    }
}
