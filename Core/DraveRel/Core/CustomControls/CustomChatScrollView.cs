/*
 * A ScrollView that carries a bindable IsScrollable flag but contains no code of its own that acts
 * on it.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
   public class CustomChatScrollView : ScrollView
    {
        /// <summary>
        /// Defaults to true with one-way binding, so the view's own writes do not flow back to the
        /// source.
        /// </summary>
        public static readonly BindableProperty ScrollableProperty =
            BindableProperty.Create(nameof(IsScrollable), typeof(bool), typeof(CustomChatScrollView), true,
                                    BindingMode.OneWay,null, null, null, null);
		public bool IsScrollable
		{
            get { return (bool)GetValue(ScrollableProperty); }
            set { SetValue(ScrollableProperty, value); }
        }

        public CustomChatScrollView()
        {
        }
    }
}
