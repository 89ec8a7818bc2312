/*
 * Wraps a multi-line Editor in the shared validatable layout and keeps its text in two-way sync
 * with Text. Each edit updates Text and is then raised again through TextChanged with this control
 * as the sender. Text set from outside is pushed into the editor.
 */
using System;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// A labelled multi-line editor with its validation message; TextChanged passes on the
    /// editor's own event.
    /// </summary>
    public class ValidatableEditor : ValidatableControlBase
    {
        public static readonly BindableProperty EntryLabelTextProperty =
            BindableProperty.Create(nameof(EntryLabelText), typeof(string), typeof(ValidatableEditor), default(string),
                propertyChanged: (b, o, n) => ((ValidatableEditor)b).SetHeading((string)n));

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(ValidatableEditor), default(string), BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((ValidatableEditor)b).editor.Text = (string)n);

        public static readonly BindableProperty MaxLengthProperty =
            BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(ValidatableEditor), int.MaxValue,
                propertyChanged: (b, o, n) => ((ValidatableEditor)b).editor.MaxLength = (int)n);

        private readonly Editor editor;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        /// <summary>
        /// FillAndExpand lets the editor take up the remaining height of the column.
        /// </summary>
        public ValidatableEditor() : this(new Editor { VerticalOptions = LayoutOptions.FillAndExpand })
        {
        }

        private ValidatableEditor(Editor editor) : base(editor)
        {
            this.editor = editor;
            editor.TextChanged += (sender, e) =>
            {
                // Writing Text calls back into editor.Text with the same string, which raises no
                // further TextChanged, so the loop stops after one step.
                Text = e.NewTextValue;
                // The editor's own arguments are passed on, so handlers see its old and new text
                // but this control as the sender.
                TextChanged?.Invoke(this, e);
            };
        }

        public string EntryLabelText { get => (string)GetValue(EntryLabelTextProperty); set => SetValue(EntryLabelTextProperty, value); }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }
    }
}
