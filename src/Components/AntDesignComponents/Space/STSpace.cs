/*
 * Exposes AntDesign's Space under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Space;

public class STSpace : AntDesign.Space
{
}
