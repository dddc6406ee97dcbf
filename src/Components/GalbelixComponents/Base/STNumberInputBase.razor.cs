/*
 * Backs a numeric form input whose value type is int, float, double or decimal, or their nullable
 * forms. Typed text lives in InputCache, whose setter cleans it for the type and re-renders.
 * InputValueIncrement and InputDecrement step that text, and focus-out commits it; all three copy
 * it into currentValueAsString. TryParseValueFromString turns text into a number by clamping to
 * Min and Max and snapping to a multiple of Step. When the inner value changes,
 * OnInnerValueChanged copies currentValueAsString back into InputCache, so the shown text follows
 * the bound value.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Galbelix.Blazor.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Galbelix.Blazor.Components.GalbelixComponents.Base
{
    /// <summary>
    /// Every operation branches on typeof(TNumber), so an instance only ever runs the branch that
    /// matches its own type.
    /// </summary>
    public abstract class STNumberInputBase<TNumber> : STAlphanumericFormInputBase<TNumber>
    {
        /// <summary>
        /// Text currently shown in the field, already cleaned by OnInputCache; null when the field
        /// is empty.
        /// </summary>
        private string inputCache;

        /// <summary>
        /// The handler is hooked before the type check. The check unwraps Nullable&lt;T&gt;, so
        /// int? passes as int, and any other type makes construction throw.
        /// </summary>
        public STNumberInputBase()
        {
            InnerValueChanged += OnInnerValueChanged;
            var type = Nullable.GetUnderlyingType(typeof(TNumber)) ?? typeof(TNumber);

            // float passes this check, but stepping and text cleaning only handle int, double and
            // decimal. long and short have no parsing either, so they are refused.
            if (type == typeof(int) || type == typeof(float) || type == typeof(double) || type == typeof(decimal))
            {
                return;
            }

            throw new InvalidOperationException($"The type '{type}' is not a supported numeric type.");
        }

        /// <summary>
        /// Upper bound for stepping and parsing. For a non-nullable TNumber it can never be null,
        /// so when left unset it counts as 0.
        /// </summary>
        [Parameter]
        public TNumber Max { get; set; }

        /// <summary>
        /// Lower bound for stepping and parsing, and the setting that decides whether a typed minus
        /// sign is kept. For a non-nullable TNumber it counts as 0 when unset.
        /// </summary>
        [Parameter]
        public TNumber Min { get; set; }

        /// <summary>
        /// Amount the buttons add or subtract, and the grid parsed values snap to. A Step of 0 or
        /// less turns snapping off in parsing.
        /// </summary>
        [Parameter]
        public TNumber Step { get; set; }

        /// <summary>
        /// Joins up to three class groups with spaces. The floating-icon class is used when an icon
        /// class, image source or image class is set. The floating-label class is used unless
        /// DisableFloatingLabel is set. The base classes come last. An omitted group leaves an
        /// empty slot, so extra spaces can appear.
        /// </summary>
        protected override string getCssClass => $"{((IconCssClass != null || ImgSrc != null || ImgCssClass != null) ? STComponentsConfiguration?.FormFloatingIconCssClass : null)} {(DisableFloatingLabel ? null : getFloatingLabelCssClass)} {base.getCssClass}";


        /// <summary>
        /// Every write runs the type's cleaning step before storing and then asks for a re-render,
        /// so a stored string can differ from the one assigned: "12.5" assigned for an int field is
        /// stored as "125".
        /// </summary>
        public string InputCache
        {
            get => inputCache;
            set
            {
                inputCache = OnInputCache(value);
                this.StateHasChanged();
            }
        }

        /// <summary>
        /// Adds Step to the shown text only when the result stays within Max. A sum above Max
        /// leaves the text as it was rather than clamping: text "8", Step 5 and Max 10 give 13, so
        /// "8" remains. Text is parsed with the current culture, which matches the separator the
        /// cleaning steps write.
        /// </summary>
        public void InputValueIncrement()
        {
            // Only a nullable TNumber can be null here. A non-nullable Step left unset is 0, so
            // stepping then adds nothing.
            if (Step == null)
            {
                Step = "1".ConvertObject<TNumber>();
            }

            // An empty field, or one holding only a minus sign, starts at Step rather than at Step
            // added to zero.
            if (InputCache == null || InputCache == "-")
            {
                // Max is not checked on this path, so a Step larger than Max is still shown.
                InputCache = Step.ToString();
            }
            else
            {
                // A float TNumber matches none of these branches, so its text is left as it is and
                // only copied below.
                if (typeof(TNumber) == typeof(int) || typeof(TNumber) == typeof(int?))
                {
                    // For a plain int this is true every time. With Max unset, any sum above 0 is
                    // refused and the text stays.
                    if (Max != null)
                    {
                        // The ?? applies to the whole sum, which is null only when Step cannot be
                        // read as int?; in that case the stepped value is 0.
                        int steppedValue = int.Parse(InputCache) + (Step as int?) ?? 0;

                        if (steppedValue <= (Max as int?))
                        {
                            steppedValue = int.Parse(InputCache) + (Step as int?) ?? 0;
                            InputCache = steppedValue.ToString();
                        }
                    }
                    else
                    {
                        int steppedValue = int.Parse(InputCache) + (Step as int?) ?? 0;

                        {
                            InputCache = steppedValue.ToString();
                        }
                    }
                }
                else if (typeof(TNumber) == typeof(double) || typeof(TNumber) == typeof(double?))
                {
                    if (Max != null)
                    {
                        double steppedValue = double.Parse(InputCache) + (Step as double?) ?? 0;

                        if (steppedValue <= (Max as double?))
                        {
                            steppedValue = double.Parse(InputCache) + (Step as double?) ?? 0;
                            InputCache = steppedValue.ToString();
                        }
                    }
                    else
                    {
                        double steppedValue = double.Parse(InputCache) + (Step as double?) ?? 0;

                        {
                            InputCache = steppedValue.ToString();
                        }
                    }
                }
                else if (typeof(TNumber) == typeof(decimal) || typeof(TNumber) == typeof(decimal?))
                {
                    if (Max != null)
                    {
                        decimal steppedValue = decimal.Parse(InputCache) + (Step as decimal?) ?? 0;

                        if (steppedValue <= (Max as decimal?))
                        {
                            steppedValue = decimal.Parse(InputCache) + (Step as decimal?) ?? 0;
                            InputCache = steppedValue.ToString();
                        }
                    }
                    else
                    {
                        decimal steppedValue = decimal.Parse(InputCache) + (Step as decimal?) ?? 0;

                        {
                            InputCache = steppedValue.ToString();
                        }
                    }
                }
            }

            // Copies the stepped text into currentValueAsString, the same write focus-out makes;
            // InputCache on its own only holds the displayed text.
            this.currentValueAsString = InputCache;
        }


        /// <summary>
        /// Subtracts Step from the shown text. Unlike the increment, a result below Min snaps to
        /// Min: text "3" with Step 2 and Min 2 gives 1, so the text becomes "2". Without a Min, a
        /// result below 1 leaves the text as it was: "2" with Step 2 would give 0, so "2" stays.
        /// </summary>
        public void InputDecrement()
        {
            // Without a Min, decrementing stops at 1 and never goes below it. An empty field, or
            // one holding only a minus sign, is set to 1.
            int AuxMin = 1;

            if (Step == null)
            {
                Step = "1".ConvertObject<TNumber>();
            }

            if (InputCache == null || InputCache == "-")
            {
                InputCache = AuxMin.ToString();
            }
            else if (typeof(TNumber) == typeof(int) || typeof(TNumber) == typeof(int?))
            {
                // Min is null here only for int?. A plain int with Min unset takes this branch
                // with Min 0, so a decrement that would go below 0 sets the text to 0.
                if (Min != null)
                {
                    int steppedValue = int.Parse(InputCache) - (Step as int?) ?? 0;

                    if (steppedValue >= (Min as int?))
                    {
                        steppedValue = int.Parse(InputCache) - (Step as int?) ?? 0;
                        InputCache = steppedValue.ToString();
                    }
                    else
                    {
                        // Snapping to Min, instead of leaving the text, means repeated presses
                        // settle on Min.
                        InputCache = (Min as int?).ToString();
                    }
                }
                else
                {
                    int steppedValue = int.Parse(InputCache) - (Step as int?) ?? 0;

                    if (steppedValue >= AuxMin)
                    {
                        steppedValue = int.Parse(InputCache) - (Step as int?) ?? 0;
                        InputCache = steppedValue.ToString();
                    }
                }
            }
            else if (typeof(TNumber) == typeof(double) || typeof(TNumber) == typeof(double?))
            {
                if (Min != null)
                {
                    double steppedValue = double.Parse(InputCache) - (Step as double?) ?? 0;

                    if (steppedValue >= (Min as double?))
                    {
                        steppedValue = double.Parse(InputCache) - (Step as double?) ?? 0;
                        InputCache = steppedValue.ToString();
                    }
                    else
                    {
                        InputCache = (Min as double?).ToString();
                    }
                }
                else
                {
                    double steppedValue = double.Parse(InputCache) - (Step as double?) ?? 0;

                    if (steppedValue >= AuxMin)
                    {
                        steppedValue = double.Parse(InputCache) - (Step as double?) ?? 0;
                        InputCache = steppedValue.ToString();
                    }
                }
            }
            else if (typeof(TNumber) == typeof(decimal) || typeof(TNumber) == typeof(decimal?))
            {
                if (Min != null)
                {
                    decimal steppedValue = decimal.Parse(InputCache) - (Step as decimal?) ?? 0;

                    if (steppedValue >= (Min as decimal?))
                    {
                        steppedValue = decimal.Parse(InputCache) - (Step as decimal?) ?? 0;
                        InputCache = steppedValue.ToString();
                    }
                    else
                    {
                        InputCache = (Min as decimal?).ToString();
                    }
                }
                else
                {
                    decimal steppedValue = decimal.Parse(InputCache) - (Step as decimal?) ?? 0;

                    if (steppedValue >= AuxMin)
                    {
                        steppedValue = decimal.Parse(InputCache) - (Step as decimal?) ?? 0;
                        InputCache = steppedValue.ToString();
                    }
                }
            }

            this.currentValueAsString = InputCache;
        }


        /// <summary>
        /// Runs whenever the inner value changes and refreshes the displayed text from
        /// currentValueAsString. That text also passes through the cleaning in the InputCache
        /// setter.
        /// </summary>
        private void OnInnerValueChanged(object? sender, TNumber number)
        {
            this.InputCache = this.currentValueAsString;
        }

        /// <summary>
        /// Commits the typed text when the field loses focus, then raises OnFocusOut. The handler
        /// is detached only around the write, so any InnerValueChanged that the write raises cannot
        /// copy text back into InputCache and replace what the user typed.
        /// </summary>
        protected virtual async Task InvokeFocusOut(FocusEventArgs args)
        {
            this.InnerValueChanged -= OnInnerValueChanged;
            this.currentValueAsString = this.InputCache;
            this.InnerValueChanged += OnInnerValueChanged;
            await OnFocusOut.InvokeAsync();
        }

        /// <summary>
        /// Returns null for null or empty text, so an emptied field reads as having no value. Other
        /// text gets the cleaning for TNumber. A float TNumber matches no branch, so its text comes
        /// back as given.
        /// </summary>
        protected virtual string? OnInputCache(string? value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            if (typeof(TNumber) == typeof(int) || typeof(TNumber) == typeof(int?))
                ProcessInteger(ref value);

            if (typeof(TNumber) == typeof(double) || typeof(TNumber) == typeof(double?))
                ProcessDouble(ref value);

            if (typeof(TNumber) == typeof(decimal) || typeof(TNumber) == typeof(decimal?))
                ProcessDecimal(ref value);

            return value;
        }

        /// <summary>
        /// Keeps digits and one decimal separator. A leading minus sign is kept only when Min is
        /// unset or negative. With Min null and an en-US culture, "-1.234,5" becomes "1,234,5",
        /// then "1,2345", then "-1.2345". A grouping separator is thus read as the decimal point.
        /// </summary>
        protected virtual void ProcessDecimal(ref string valueAsString)
        {
            string minusSign = null;

            // For a non-nullable decimal, an unset Min is 0 and 0 < 0 is false, so the minus sign
            // is dropped unless Min is set below zero.
            if (valueAsString.StartsWith('-') && (Min == null || (Min as decimal?) < 0))
            {
                minusSign = "-";
            }

            // Both '.' and ',' are accepted as the separator. The result uses the current
            // culture's, which parsing reads.
            valueAsString = valueAsString.Replace(".", ",");

            // This also strips the minus sign, letters and spaces; the sign is put back at the
            // end.
            valueAsString = new(valueAsString.Where(c => c == ',' || char.IsDigit(c)).ToArray());

            int commaIndex = valueAsString.IndexOf(',');

            if (commaIndex > -1)
            {
                // Removes every comma and puts one back at the index of the first, so later
                // separators are dropped: "1,2,3" becomes "1,23".
                valueAsString = valueAsString.Replace(",", string.Empty).Insert(commaIndex, ",");
                if (commaIndex == 0)
                {
                    // A leading separator gets a zero before it, so ",5" becomes "0,5".
                    valueAsString = "0" + valueAsString;
                }
            }

            // The cap counts digits and the separator but not the minus sign, which is added
            // afterwards. Extra characters are cut off, not rounded.
            if (valueAsString.Length > 20)
            {
                valueAsString = valueAsString.Substring(0, 20);
            }

            // Separators become the current culture's, which is what decimal.Parse and
            // decimal.TryParse read in this class.
            valueAsString = valueAsString.Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            if (minusSign != null)
            {
                valueAsString = minusSign + valueAsString;
            }
        }

        /// <summary>
        /// Runs the same steps as ProcessDecimal with a 9-character cap: ",123456789" becomes
        /// "0,123456789" and is then cut to "0,1234567".
        /// </summary>
        protected virtual void ProcessDouble(ref string valueAsString)
        {
            string minusSign = null;

            if (valueAsString.StartsWith('-') && (Min == null || (Min as double?) < 0))
            {
                minusSign = "-";
            }

            valueAsString = valueAsString.Replace(".", ",");

            valueAsString = new(valueAsString.Where(c => c == ',' || char.IsDigit(c)).ToArray());

            int commaIndex = valueAsString.IndexOf(',');

            if (commaIndex > -1)
            {
                valueAsString = valueAsString.Replace(",", string.Empty).Insert(commaIndex, ",");
                if (commaIndex == 0)
                {
                    valueAsString = "0" + valueAsString;
                }
            }

            if (valueAsString.Length > 9)
            {
                valueAsString = valueAsString.Substring(0, 9);
            }

            valueAsString = valueAsString.Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            if (minusSign != null)
            {
                valueAsString = minusSign + valueAsString;
            }
        }

        /// <summary>
        /// Keeps only digits, so any separator vanishes and "12.5" becomes "125". The 9-digit cap
        /// keeps the value at 999999999 or less, below int.MaxValue, so the cleaned text always
        /// fits an int. The minus sign follows the same Min rule as the decimal cleaning.
        /// </summary>
        protected virtual void ProcessInteger(ref string valueAsString)
        {
            string minusSign = null;

            if (valueAsString.StartsWith('-') && (Min == null || (Min as int?) < 0))
            {
                minusSign = "-";
            }

            valueAsString = new(valueAsString.Where(c => char.IsDigit(c)).ToArray());

            if (valueAsString.Length > 9)
            {
                valueAsString = valueAsString.Substring(0, 9);
            }

            if (minusSign != null)
            {
                valueAsString = minusSign + valueAsString;
            }
        }

        /// <summary>
        /// A non-null Step forces the update, whatever the base comparison says. For a non-nullable
        /// TNumber, Step is never null, so this returns true every time.
        /// </summary>
        protected override bool ShouldUpdateCurrentValue(TNumber newValue, TNumber currentValue)
        {
            if (Step != null)
                return true;

            return base.ShouldUpdateCurrentValue(newValue, currentValue);
        }

        /// <summary>
        /// Parses with the current culture, clamps to Min and then Max, snaps to a multiple of
        /// Step, and moves the result back inside the bounds by at most one step each way.
        /// </summary>
        protected override bool TryParseValueFromString(string? value, [MaybeNullWhen(false)] out TNumber result, [NotNullWhen(false)] out string? validationErrorMessage)
        {
            // Blank text succeeds with default(TNumber), which is null for a nullable type and 0
            // otherwise.
            if (string.IsNullOrWhiteSpace(value))
            {
                validationErrorMessage = null;
                result = default(TNumber);
                return true;
            }

            if (typeof(TNumber) == typeof(int) || typeof(TNumber) == typeof(int?))
            {
                // Text that fails to parse here, including digits beyond int's range, falls
                // through the later type checks, which cannot match an int TNumber, and reaches
                // the error at the end.
                if (int.TryParse(value, out var number))
                {
                    if (Min != null && number < (Min as int?))
                    {
                        number = Min as int? ?? 0;
                    }

                    // Max is applied when Min is null or below it.
                    if (Max != null && (Min == null || (Max as int?) > (Min as int?)) && number > (Max as int?))
                    {
                        number = Max as int? ?? 0;
                    }

                    // Snapping rounds toward zero, because % keeps the sign of the dividend. 17
                    // with Step 5 leaves 2 and becomes 15, and -7 leaves -2 and becomes -5.
                    // Multiples are counted from 0, not from Min.
                    if (Step != null && (Step as int?) > 0)
                    {
                        int leftover = number % (Step as int?) ?? 0;
                        if (leftover != 0)
                        {
                            number = number - leftover;
                        }

                        // If Min is null, the lifted comparison is false, so no correction is made
                        // on that side. Max corrects only where it applies, as above.
                        if (number < (Min as int?))
                        {
                            // A snapped value below Min moves up one step: with Min 3 and Step 5,
                            // text "4" snaps to 0 and ends at 5.
                            number = number + (Step as int?) ?? 0;
                        }

                        if ((Min == null || (Max as int?) > (Min as int?)) && number > (Max as int?))
                        {
                            number = number - (Step as int?) ?? 0;
                        }
                    }


                    result = number.ConvertObject<TNumber>();

                    validationErrorMessage = null;
                    return true;
                }
            }

            if (typeof(TNumber) == typeof(double) || typeof(TNumber) == typeof(double?))
            {
                if (double.TryParse(value, out var number))
                {
                    if (Min != null && number < (Min as double?))
                    {
                        number = Min as double? ?? 0;
                    }

                    if (Max != null && (Min == null || (Max as double?) > (Min as double?)) && number > (Max as double?))
                    {
                        number = Max as double? ?? 0;
                    }

                    if (Step != null && (Step as double?) > 0)
                    {
                        // The leftover is taken in decimal, so a multiple of a fractional Step,
                        // such as 0.3 of 0.1, leaves 0 instead of almost a whole step.
                        decimal leftover = (decimal)number % (decimal?)(Step as double?) ?? 0;
                        if (leftover != 0)
                        {
                            // With Step 0.5, the value 10.25 leaves 0.25 and becomes 10.0.
                            number = (double)((decimal)number - leftover);
                        }

                        if (number < (Min as double?))
                        {
                            number = number + (Step as double?) ?? 0;
                        }

                        if ((Min == null || (Max as double?) > (Min as double?)) && number > (Max as double?))
                        {
                            number = number - (Step as double?) ?? 0;
                        }
                    }

                    result = number.ConvertObject<TNumber>();

                    validationErrorMessage = null;
                    return true;
                }
            }

            if (typeof(TNumber) == typeof(decimal) || typeof(TNumber) == typeof(decimal?))
            {
                if (decimal.TryParse(value, out var number))
                {
                    if (Min != null && number < (Min as decimal?))
                    {
                        number = Min as decimal? ?? 0;
                    }

                    if (Max != null && (Min == null || (Max as decimal?) > (Min as decimal?)) && number > (Max as decimal?))
                    {
                        number = Max as decimal? ?? 0;
                    }

                    if (Step != null && (Step as decimal?) > 0)
                    {
                        decimal leftover = number % (Step as decimal?) ?? 0;
                        if (leftover != 0)
                        {
                            number = number - leftover;
                        }

                        if (number < (Min as decimal?))
                        {
                            number = number + (Step as decimal?) ?? 0;
                        }

                        if ((Min == null || (Max as decimal?) > (Min as decimal?)) && number > (Max as decimal?))
                        {
                            number = number - (Step as decimal?) ?? 0;
                        }
                    }

                    result = number.ConvertObject<TNumber>();

                    validationErrorMessage = null;
                    return true;
                }
            }

            // The float branch clamps and snaps the same way as the others, but here the leftover
            // is taken in float rather than decimal.
            if ((typeof(TNumber) == typeof(float) || typeof(TNumber) == typeof(float?)) && float.TryParse(value, out var floatNumber))
            {
                if (Min != null && floatNumber < (Min as float?))
                {
                    floatNumber = Min as float? ?? 0;

                }

                if (Max != null && (Min == null || (Max as float?) > (Min as float?)) && floatNumber > (Max as float?))
                {
                    floatNumber = Max as float? ?? 0;
                }

                if (Step != null && (Step as float?) > 0)
                {
                    float leftover = floatNumber % (Step as float?) ?? 0;
                    if (leftover != 0)
                    {
                        floatNumber = floatNumber - leftover;
                    }

                    if (floatNumber < (Min as float?))
                    {
                        floatNumber = floatNumber + (Step as float?) ?? 0;
                    }

                    if ((Min == null || (Max as float?) > (Min as float?)) && floatNumber > (Max as float?))
                    {
                        floatNumber = floatNumber - (Step as float?) ?? 0;
                    }
                }

                result = floatNumber.ConvertObject<TNumber>();

                validationErrorMessage = null;
                return true;
            }



            // Text that fails to parse, such as a lone minus sign, reports an error and leaves the
            // last valid value bound.
            result = default(TNumber);
            validationErrorMessage = "Unable to parse input.";
            return false;
        }
    }
}
