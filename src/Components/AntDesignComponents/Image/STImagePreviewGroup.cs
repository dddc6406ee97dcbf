/*
 * Exposes AntDesign's ImagePreviewGroup under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Image;

public class STImagePreviewGroup : ImagePreviewGroup
{
}
