/*
 * Builds a lambda expression that reads one property of a model and returns its value typed as
 * object, for APIs that take column or field selectors.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Galbelix.Blazor.Extensions;

public static class PropertyInfoExtensions
{
    /// <summary>
    /// Retorna um expressão com base em uma propriedade (PropertyInfo). 
    /// </summary>
    /// <typeparam name="TModel"></typeparam>
    /// <param name="propertyInfo"></param>
    /// <returns></returns>
    public static Expression<Func<TModel, object>> GetPropertyExpression<TModel>(this PropertyInfo propertyInfo)
    {
        // The same parameter instance must appear both in the property access and in the lambda's
        // parameter list, or the lambda would reference an unbound parameter.
        var parameterExpression = Expression.Parameter(typeof(TModel));
        // Convert to object boxes value-type properties so that an int or DateTime property still
        // fits Func<TModel, object>.
        return Expression
                         .Lambda<Func<TModel, object>>(
                             Expression.Convert(Expression.Property(parameterExpression, propertyInfo),
                                                typeof(object))
                                      ,
                             parameterExpression);
    }
}
