/*
 * Exposes AntDesign's FormProvider under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Form
{
    public class STFormProvider : FormProvider
    {
    }
}
