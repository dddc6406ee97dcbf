/*
 * Exposes AntDesign's Layout under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Layout;

public class STLayout : AntDesign.Layout
{
}
