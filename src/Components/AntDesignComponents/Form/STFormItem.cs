/*
 * Exposes AntDesign's FormItem under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Form;

public class STFormItem : FormItem
{
}
