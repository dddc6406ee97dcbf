/*
 * Exposes AntDesign's Form, passing TModel straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Form;

public class STForm<TModel> : Form<TModel>
{
}
