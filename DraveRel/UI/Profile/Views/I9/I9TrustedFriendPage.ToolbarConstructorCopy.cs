/*
 * Builds the trusted-friend tutorial page in code, turning view-model commands and properties into
 * taps, visibility and styles. The parameterless constructor hooks the navigation bar buttons and
 * new images to commands through AddTapCommand. It binds the section views and step indicator to
 * CurrentStep through StepConverter, which runs a lambda per binding on the enum value. It then
 * stacks every view inside ContentContainer.
 */
using DraveRel.Enums;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9TrustedFriendPage : I9BasePage
    {
        public I9TrustedFriendPage() : this(Section2TutorialStepEnum.NeedTrustedFriend)
        {
            // InitializeComponent must run first, because NavigationBarControl, ContentContainer
            // and the styles read from Resources are only populated once the XAML has loaded; the
            // chained constructor runs it and assigns the view model.

            AddTapCommand(NavigationBarControl.BackButtonControl, nameof(II9TrustedFriendPageViewModel.BackButtonCommand));
            AddTapCommand(NavigationBarControl.ExitButtonControl, nameof(II9TrustedFriendPageViewModel.ExitCommand));
            AddTapCommand(NavigationBarControl.HelpButtonControl, nameof(II9TrustedFriendPageViewModel.ShowHelpFlyoutCommand));

            var toggleInternetSection1Control = new ContentView();
            // Each of the four section views is visible only while CurrentStep equals its own enum
            // member.
            toggleInternetSection1Control.SetBinding(IsVisibleProperty, nameof(II9TrustedFriendPageViewModel.CurrentStep), converter: new StepConverter(x => x == Section2TutorialStepEnum.First));

            var fillTrustedFirendSection1Control = new ContentView();
            fillTrustedFirendSection1Control.SetBinding(IsVisibleProperty, nameof(II9TrustedFriendPageViewModel.CurrentStep), converter: new StepConverter(x => x == Section2TutorialStepEnum.Second));

            var takeI9PicsSection1Control = new ContentView();
            takeI9PicsSection1Control.SetBinding(IsVisibleProperty, nameof(II9TrustedFriendPageViewModel.CurrentStep), converter: new StepConverter(x => x == Section2TutorialStepEnum.Third));

            var syncWithE3Section1Control = new ContentView();
            syncWithE3Section1Control.SetBinding(IsVisibleProperty, nameof(II9TrustedFriendPageViewModel.CurrentStep), converter: new StepConverter(x => x == Section2TutorialStepEnum.Fourth));

            // The Resources indexer throws if the key is missing, while the as cast gives a null
            // style if the entry is not a Style.
            var nextStepButtonControl = new Image { Style = Resources["NextStepImageStyle"] as Style };
            AddTapCommand(nextStepButtonControl, nameof(II9TrustedFriendPageViewModel.NextStepCommand));

            // Exit button
            var toolbarControlExitButton = new Image { Style = Resources["ExitButtonImageStyle"] as Style };
            // This image and the toolbar's exit button both bind to ExitCommand, so either tap
            // runs the same command.
            AddTapCommand(toolbarControlExitButton, nameof(II9TrustedFriendPageViewModel.ExitCommand));

            // Tutorial 
            var currentStepIndicator1 = new BoxView();
            // The >= compares underlying enum values, so the indicator shows for First and for any
            // member whose value is higher.
            currentStepIndicator1.SetBinding(IsVisibleProperty, nameof(II9TrustedFriendPageViewModel.CurrentStep), converter: new StepConverter(x => x >= Section2TutorialStepEnum.First));
            // The style lambda looks Resources up on each conversion; at First it gives the
            // current-status style, and at any other step, such as Second, the never-visited
            // style.
            currentStepIndicator1.SetBinding(StyleProperty, nameof(II9TrustedFriendPageViewModel.CurrentStep), converter: new StepConverter(step =>
            {
                if (step == Section2TutorialStepEnum.First)
                {
                    return Resources["StepIndicatorCurrentStatusStyle"] as Style;
                }

                return Resources["StepIndicatorNeverVisitedStatusStyle"] as Style;
            }));

            var section2OverallText = new ExtendedLabel();
            // The instructions text binds straight to RepInstructions with no converter.
            section2OverallText.SetBinding(ExtendedLabel.TextProperty, nameof(II9TrustedFriendPageViewModel.RepInstructions));

            var nextActionButtonControl = new Image { Style = Resources["NextStepImageStyle"] as Style };
            AddTapCommand(nextActionButtonControl, nameof(II9TrustedFriendPageViewModel.NextStepCommand));
            // Unlike nextStepButtonControl, which runs the same command, this image can also be
            // hidden by the view model.
            nextActionButtonControl.SetBinding(IsVisibleProperty, nameof(II9TrustedFriendPageViewModel.NextActionButtonIsVisible));

            // The order of Children sets the vertical order of the views in the stack.
            ContentContainer.Children.Add(new StackLayout
            {
                Children =
                {
                    toggleInternetSection1Control,
                    fillTrustedFirendSection1Control,
                    takeI9PicsSection1Control,
                    syncWithE3Section1Control,
                    nextStepButtonControl,
                    toolbarControlExitButton,
                    currentStepIndicator1,
                    section2OverallText,
                    nextActionButtonControl
                }
            });
        }

        /// <summary>
        /// The binding has only a path, so it resolves against the BindingContext the recognizer
        /// inherits from the view, which is the page's view model once set.
        /// </summary>
        private static void AddTapCommand(View view, string commandPath)
        {
            TapGestureRecognizer tgr = new TapGestureRecognizer();

            tgr.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);

            view.GestureRecognizers.Add(tgr);
        }

        private class StepConverter : IValueConverter
        {
            private readonly Func<Section2TutorialStepEnum, object> _convert;

            public StepConverter(Func<Section2TutorialStepEnum, object> convert)
            {
                _convert = convert;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Any value that is not a Section2TutorialStepEnum, null included, yields null
                // without calling the lambda.
                if (value is Section2TutorialStepEnum step)
                    return _convert(step);

                return null;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Converting back throws, so each StepConverter suits only one-way bindings like
                // the IsVisible and Style ones above.
                throw new NotSupportedException();
            }
        }
    }
}
