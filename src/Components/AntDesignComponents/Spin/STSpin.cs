/*
 * Exposes AntDesign's Spin under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Spin;

public class STSpin : AntDesign.Spin
{
}
