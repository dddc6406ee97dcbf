/*
 * Exposes AntDesign's SummaryRow under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Table;

public class STSummaryRow : SummaryRow
{
}
