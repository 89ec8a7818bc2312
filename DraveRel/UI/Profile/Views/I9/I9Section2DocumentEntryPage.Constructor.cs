/*
 * Builds, in code, the controls for entering a List A document in Section 2 of the I-9. Each
 * control binds to a property path on the page's binding context, so values come from the view
 * model at runtime. The constructor loads the page's XAML. CreateListADocViews creates pickers,
 * labels and an entry, binds them, and stacks them in a fixed order.
 */
using Xamarin.Forms;
using DraveRel.Enums;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;

namespace DraveRel.UI.Profile.Views.I9
{
	public partial class I9Section2DocumentEntryPage : I9BasePage
	{

		#region Lifecycle

		/// <summary>
		/// Conditional preservation keeps this constructor through linking whenever the page type
		/// itself is kept.
		/// </summary>
		[Preserve(Conditional = true)]
		public I9Section2DocumentEntryPage() : base()
		{
			InitializeComponent();
		}

		#endregion

		#region Layout

		private View CreateListADocViews()
		{
			var issuingAuthPicker = new Picker();
			issuingAuthPicker.SetBinding(Picker.ItemsSourceProperty, nameof(II9Section2DocumentEntryPageViewModel.ListADoc2IssuingAuthOptions));
			// TwoWay lets the user's picker choice write the selected index back to the view
			// model, not just read it.
			issuingAuthPicker.SetBinding(Picker.SelectedIndexProperty, nameof(II9Section2DocumentEntryPageViewModel.ListADoc2IssuingAuthSelectedIndex), BindingMode.TwoWay);

			var receiptOptionLayout = new StackLayout();
			// The layout is hidden unless the bound flag is true.
			receiptOptionLayout.SetBinding(VisualElement.IsVisibleProperty, "Section2.ListADoc2.IsReceiptOptionAvailable");

			var requiredDocsLabel = new Label();
			requiredDocsLabel.SetBinding(Label.TextProperty, "Section2.NumberRequiredDocs");

			var currentDocLabel = new Label();
			currentDocLabel.SetBinding(Label.TextProperty, nameof(II9Section2DocumentEntryPageViewModel.CurrentDocNumber));

			var doc3TitlePicker = new Picker();
			doc3TitlePicker.SetBinding(Picker.SelectedItemProperty, "Section2.ListADoc3.Title.Value", BindingMode.TwoWay);

			var doc3TitleLabel = new Label();
			doc3TitleLabel.SetBinding(Label.TextProperty, "Section2.ListADoc3.Title.Value");

			var docNumberEntry = new Entry();
			docNumberEntry.SetBinding(VisualElement.IsEnabledProperty, "Section2.ListADoc3.DocNumberIsEnabled");
			// TwoWay pushes typed text into DocNumber.Value as the user edits.
			docNumberEntry.SetBinding(Entry.TextProperty, "Section2.ListADoc3.DocNumber.Value", BindingMode.TwoWay);
			docNumberEntry.SetBinding(Entry.PlaceholderProperty, "Section2.ListADoc3.DocNumberPlaceholder");

			var docNumberRequiredLabel = new Label();
			docNumberRequiredLabel.SetBinding(VisualElement.IsVisibleProperty, "Section2.ListADoc3.DocNumber.IsRequired");

			var docNumberErrorLabel = new Label();
			docNumberErrorLabel.SetBinding(Label.TextProperty, "Section2.ListADoc3.DocNumber.ErrorMessage");
			// The error label stays visible with its bound message until IsValid becomes true,
			// when this trigger hides it.
			var validTrigger = new DataTrigger(typeof(Label))
			{
				Binding = new Binding("Section2.ListADoc3.DocNumber.IsValid"),
				Value = true
			};
			validTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
			docNumberErrorLabel.Triggers.Add(validTrigger);

			var expirationDateLabel = new Label();
			// The "{0:d}" format renders the date as a short date in the current culture.
			expirationDateLabel.SetBinding(Label.TextProperty, "Section2.ListADoc3.ExpirationDate.Value", stringFormat: "{0:d}");

			// Children appear top to bottom in this order.
			return new StackLayout
			{
				Children =
				{
					requiredDocsLabel,
					currentDocLabel,
					issuingAuthPicker,
					receiptOptionLayout,
					doc3TitlePicker,
					doc3TitleLabel,
					docNumberEntry,
					docNumberRequiredLabel,
					docNumberErrorLabel,
					expirationDateLabel
				}
			};
		}

		#endregion
	}
}
