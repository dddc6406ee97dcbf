/*
 * Exposes AntDesign's ImagePreview under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Image;

public class STImagePreview : ImagePreview
{
}
