/*
 * Registers an Android renderer for every Xamarin.Forms Editor that removes the native control's
 * background drawable.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Editor), typeof(TalraZo.Droid.BorderlessEditorRenderer))]

namespace TalraZo.Droid
{
    public class BorderlessEditorRenderer : Xamarin.Forms.Platform.Android.EditorRenderer
    {
        public BorderlessEditorRenderer(Android.Content.Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);

            // The background is cleared only when the renderer is first attached, that is, when
            // there is no previous element.
            if (e.OldElement == null)
            {
                Control.Background = null;
            }
        }
    }
}
