/*
 * Exposes AntDesign's Paragraph under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Typography;

public class STParagraph : Paragraph
{
}
