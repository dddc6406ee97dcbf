/*
 * Exposes AntDesign's Message under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Message;

public class STMessage : AntDesign.Message
{
}
