/*
 * Exposes AntDesign's NotificationItem under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Notification;

public class STNotificationItem : NotificationItem
{
}
