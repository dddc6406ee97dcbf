/*
 * Exposes AntDesign's layout Footer under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Layout;

public class STFooter : Footer
{
}
