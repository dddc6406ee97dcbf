using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.DependencyInjection;
using Galbelix.Blazor.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Galbelix.Blazor.Components.GalbelixComponents.Base
{
    /// <summary>
    /// Represents a base class for Galbelix form input components.
    /// </summary>
    /// <typeparam name="TValue">The type of the input value.</typeparam>
    public abstract class STFormInputBase<TValue> : STClickableComponentBase, IDisposable
    {
        /// <summary>
        /// Backing field for Value, so that every assignment, including parameter binding, goes
        /// through the setter and raises InnerValueChanged.
        /// </summary>
        private TValue value;
        /// <summary>
        /// Indicates whether the previous parsing attempt failed.
        /// </summary>
        protected bool previousParsingAttemptFailed;

        /// <summary>
        /// Gets or sets the underlying type of the nullable value.
        /// </summary>
        protected Type nullableUnderlyingType;

        /// <summary>
        /// Indicates whether the value expression should be ignored.
        /// </summary>
        protected bool ignoreValueExpression;

        /// <summary>
        /// Gets or sets the required symbol to be displayed next to the label.
        /// </summary>
        [Parameter]
        public string RequiredSymbol { get; set; } = "*";

        /// <summary>
        /// Gets or sets the display name of the input field.
        /// </summary>
        [Parameter]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the help text associated with the input field.
        /// </summary>
        [Parameter]
        public string HelpText { get; set; }

        /// <summary>
        /// Gets or sets the CSS class to be applied to the help text element.
        /// </summary>
        [Parameter]
        public string HelpTextCssClass { get; set; }

        /// <summary>
        /// Gets or sets the CSS style to be applied to the help text element.
        /// </summary>
        [Parameter]
        public string HelpTextCssStyle { get; set; }

        /// <summary>
        /// Gets or sets the CSS class to be applied to the input element.
        /// </summary>
        [Parameter]
        public virtual string InputCssClass { get; set; }

        /// <summary>
        /// Gets or sets the CSS class for the textbox input.
        /// </summary>
        [Parameter]
        public string TextboxInputCssClass { get; set; }

        /// <summary>
        /// Gets or sets the CSS style to be applied to the input element.
        /// </summary>
        [Parameter]
        public string InputCssStyle { get; set; }

        /// <summary>
        /// Gets or sets the label for the input field.
        /// </summary>
        [Parameter]
        public string? Label { get; set; }

        /// <summary>
        /// Gets or sets the CSS class for the label element.
        /// </summary>
        [Parameter]
        public string LabelCssClass { get; set; }

        /// <summary>
        /// Gets or sets the CSS style for the label element.
        /// </summary>
        [Parameter]
        public string LabelCssStyle { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the input field is required.
        /// </summary>
        [Parameter]
        public bool IsRequired { get; set; }

        /// <summary>
        /// Gets or sets the callback trigger of the component.
        /// </summary>
        [Parameter]
        public CallbackTrigger CallbackTrigger { get; set; }

        /// <summary>
        /// Gets or sets the value to be displayed in the input element.
        /// </summary>
        [Parameter]
        public TValue Value 
        {
            get { return value; }
            set
            {
                this.value = value;
                // Fires on every assignment, even when the value is unchanged, so subscribers must
                // tolerate repeated notifications.
                InnerValueChanged?.Invoke(this,value);
            }
        }

        /// <summary>
        /// Gets or sets the event callback that is triggered when the value of the input field changes.
        /// </summary>
        [Parameter]
        public EventCallback<TValue> ValueChanged { get; set; }

        /// <summary>
        /// Gets or sets the value expression for the input field.
        /// </summary>
        [Parameter]
        public Expression<Func<TValue>>? ValueExpression { get; set; }

        /// <summary>
        /// Gets or sets the current value of the input field.
        /// </summary>
        protected virtual TValue currentValue
        {
            get { return Value; }
            set
            {
                // The equality check keeps ValueChanged from firing for a value equal to the
                // current one, which avoids a needless parent re-render.
                if (!EqualityComparer<TValue>.Default.Equals(value, Value))
                {
                    Value = value;
                    // The returned task is not awaited, so the parent callback runs without this
                    // setter waiting on it and its exceptions are not observed here.
                    ValueChanged.InvokeAsync(Value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the string representation of the current value.
        /// </summary>
        protected virtual string currentValueAsString
        {
            get => FormatValueAsString(currentValue);
            set
            {
                var parsingFailed = false;

                // Only Nullable<T> value types get this shortcut; for reference types an empty
                // string still goes to TryParseValueFromString.
                if (nullableUnderlyingType != null && string.IsNullOrEmpty(value))
                {
                    // Assume if it's a nullable type, null/empty inputs should correspond to default(T)
                    // Then all subclasses get nullable support almost automatically (they just have to
                    // not reject Nullable<T> based on the type itself).
                    parsingFailed = false;
                    // For a nullable type default is null, so clearing the text clears the bound
                    // value.
                    currentValue = default!;
                }
                else if (TryParseValueFromString(value, out var parsedValue, out var validationErrorMessage))
                {
                    parsingFailed = false;
                    currentValue = parsedValue!;
                }
                else
                {
                    // On failure currentValue is left untouched, so the last valid value stays
                    // bound while the text is invalid.
                    parsingFailed = true;
                }

                // The flag is written only when it would change or stay true: a failure sets it,
                // and the first success after a failure clears it.
                if (parsingFailed || previousParsingAttemptFailed)
                {
                    previousParsingAttemptFailed = parsingFailed;
                }
            }
        }

        /// <summary>
        /// Gets the CSS class for the help text element.
        /// </summary>
        protected virtual string getHelpTextCssClass => HelpTextCssClass;

        /// <summary>
        /// Gets the CSS style for the help text element.
        /// </summary>
        protected virtual string getHelpTextCssStyle => HelpTextCssStyle;

        /// <summary>
        /// Gets the CSS class for the input element.
        /// </summary>
        protected virtual string getInputCssClass => InputCssClass;

        /// <summary>
        /// Gets the CSS style for the input element.
        /// </summary>
        protected virtual string getInputCssStyle => InputCssStyle;

        /// <summary>
        /// Gets the CSS class for the label element.
        /// </summary>
        protected virtual string getLabelCssClass => LabelCssClass;

        /// <summary>
        /// Gets the CSS style for the label element.
        /// </summary>
        protected virtual string getLabelCssStyle => LabelCssStyle;

        /// <summary>
        /// Gets or sets the field identifier for the input field.
        /// </summary>
        protected internal FieldIdentifier fieldIdentifier { get; set; }

        /// <summary>
        /// Event that is triggered when the inner value of the component changes.
        /// </summary>
        protected event EventHandler<TValue> InnerValueChanged;

        /// <summary>
        /// Disposes the component.
        /// </summary>
        /// <param name="disposing">A value indicating whether the component is being disposed.</param>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Formats the specified value as a string.
        /// </summary>
        /// <param name="value">The value to format.</param>
        /// <returns>The formatted string.</returns>
        protected virtual string FormatValueAsString(TValue value)
        {
           // A null value formats as null rather than an empty string.
           return  value?.ToString();
        }

        /// <summary>
        /// Tries to parse a value from the specified string.
        /// </summary>
        /// <param name="value">The string value to parse.</param>
        /// <param name="result">The parsed value.</param>
        /// <param name="validationErrorMessage">An error message if parsing fails.</param>
        /// <returns>True if parsing is successful, false otherwise.</returns>
        protected abstract bool TryParseValueFromString(string value, [MaybeNullWhen(false)] out TValue result, [NotNullWhen(false)] out string validationErrorMessage);

        void IDisposable.Dispose()
        {
            // Only the explicit interface implementation calls Dispose(true); subclasses put
            // cleanup in the virtual overload.
            Dispose(disposing: true);
        }

        /// <summary>
        /// Sets the parameters for the component asynchronously.
        /// </summary>
        /// <param name="parameters">The parameters to set.</param>
        /// <returns>A task representing the asynchronous operation.</returns>
        public override Task SetParametersAsync(ParameterView parameters)
        {
            // Parameters are copied onto the properties here and the base is later handed an empty
            // view, so they are applied exactly once.
            parameters.SetParameterProperties(this);

            // Label is a parameter, so a parent that supplies it resets it on each pass; one that
            // does not leaves last pass's symbol in place, so the symbol is appended only when
            // Label does not already end with it.
            if (IsRequired && Label?.EndsWith(RequiredSymbol ?? string.Empty) != true)
                Label += RequiredSymbol;

            if (ignoreValueExpression)
            {
                // Components that set ignoreValueExpression skip the ValueExpression requirement
                // and get an empty FieldIdentifier instead.
                fieldIdentifier = default;
            }
            else
            {
                // Without this check FieldIdentifier.Create would fail on a null expression;
                // @bind-Value supplies ValueExpression automatically.
                if (ValueExpression == null)
                {
                    throw new InvalidOperationException($"{GetType()} requires a value for the 'ValueExpression' " +
                        $"parameter. Normally this is provided automatically when using 'bind-Value'.");
                }

                fieldIdentifier = FieldIdentifier.Create(ValueExpression);
            }

            // Recomputed on every parameter set; it is non-null only when TValue is Nullable<T>,
            // for example int for int?.
            nullableUnderlyingType = Nullable.GetUnderlyingType(typeof(TValue));
            // ParameterView.Empty keeps the base from assigning the parameters a second time while
            // still running its lifecycle.
            return base.SetParametersAsync(ParameterView.Empty);
        }
    }
}
