/*
 * Renders the extended editor control on Android as a native multi-line text field capped at five
 * lines, with an optional rounded black border and a placeholder hint. When an element is first
 * attached, the native control's own background is saved so that turning the rounded corner off
 * later can restore it. After that, property changes update the hint text, hint colour and border
 * one at a time.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using TigrinyaDictionary.Controls;
using TigrinyaDictionary.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ExtendedEditorControl), typeof(CustomEditorRenderer))]
namespace TigrinyaDictionary.Droid.Renderers {
    public class CustomEditorRenderer : EditorRenderer {
        private Drawable originalBackground;
        /// <summary>
        /// Makes sure the background is captured only once, before any border replaces it, so a
        /// later element change never saves the border as the original.
        /// </summary>
        private bool initial = true;

        public CustomEditorRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);
            
            if (Control != null) {
                if (initial) {
                    originalBackground = Control.Background;
                    initial = false;
                }
                Control.SetMaxLines(5);

            }

            if (e.NewElement != null)
            {
                // The cast holds because the assembly attribute registers this renderer for the
                // extended editor type.
                ExtendedEditorControl view = (ExtendedEditorControl)Element;

                if (view.HasRoundedCorner)
                {
                    ApplyBorder();
                }
                // With an empty placeholder the native hint is left as it is when the element is
                // attached.
                if (!string.IsNullOrEmpty(view.Placeholder))
                {
                    Control.Hint = view.Placeholder;
                    Control.SetHintTextColor(view.PlaceholderColor.ToAndroid());
                }
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) {
            base.OnElementPropertyChanged(sender, e);
            ExtendedEditorControl view = (ExtendedEditorControl)Element;

            if (ExtendedEditorControl.PlaceholderProperty.PropertyName == e.PropertyName)
            {
                Control.Hint = view.Placeholder;
            }

            if (ExtendedEditorControl.PlaceholderColorProperty.PropertyName == e.PropertyName)
            {
                Control.SetHintTextColor(view.PlaceholderColor.ToAndroid());
            }

            if (ExtendedEditorControl.HasRoundedCornerProperty.PropertyName == e.PropertyName)
            {
                if (view.HasRoundedCorner)
                {
                    ApplyBorder();
                }
                else
                {
                    Control.Background = originalBackground;
                }
            }
        }

        private void ApplyBorder()
        {
            var border = new GradientDrawable();
            // GradientDrawable takes raw pixels, so the radius of 10 and the stroke width of 2 do
            // not scale with screen density.
            border.SetCornerRadius(10);
            border.SetStroke(2, Xamarin.Forms.Color.Black.ToAndroid());
          
            Control.Background = border;
        }

    }
}
