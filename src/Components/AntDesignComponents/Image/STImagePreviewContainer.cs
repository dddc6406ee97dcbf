/*
 * Exposes AntDesign's ImagePreviewContainer under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Image;

public class STImagePreviewContainer : ImagePreviewContainer
{
}
