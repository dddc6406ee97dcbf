/*
 * Exposes AntDesign's TextArea under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Input;

public class STTextArea:TextArea
{
}
