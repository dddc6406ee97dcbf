/*
 * Exposes AntDesign's Popconfirm under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Popconfirm;

public class STPopconfirm : AntDesign.Popconfirm
{
}
