/*
 * Exposes AntDesign's layout Content under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Layout;

public class STContent : Content
{
}
