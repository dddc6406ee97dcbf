/*
 * Exposes AntDesign's Notification under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Notification;

public class STNotification : AntDesign.Notification
{
}
