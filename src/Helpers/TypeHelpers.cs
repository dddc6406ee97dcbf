/*
 * Builds one property-reading lambda for each public property of a model type, handing every
 * property to GetPropertyExpression.
 */
using Galbelix.Blazor.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Galbelix.Blazor.Helpers;

public static class TypeHelpers
{
    /// <summary>
    /// Retorna uma lista de expressões com base nas propriedade de um tipo.
    /// </summary>
    /// <typeparam name="TModel"></typeparam>
    /// <returns></returns>
    public static System.Linq.Expressions.Expression<Func<TModel, object>>[] GetPropertyExpressions<TModel>()
    {
        List<System.Linq.Expressions.Expression<Func<TModel, object>>> lstExpressions = new();

        // For a model with Id and Name, the result holds x => (object)x.Id and x =>
        // (object)x.Name, in the order GetProperties returns them.
        PropertyInfo[]? propertyInfos = typeof(TModel).GetProperties();

        if (propertyInfos?.Any() == true)
        {
            foreach (PropertyInfo propertyInfo in propertyInfos)
            {
                if (propertyInfo != null)
                    lstExpressions.Add(propertyInfo.GetPropertyExpression<TModel>());
            }
        }

        // A type with no public properties yields an empty array, not null.
        return lstExpressions.ToArray();
    }
}
