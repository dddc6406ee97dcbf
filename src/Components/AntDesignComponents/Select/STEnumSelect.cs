/*
 * Exposes AntDesign's EnumSelect, passing TEnum straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Select;

public class STEnumSelect<TEnum> : EnumSelect<TEnum>
{
}
