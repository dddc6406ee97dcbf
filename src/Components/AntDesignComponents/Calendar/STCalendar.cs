/*
 * Exposes AntDesign's Calendar under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Calendar;

public class STCalendar : AntDesign.Calendar
{
}
