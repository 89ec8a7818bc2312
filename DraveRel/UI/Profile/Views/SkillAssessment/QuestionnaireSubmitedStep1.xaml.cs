/*
 * Builds the page from its compiled XAML, then hides the navigation bar while the page is shown.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.SkillAssessment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionnaireSubmitedStep1 : BaseSkillAssessmentTutorial
    {
        public QuestionnaireSubmitedStep1()
        {
            InitializeComponent();
            // This only has a visible effect when the page is hosted inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
