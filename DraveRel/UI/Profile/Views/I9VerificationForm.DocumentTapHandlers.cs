/*
 * Tap handlers for document entries on this form; each passes its event args to a delete, image
 * popup or web view popup, or reruns OnAppearing.
 */
using System;
using Core.Base;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.Views
{
	public partial class I9VerificationForm : BaseView
	{
		/// <summary>
		/// async void is needed to match the EventHandler signature, so callers cannot await it.
		/// </summary>
		private async void eol(object s, EventArgs e)
		{
			await DeleteDocument(e);
		}

		private async void eom(object s, EventArgs e)
		{
			await ShowPopImage(e);
		}

		private async void eon(object s, EventArgs e)
		{
			await DeleteDocument(e);
		}

		private async void eoo(object s, EventArgs e)
		{
			await ShowPopWebView(e);
		}

		private void eop(object s, EventArgs e)
		{
			OnAppearing();
		}
	}
}
