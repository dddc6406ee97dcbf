/*
 * Exposes AntDesign's SummaryCell under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Table;

public class STSummaryCell : SummaryCell
{
}
