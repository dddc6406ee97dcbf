/*
 * Checks the enum, expression and type helpers against small local types. Answer has one member
 * with a Description attribute and one without, to test both the attribute and the fallback to the
 * name. Person and Copy share only Name, so a JSON copy between them can be compared.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using Galbelix.Blazor.Enums;
using Galbelix.Blazor.Extensions;
using Galbelix.Blazor.Helpers;
using Xunit;

namespace Galbelix.Blazor.Tests;

public class HelperTests
{
    public enum Answer
    {
        [Description("Sure")]
        Yes,
        No
    }

    public record Person(string Name, int Age);

    public record Copy(string Name);

    [Fact]
    public void Enum_helpers_read_the_HTML_and_Description_attributes_else_fall_back()
    {
        Assert.Equal("submit", ButtonType.Submit.GetHTMLAttribute());
        // Ascending carries no HTML attribute, so the helper gives null rather than a name.
        Assert.Null(SortMode.Ascending.GetHTMLAttribute());
        Assert.Equal("Sure", Answer.Yes.GetDescription());
        Assert.Equal("No", Answer.No.GetDescription());
        Assert.Equal("Sure", EnumExtensions.GetDescription(Answer.Yes));
    }

    [Fact]
    public void GetMemberName_reads_plain_and_boxed_members_and_refuses_other_expressions()
    {
        Expression<Func<Person, string>> plain = p => p.Name;
        // Boxing Age to object wraps the member access in a conversion, which GetMemberName has to
        // look through.
        Expression<Func<Person, object>> boxed = p => p.Age;
        // An arithmetic expression is no member access, so it must be refused.
        Expression<Func<Person, object>> other = p => p.Age + 1;

        Assert.Equal("Name", plain.GetMemberName());
        Assert.Equal("Age", boxed.GetMemberName());
        Assert.Throws<NotSupportedException>(() => other.GetMemberName());
    }

    [Fact]
    public void GetPropertyExpressions_gives_one_boxed_expression_per_public_property()
    {
        var person = new Person("Ada", 36);

        var expressions = TypeHelpers.GetPropertyExpressions<Person>();

        // Expressions come in declaration order: Name first, then Age.
        Assert.Equal(new[] { "Name", "Age" }, expressions.Select(x => x.GetMemberName()));
        Assert.Equal(new object[] { "Ada", 36 }, expressions.Select(x => x.Compile()(person)));
        Assert.Equal(36, typeof(Person).GetProperty("Age")!.GetPropertyExpression<Person>().Compile()(person));
    }

    [Fact]
    public void ConvertObject_copies_through_JSON()
    {
        Assert.Equal(5, 5.ConvertObject<int?>());
        // Age has no place in Copy and is dropped, and records compare by value.
        Assert.Equal(new Copy("Ada"), new Person("Ada", 36).ConvertObject<Copy>());
    }
}
