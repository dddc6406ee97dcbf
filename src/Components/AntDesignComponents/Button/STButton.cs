/*
 * Exposes AntDesign's Button under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Button
{
    public class STButton : AntDesign.Button
    {
    }
}
