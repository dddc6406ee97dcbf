/*
 * Base for text-like form inputs. It adds floating-label, placeholder, icon or image,
 * spinner-button and keyboard/focus callback parameters on top of STObservableFormInputBase. Each
 * get...CssClass property joins the caller's class with a class from STComponentsConfiguration,
 * choosing the left or right variant by IconPosition. getCssClass puts the icon and floating-label
 * classes in front of the base class string. OnParametersSet checks every parameter update before
 * the base sees it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Galbelix.Blazor.Enums;
namespace Galbelix.Blazor.Components.GalbelixComponents.Base
{
    public abstract class STAlphanumericFormInputBase<TValue> : STObservableFormInputBase<TValue>
    {
        #region Properties
        [Parameter]
        public bool DisableFloatingLabel { get; set; }
        [Parameter]
        public string? Placeholder { get; set; }
        [Parameter]
        public IconPosition IconPosition { get; set; } = IconPosition.Left;
        [Parameter]
        public string? IconCssClass { get; set; }
        [Parameter]
        public string? ImgCssClass { get; set; }
        [Parameter]
        public bool ShowSpinnerButton { get; set; }
        [Parameter]
        public string? ImgSrc { get; set; }
        [Parameter]
        public bool IsImgClickable { get; set; }
        [Parameter]
        public bool DisableImgBtn { get; set; }
        [Parameter]
        public string? ImgBtnCssClass { get; set; }
        [Parameter]
        public string? IncButtonCssClass { get; set; }
        [Parameter]
        public string? DecButtonCssClass { get; set; }
        [Parameter]
        public EventCallback<KeyboardEventArgs> OnKeyDown { get; set; }
        [Parameter]
        public EventCallback<KeyboardEventArgs> OnKeyUp { get; set; }
        [Parameter]
        public EventCallback<FocusEventArgs> OnFocusOut { get; set; }
        [Parameter]
        public EventCallback<FocusEventArgs> OnFocusIn { get; set; }
        [Parameter]
        public EventCallback<FocusEventArgs> OnFocus { get; set; }
        [Parameter]
        public EventCallback OnIconClick { get; set; }
        /// <summary>
        /// The caller's classes come first, then the configured right or left icon class. Any
        /// IconPosition other than Right, including the Left default, picks the left class. With a
        /// null configuration the conditional yields null, leaving only the caller's classes and
        /// spaces.
        /// </summary>
        protected virtual string getIconCssClass => IconCssClass + "  " + (IconPosition == IconPosition.Right ? STComponentsConfiguration?.FormIconRightCssClass : STComponentsConfiguration?.FormIconLeftCssClass);
        protected virtual string getImgCssClass => ImgCssClass + " " + (IconPosition == IconPosition.Right ? STComponentsConfiguration?.FormImgRightCssClass : STComponentsConfiguration?.FormImgLeftCssClass);
        protected virtual string getImgBtnCssClass => ImgBtnCssClass + " " + STComponentsConfiguration?.FormImgBtnCssClass + " " + (IconPosition == IconPosition.Right ? STComponentsConfiguration?.FormImgRightCssClass : STComponentsConfiguration?.FormImgLeftCssClass);
        protected virtual string getIncButtonCssClass => IncButtonCssClass + " " + STComponentsConfiguration?.FormIncButtonCssClass;
        protected virtual string getDecButtonCssClass => DecButtonCssClass + " " + STComponentsConfiguration?.FormDecButtonCssClass;
        protected virtual string? getFloatingLabelCssClass => STComponentsConfiguration?.FormFloatingCssClass;
        /// <summary>
        /// The floating-icon class is added when IconCssClass, ImgSrc or ImgCssClass is non-null.
        /// The floating-label class is added unless DisableFloatingLabel is set. For example, with
        /// IconCssClass set and DisableFloatingLabel false, the result is FormFloatingIconCssClass,
        /// FormFloatingCssClass, then base.getCssClass.
        /// </summary>
        protected override string getCssClass => $"{((IconCssClass != null || ImgSrc != null || ImgCssClass != null) ? STComponentsConfiguration?.FormFloatingIconCssClass : null)} {(DisableFloatingLabel ? null : getFloatingLabelCssClass)} {base.getCssClass}";
        #endregion
        #region Methods


        protected override void OnParametersSet()
        {
            // A placeholder and the floating label cannot be used together. With
            // DisableFloatingLabel false and Placeholder "Name" this throws. A null Placeholder,
            // or DisableFloatingLabel true, passes on to the base.
            if (!DisableFloatingLabel && Placeholder != null) throw new InvalidOperationException($"If floating label is enabled (default), you can't provide a placeholder! Try to remove the placeholder or disable the floating label");
            base.OnParametersSet();
        }
        #endregion
    }
}
