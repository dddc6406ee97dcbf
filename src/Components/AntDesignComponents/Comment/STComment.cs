/*
 * Exposes AntDesign's Comment under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Comment;

public class STComment:  AntDesign.Comment
{
}
