using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
	// Learn more about making custom code visible in the Xamarin.Forms previewer
	// by visiting https://aka.ms/xamarinforms-previewer
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class I9Section2DocsReviewContentControl : ContentView
	{
		/// <summary>
		/// Nothing here fills the named spans or hides the containers; values and visibility must
		/// be set elsewhere after construction.
		/// </summary>
		public I9Section2DocsReviewContentControl()
		{
			// Must run first: it builds the XAML tree and assigns every x:Name field used below.
			InitializeComponent();
		}
	}
}
