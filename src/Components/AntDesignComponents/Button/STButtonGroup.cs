/*
 * Exposes AntDesign's ButtonGroup under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Button
{
    public class STButtonGroup : ButtonGroup
    {
    }
}
