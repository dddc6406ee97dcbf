using System;
using System.Linq.Expressions;

namespace Galbelix.Blazor.Extensions;

public static class ExpressionExtensions
{
    /// <summary>
    /// Recupera o nome da propriedade. 
    /// Lança exceção caso fora utilizada algum tipo de expressão não suportada pelo método
    /// </summary>
    public static string GetMemberName<T>(this Expression<T> expression)
    {
        if (expression.Body is MemberExpression memberExpression)
            return memberExpression.Member.Name;

        // Value-type members are wrapped in a Convert node when the lambda returns object, e.g. x
        // => (object)x.Age. This unwraps it to reach the member.
        if (expression.Body is UnaryExpression unaryExpression && unaryExpression.Operand is MemberExpression operandExpression)
            return operandExpression.Member.Name;

        throw new NotSupportedException($"Expression of type '{expression.GetType()}' is not supported");
    }
}
