using System;
using Core.Base;
using DraveRel.Core;
using DraveRel.UI.CandidateSettings.ViewModels;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.CandidateSettings.Views
{
    /// <summary>
    /// Asks before the candidate's account is removed. Once the server has removed it the
    /// candidate is signed out to the welcome screen; when it refuses (for instance pending
    /// actions) its message is shown and the candidate stays.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RemoveAccountConfirmation : BaseView
    {
        readonly RemoveAccountConfirmationVM vm;

        public RemoveAccountConfirmation()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = vm = new RemoveAccountConfirmationVM();
        }

        async void Handle_Remove_Clicked(object sender, EventArgs e)
        {
            vm.Loading = true;
            try
            {
                await vm.RemoveCandidateAccount();
                App.SetWelcome();
            }
            catch (Exception ex)
            {
                Logger.Log("RemoveAccountConfirmation", ex, AppLogLevel.Error);
                await HandleExceptionAlert(ex);
            }
            finally
            {
                vm.Loading = false;
            }
        }

        async void Handle_Cancel_Clicked(object sender, EventArgs e)
        {
            await NavigateBackToPreviousPage();
        }
    }
}
