/*
 * Exposes AntDesign's layout Header under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Layout;

public class STHeader : Header
{
}
