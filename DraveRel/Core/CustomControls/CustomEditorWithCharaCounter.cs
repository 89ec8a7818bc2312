/*
 * Wraps an Editor whose MaxCharLeft is copied into Editor.MaxLength. IsShowCharCounter is only
 * stored here, for the renderer to read.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// An editor limited to MaxCharLeft characters; the renderer shows the characters left when
    /// IsShowCharCounter is set.
    /// </summary>
    public class CustomEditorWithCharaCounter : Editor
    {
        public static readonly BindableProperty IsShowCharCounterProperty =
            BindableProperty.Create(nameof(IsShowCharCounter), typeof(bool), typeof(CustomEditorWithCharaCounter), true);

        /// <summary>
        /// The default is int.MaxValue, so the editor has no practical length limit until
        /// MaxCharLeft is set.
        /// </summary>
        public static readonly BindableProperty MaxCharLeftProperty =
            BindableProperty.Create(nameof(MaxCharLeft), typeof(int), typeof(CustomEditorWithCharaCounter), int.MaxValue,
                propertyChanged: (b, o, n) => ((CustomEditorWithCharaCounter)b).MaxLength = (int)n);

        public bool IsShowCharCounter { get => (bool)GetValue(IsShowCharCounterProperty); set => SetValue(IsShowCharCounterProperty, value); }

        public int MaxCharLeft { get => (int)GetValue(MaxCharLeftProperty); set => SetValue(MaxCharLeftProperty, value); }
    }
}
