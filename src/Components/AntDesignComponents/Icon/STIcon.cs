/*
 * Exposes AntDesign's Icon under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Icon;

public class STIcon : AntDesign.Icon
{

}
