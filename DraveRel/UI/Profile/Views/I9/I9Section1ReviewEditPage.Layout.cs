/*
 * Builds the review page in code: a toolbar row above three expandable sections that share one
 * edit command, plus a next button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Enums;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using DraveRel.UI.Controls;
using DraveRel.Controllers;
using DraveRel.Models;
using DraveRel.Converter;
using Core.Base;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9Section1ReviewEditPage : I9BasePage
    {
        private I9ToolbarControl NavigationBarControl;

        /// <summary>
        /// All command bindings are string paths, resolved against whatever BindingContext the page
        /// has.
        /// </summary>
        private void InitializeComponent()
        {
            SetDynamicResource(NavigationPage.IconColorProperty, "I9SectionToolbarIconColor");
            SetDynamicResource(BaseView.ToolbarBackgroundColorProperty, "I9SectionBackgroundColor");
            SetDynamicResource(BaseView.ToolbarTextColorProperty, "I9SectionToolbarIconColor");
            SetDynamicResource(VisualElement.BackgroundColorProperty, "I9SectionBackgroundColor");

            Resources.Add("InverseBool", new InverseBoolConverter());

            var rootGrid = new Grid();
            rootGrid.SetValue(Grid.RowDefinitionsProperty, new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto, *"));

            NavigationBarControl = new I9ToolbarControl();
            NavigationBarControl.StyleId = "NavigationBarControl";
            NavigationBarControl.SetBinding(I9ToolbarControl.ExitCommandProperty, "ExitCommand");
            NavigationBarControl.SetBinding(I9ToolbarControl.HelpCommandProperty, "ShowHelpFlyoutCommand");
            NavigationBarControl.SetBinding(I9ToolbarControl.BackButtonCommandProperty, "BackButtonCommand");
            NavigationBarControl.SetValue(I9ToolbarControl.HasBackButtonProperty, false);
            NavigationBarControl.Padding = new Thickness(10);
            NavigationBarControl.Margin = Device.RuntimePlatform == Device.Android
                ? new Thickness(0, 0, -5, 0)
                : new Thickness(0);
            Grid.SetRow(NavigationBarControl, 0);
            rootGrid.Children.Add(NavigationBarControl);

            var contentGrid = new Grid();
            Grid.SetRow(contentGrid, 1);

            var scrollView = new ScrollView
            {
                Padding = new Thickness(20)
            };

            var sectionsLayout = new StackLayout();

            var containerStyle = new Style(typeof(I9ExpandingContainerControl));
            containerStyle.Setters.Add(new Setter
            {
                Property = I9ExpandingContainerControl.CollapsedHeightProperty,
                Value = 65d
            });
            containerStyle.Setters.Add(new Setter
            {
                Property = I9ExpandingContainerControl.EditSectionCommandProperty,
                Value = new Binding("NavigateToSectionPageCommand")
            });
            sectionsLayout.Resources.Add(containerStyle);

            var sectionHeader = new I9SectionHeaderControl
            {
                Header = (string)new TranslateExtension { Text = "Section1" }.ProvideValue(null),
                Description = (string)new TranslateExtension { Text = "ReviewAndEdit" }.ProvideValue(null),
                Padding = new Thickness(0, 0, 0, 20)
            };
            sectionsLayout.Children.Add(sectionHeader);

            var employeeInfoContainer = new I9ExpandingContainerControl
            {
                HeaderText = (string)new TranslateExtension { Text = "EmployeeInformation" }.ProvideValue(null)
            };
            employeeInfoContainer.SetValue(I9ExpandingContainerControl.EditSectionCommandParameterProperty, I9Section1SectionEnum.EmployeeInfo);
            employeeInfoContainer.SetValue(I9ExpandingContainerControl.ItemTemplateProperty, new DataTemplate(LoadEmployeeInfoItemTemplate));
            sectionsLayout.Children.Add(employeeInfoContainer);

            var attestationContainer = new I9ExpandingContainerControl
            {
                HeaderText = (string)new TranslateExtension { Text = "CitizenshipAttestation" }.ProvideValue(null)
            };
            attestationContainer.SetValue(I9ExpandingContainerControl.EditSectionCommandParameterProperty, I9Section1SectionEnum.Attestation);
            attestationContainer.SetValue(I9ExpandingContainerControl.ItemTemplateProperty, new DataTemplate(LoadAttestationItemTemplate));
            sectionsLayout.Children.Add(attestationContainer);

            var preparerTranslatorContainer = new I9ExpandingContainerControl
            {
                HeaderText = (string)new TranslateExtension { Text = "PreparerTranslator" }.ProvideValue(null)
            };
            preparerTranslatorContainer.SetValue(I9ExpandingContainerControl.EditSectionCommandParameterProperty, I9Section1SectionEnum.PreparerTranslator);
            preparerTranslatorContainer.SetValue(I9ExpandingContainerControl.ItemTemplateProperty, new DataTemplate(LoadPreparerTranslatorItemTemplate));
            sectionsLayout.Children.Add(preparerTranslatorContainer);

            scrollView.Content = sectionsLayout;
            contentGrid.Children.Add(scrollView);

            var nextButton = new NextActionButtonControl
            {
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(30)
            };
            nextButton.SetBinding(NextActionButtonControl.CommandProperty, "NextPageCommand");
            contentGrid.Children.Add(nextButton);

            rootGrid.Children.Add(contentGrid);

            Content = rootGrid;
        }
    }
}
