using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace Galbelix.Blazor.Components.GalbelixComponents.Base
{
    /// <summary>
    /// Soporta componentes que se pueden asociar a un EditContext con soporte para observar eventos de cambios.
    /// Basado en el componente InputBase de Microsoft: https://learn.microsoft.com/en-us/dotnet/api/microsoft.aspnetcore.components.forms.inputbase-1
    /// </summary>
    public abstract class STObservableFormInputBase<TValue> : STFormInputBase<TValue>, IDisposable
    {
        /// <summary>
        /// Filled by an enclosing EditForm. When DisableValidation is set, SetParametersAsync
        /// overwrites it with a private context.
        /// </summary>
        [CascadingParameter]
        private EditContext? cascadedEditContext { get; set; }
        /// <summary>
        /// Created once in the constructor so Dispose can unsubscribe the exact delegate instance
        /// that was subscribed.
        /// </summary>
        private readonly EventHandler<ValidationStateChangedEventArgs> validationStateChangedHandler;
        /// <summary>
        /// Created on the first parse failure only, then cleared at the start of every later string
        /// assignment.
        /// </summary>
        private ValidationMessageStore? parsingValidationMessages;
        private string? inputCssClass;
        /// <summary>
        /// Dereferences editContext, so it must not be read before SetParametersAsync has assigned
        /// a context.
        /// </summary>
        private string fieldClass => editContext!.FieldCssClass(fieldIdentifier);

        [Parameter]
        public bool DisableValidationMessage { get; set; }

        [Parameter]
        public bool DisableValidation { get; set; }

        [Parameter]
        public override string? InputCssClass
        {
            get
            { 
                return inputCssClass + " " + fieldClass;
            }
            set
            {
                inputCssClass = value;
            }
        }
        
        /// <summary>
        /// Permite verificar si se debe actualizar el valor de la variable subyascente.
        /// </summary>
        /// <param name="newValue">Nuevo valor.</param>
        /// <param name="currentValue">Valor actual.</param>
        /// <returns></returns>
        protected virtual bool ShouldUpdateCurrentValue(TValue newValue, TValue currentValue)
        {
            // Uses default equality for TValue. Returning false suppresses ValueChanged and the
            // field-changed notification.
            return !EqualityComparer<TValue>.Default.Equals(newValue, currentValue);
        }

        /// <inheritdoc />
        protected override TValue currentValue
        {
            get => Value!;
            set
            {
                // Assigning an equal value does nothing: no ValueChanged and no validation.
                if (ShouldUpdateCurrentValue(value, this.Value))
                {
                    Value = value;
                    // The returned task is discarded, so exceptions from the parent callback are
                    // not observed here.
                    _ = ValueChanged.InvokeAsync(Value);
                    // With DisableValidation the private throwaway context gets no field
                    // notifications.
                    if (!DisableValidation)
                    {
                        editContext?.NotifyFieldChanged(fieldIdentifier);
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override string? currentValueAsString
        {
            get => FormatValueAsString(currentValue);
            set
            {
                // Clears earlier parse errors first, so a string that now parses drops the old
                // message.
                parsingValidationMessages?.Clear();

                bool parsingFailed;

                // For Nullable<T>, null or empty text becomes null without calling
                // TryParseValueFromString.
                if (nullableUnderlyingType != null && string.IsNullOrEmpty(value))
                {
                    // Assume if it's a nullable type, null/empty inputs should correspond to default(T)
                    // Regardless of whether the null/empty input corresponds to default(T) is a determination
                    // for the TryParseValueFromString implementation. We are not tring to contradict it.
                    parsingFailed = false;
                    currentValue = default!;
                }
                else if (TryParseValueFromString(value, out var parsedValue, out var validationErrorMessage))
                {
                    parsingFailed = false;
                    currentValue = parsedValue!;
                }
                else
                {
                    parsingFailed = true;

                    // The store is bound to editContext, which must already be assigned at this
                    // point.
                    parsingValidationMessages ??= new ValidationMessageStore(editContext);
                    parsingValidationMessages.Add(fieldIdentifier, validationErrorMessage);

                    // Since we're not writing to CurrentValue, we'll need to notify about modification from here
                    editContext.NotifyFieldChanged(fieldIdentifier);
                }

                // We can skip the validation notification if we were previously valid and still are
                if (parsingFailed || previousParsingAttemptFailed)
                {
                    // Runs when this attempt or the previous one failed, so messages show and
                    // clear. Valid after valid skips the notification.
                    editContext.NotifyValidationStateChanged();
                    previousParsingAttemptFailed = parsingFailed;
                }
            }
        }

        /// <summary>
        /// Assigned in SetParametersAsync and kept for the component's lifetime. Changing it later
        /// throws.
        /// </summary>
        protected EditContext editContext 
        {
            [return: System.Diagnostics.CodeAnalysis.NotNull]
            get; 
            set;
        } = default!;

        protected STObservableFormInputBase()
        {
            // Binds the handler to this instance once, so subscribe and unsubscribe use the same
            // reference.
            validationStateChangedHandler = OnValidateStateChanged;
        }

        /// <summary>
        /// Returns true when result is a new dictionary the caller owns and false when source
        /// itself is returned. Null gives a new empty dictionary.
        /// </summary>
        private bool ConvertToDictionary(IReadOnlyDictionary<string, object?>? source, out Dictionary<string, object?> result)
        {
          var isNewDictionary = true;
          if (source == null)
          {
            result = new Dictionary<string, object?>();
          }
          else
          {
            if (source is Dictionary<string, object?> dictionary)
            {
              result = dictionary;
              isNewDictionary = false;
            }
            else
            {
              result = new Dictionary<string, object?>();
              foreach (var keyValuePair in source)
                result.Add(keyValuePair.Key, keyValuePair.Value);
            }
          }
          return isNewDictionary;
        }

        /// <summary>
        /// Re-renders so that messages and field CSS classes follow validation changes.
        /// </summary>
        private void OnValidateStateChanged(object? sender, ValidationStateChangedEventArgs eventArgs) => this.StateHasChanged();

        /// <summary>
        /// Unsubscribes from the shared context before disposing, so the context stops referencing
        /// this component.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (editContext != null)
            {
                editContext.OnValidationStateChanged -= validationStateChangedHandler;
            }
            Dispose(disposing: true);
        }

        [System.Diagnostics.CodeAnalysis.MemberNotNull(nameof(editContext), nameof(cascadedEditContext))]
        public override Task SetParametersAsync(ParameterView parameters)
        {
            // Parameters are applied first so that DisableValidation reflects this render's
            // values.
            parameters.SetParameterProperties(this);

            // If we are not providing a Editcontext implicitly
            if (DisableValidation)
            {
                // A private context over a throwaway model lets the input work outside an
                // EditForm. It is made once and kept, so field state and the parse message store
                // stay bound to it. Setting cascadedEditContext too keeps the identity check on
                // later renders passing.
                DisableValidationMessage = true;
                ignoreValueExpression = true;
                editContext ??= new EditContext(new object());
                cascadedEditContext = editContext;
            }

            // True only on the first call. Later calls must see the same cascaded context.
            if (editContext == null)
            {
                if (cascadedEditContext == null)
                {
                    throw new InvalidOperationException($"{GetType()} requires a cascading parameter " +
                        $"of type {nameof(EditContext)}. For example, you can use {GetType().FullName} inside " +
                        $"an {nameof(EditForm)}.");
                }

                editContext = cascadedEditContext;

                // Set up this here to avoid call nullableUnderlyingType.IsEnum when Value is null. See https://github.com/dotnet/aspnetcore/blob/472cb71bace38e928ad9fc1bc0adf3ad1088743b/src/Components/Web/src/Web/InputSelect.cs#L25-L48.
                // Type comparison is cheap while enum comparison will cause allocation: https://learn.microsoft.com/en-us/dotnet/api/system.type.isenum#notes-to-inheritors.
                nullableUnderlyingType = Nullable.GetUnderlyingType(typeof(TValue));

                // Subscribes once per component, paired with the unsubscribe in Dispose.
                editContext.OnValidationStateChanged += validationStateChangedHandler;
            }
            else if (cascadedEditContext != editContext)
            {
                // A different cascaded context after the first render is rejected instead of
                // silently rebinding.
                throw new InvalidOperationException($"{GetType()} does not support changing the {nameof(EditContext)} dynamically.");
            }
            // Parameters are already assigned above, so the base receives an empty set rather than
            // reassigning them.
            return base.SetParametersAsync(ParameterView.Empty);
        }
    }
}
