/*
 * Exposes AntDesign's ConfigProvider under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.ConfigProvider;

public class STConfigProvider : AntDesign.ConfigProvider
{
}
