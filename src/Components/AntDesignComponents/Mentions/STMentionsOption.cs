/*
 * Exposes AntDesign's MentionsOption under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Mentions;

public class STMentionsOption : MentionsOption
{
}
