/*
 * Shows a survey popup built from a list of questions, lets the user pick a scale value, and then
 * submits or cancels through the view model. Tapping a scale sets a flag and enables the submit
 * button, and submitting or cancelling clears that flag first. Whether the popup closes before or
 * after the view model call depends on CheckMultipleSurveyQuestion. Any exception is logged, shown
 * in an alert, and the popup is closed.
 */
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Models;
using DraveRel.UI.DashBoard.ViewModels;
using DraveRel.Utilities;
using System;
using System.Collections.Generic;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard.Views
{
    public partial class AppSurveyPopUpPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        AppSurveyVM vm;
        /// <summary>
        /// Set only by a scale tap and cleared by DisableSubmitButton; Submit_Clicked does nothing
        /// while it is false.
        /// </summary>
        bool isScaleClicked;
        public AppSurveyPopUpPage(List<MutipleSurveyQuestions> surveyQuestions)
        {
            InitializeComponent();
            vm = new AppSurveyVM(surveyQuestions);
            BindingContext = vm;
            // Submit starts grey and ignores taps until a scale is chosen in Handle_Clicked.
            can_survey_submitBtn.BackgroundColor = Colors.GrayColor;
            can_survey_submitBtn.InputTransparent = true;
        }

        async void Submit_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (isScaleClicked)
                {
                    DisableSubmitButton();
                    // When CheckMultipleSurveyQuestion returns false, the popup closes at once and
                    // SubmitSurvey still runs afterwards. When it returns true, the popup stays
                    // open and closes only if SubmitSurvey returns true.
                    var isProcced = !vm.CheckMultipleSurveyQuestion();

                    if (isProcced)
                    {                        
                        await PopupNavigation.Instance.PopAsync(true);
                    }

                    if (await vm.SubmitSurvey() && !isProcced)
                    {                        
                        await PopupNavigation.Instance.PopAsync(true);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Unable to submit survey", ex);
                await DisplayAlert(string.Empty, ex.Message, Localize.GetString("res_cand_ok"));
                // The popup is closed even after an error, so the user is not left on it.
                await PopupNavigation.Instance.PopAsync(true);
            }
        }
        void Handle_Clicked(object sender, EventArgs args)
        {
            isScaleClicked = true;
            // The tapped button's CommandParameter carries the scale: its Index drives the
            // highlight and its ScaleValue becomes the view model's selection.
            AppSurveyScaleModel temp = (sender as AndroidButton).CommandParameter as AppSurveyScaleModel;
            var CurrentIndex = temp.Index;
            vm.SelectedScale = temp.ScaleValue;
            can_survey_submitBtn.BackgroundColor = Colors.BlackColor;
            can_survey_submitBtn.InputTransparent = false;
            vm.HighlightSelectedScale(CurrentIndex);
        }
        async void Cancel_Clicked(object sender, EventArgs e)
        {
            try
            {
                DisableSubmitButton();
                var isProcced = !vm.CheckMultipleSurveyQuestion();

                if (isProcced)
                {                    
                    await PopupNavigation.Instance.PopAsync(true);
                }

                // Same ordering as in Submit_Clicked, with CancelSurvey in place of SubmitSurvey.
                if (await vm.CancelSurvey() && !isProcced)
                {                    
                    await PopupNavigation.Instance.PopAsync(true);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Could not Cancel PopUp of AppSurvey", ex);
                await DisplayAlert(string.Empty, ex.Message, Localize.GetString("res_cand_ok"));
                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        /// <summary>
        /// Clearing the flag means later Submit taps are ignored until another scale is picked.
        /// </summary>
        void DisableSubmitButton()
        {
            isScaleClicked = false;
            can_survey_submitBtn.BackgroundColor = Colors.GrayColor;
            can_survey_submitBtn.InputTransparent = false;
        }
    }
}
