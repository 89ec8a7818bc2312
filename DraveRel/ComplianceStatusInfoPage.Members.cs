/*
 * References to the page's controls and to its compliance step row template, kept as private
 * fields of the partial page so every part of the class can reach an element by name. They are
 * plain fields with no initialiser, so each one is null until it is assigned. Code that reads one
 * must run after the layout has built it.
 */
using DraveRel.Core.CustomControls;
using ImageCircle.Forms.Plugin.Abstractions;
using Xamarin.Forms;

namespace DraveRel
{
    /// <summary>
    /// The named elements that ComplianceStatusInfoPage.Layout.cs creates and the page uses, and
    /// the step row loader's fields (ComplianceStatusInfoPage.StepTemplate.cs builds the row).
    /// </summary>
    public partial class ComplianceStatusInfoPage
    {
        private Grid mainGrid;
        private Grid circleimagegrid;
        private CustomLabel more_infoButton;
        private MyListView listView;
        private CustomLabel backButton;
        private CustomLabel res_cand_checker_external_url_lbl;
        private CustomLabel res_cand_candjobcompliance_profilereachedlbl;
        private Grid can_i9_loadingGrid;
        private IconView can_applycomplete_list_info_image;
        private AndroidButton can_applycomplete_gotitbtn;
        private ActivityIndicator can_joboffer_joblisting_loading;
        private CircleImage can_applycompletetemp_img;
        private StackLayout FooterWrapper;
        private CustomLabelBold cand_applycomplete_successapplied;
        private AndroidButton can_compliance_statusinfo_issuebtn;
        private Image can_applycomplete_img1;
        private Image can_applycomplete_img2;
        private Image can_applycomplete_img3;

        private sealed partial class ComplianceStepTemplate
        {
            /// <summary>
            /// Public fields with no initialiser, so both start null in each new template.
            /// </summary>
            public object[] parentValues;
            public ComplianceStatusInfoPage root;
        }
    }
}
