/*
 * Exposes AntDesign's MessageItem under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Message;

public class STMessageItem : MessageItem
{
}
