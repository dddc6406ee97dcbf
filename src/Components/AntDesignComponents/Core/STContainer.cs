/*
 * Exposes AntDesign's AntContainer under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Core;

public class STContainer : AntContainer
{

}
