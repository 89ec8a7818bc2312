/*
 * Backs a XAML-compiled resource dictionary whose entries come from its markup when an instance is
 * built.
 */
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.SkillAssessment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionnaireStyles : ResourceDictionary
    {
        public QuestionnaireStyles()
        {
            // Loads the entries from the compiled XAML; without this call the dictionary stays
            // empty.
            InitializeComponent();
        }
    }
}
