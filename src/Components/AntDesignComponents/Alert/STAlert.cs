/*
 * Exposes AntDesign's Alert under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Alert;

public class STAlert : AntDesign.Alert
{
}
