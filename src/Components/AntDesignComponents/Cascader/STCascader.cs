/*
 * Exposes AntDesign's Cascader under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Cascader;

public class STCascader : AntDesign.Cascader
{
}
