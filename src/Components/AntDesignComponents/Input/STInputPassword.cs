/*
 * Exposes AntDesign's InputPassword under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Input;

public class STInputPassword : InputPassword
{
}
