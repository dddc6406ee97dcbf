/*
 * Exposes AntDesign's Mentions under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Mentions;

public class STMentions : AntDesign.Mentions
{
}
