/*
 * Kinds of input field. None is the first member, so default(InputFieldType) is None; no member
 * here carries an HTMLAttribute tag, unlike ButtonType.
 */
using System;

namespace Galbelix.Blazor.Enums
{
    public enum InputFieldType
    {
        None,
        Button,
        CheckBox,
        Color,
        Date,
        DateTime,
        DateTimeLocal,
        Email,
        File,
        Hidden,
        Image,
        Month,
        Number,
        Password,
        Radio,
        Range,
        Reset,
        Search,
        Submit,
        Tel,
        Text,
        Time,
        Url,
        Week,
    }
}
