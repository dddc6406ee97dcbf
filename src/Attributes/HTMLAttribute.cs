/*
 * Attribute for fields that stores one string, read back through HtmlAttribute.
 */
using System;

namespace Galbelix.Blazor.Attributes;

[AttributeUsage(AttributeTargets.Field)]
public class HTMLAttribute : Attribute
{
    public HTMLAttribute(string htmlAttribute)
    {
        HtmlAttribute = htmlAttribute;
    }

    public string HtmlAttribute { get; }
}
