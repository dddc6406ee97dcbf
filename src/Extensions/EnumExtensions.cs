using Galbelix.Blazor.Attributes;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Galbelix.Blazor.Extensions;
public static class EnumExtensions
{
    /// <summary>
    /// Returns the Html value of the enum from the attribute HtmlAttribute
    /// </summary>
    /// <typeparam name="TEnum"> Tipo do Enum.</typeparam>
    /// <param name="value">Valor do Enum.</param>
    /// <returns>Valor HtmlAttribute do atributo HTMLAttribute.</returns>
    public static string? GetHTMLAttribute<TEnum>(this TEnum value) where TEnum : System.Enum
    {
       // Returns null when the member has no HTMLAttribute. No length check precedes [0], so a
       // value without a single named member (e.g. a combined flags value) makes GetMember return
       // an empty array, and this throws.
       return (value.GetType().GetMember(value.ToString())[0].GetCustomAttributes(typeof(HTMLAttribute), false).FirstOrDefault() as HTMLAttribute)?.HtmlAttribute;
    }
    
    /// <summary>
    /// Recupera a descrição de um atributo de Descrição.
    /// </summary>
    /// <typeparam name="TAttribute"></typeparam>
    /// <param name="genericEnum"></param>
    /// <returns></returns>
    public static string GetDescription<TAttribute>(TAttribute genericEnum)
    {
        // TAttribute is unconstrained, so any non-null value is accepted and looked up by its
        // ToString() text.
        MemberInfo[] memberInfos = genericEnum.GetType().GetMember(genericEnum.ToString());
        if (memberInfos != null && memberInfos.Length > 0)
        {
            object[] descriptionAttribute = memberInfos[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (descriptionAttribute != null && descriptionAttribute.Count() > 0)
            {
                return ((DescriptionAttribute)descriptionAttribute.ElementAt(0)).Description;
            }
        }
        // With no matching member or no DescriptionAttribute, the ToString() text is returned,
        // e.g. the member name.
        return genericEnum.ToString();
    }

    /// <summary>
    /// Recupera a descrição de um atributo de Descrição.
    /// </summary>
    /// <param name="genericEnum"></param>
    /// <returns></returns>
    public static string GetDescription(this System.Enum genericEnum)
    {
        MemberInfo[] memberInfos = genericEnum.GetType().GetMember(genericEnum.ToString());
        if (memberInfos != null && memberInfos.Length > 0)
        {
            // inherit is false, so only attributes placed on the member itself count.
            object[] descriptionAttribute = memberInfos[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (descriptionAttribute != null && descriptionAttribute.Count() > 0)
            {
                return ((DescriptionAttribute)descriptionAttribute.ElementAt(0)).Description;
            }
        }
        return genericEnum.ToString();
    }


}
