/*
 * Exposes AntDesign's Upload under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Upload
{
    public class STUpload : AntDesign.Upload
    {
    }
}
