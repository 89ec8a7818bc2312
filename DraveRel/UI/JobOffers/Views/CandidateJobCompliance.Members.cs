using DraveRel.Core.CustomControls;
using Xamarin.Forms;

namespace DraveRel.UI.JobOffers.Views
{
    /// <summary>
    /// The job a compliance checklist was opened for (CandidateJobCompliance.Layout.cs's CallbackJob).
    /// </summary>
    public class JobSelectionTemplate
    {
    }

    public partial class CandidateJobCompliance
    {
        /// <summary>
        /// Builds one row of the compliance list (CandidateJobCompliance.Layout.cs's JobComplianceTemplate):
        /// the compliance's heading and status, and a tap that opens its step.
        /// </summary>
        private sealed class ComplianceTemplateLoader
        {
            public CandidateJobCompliance root;
            public object[] parentValues;

            internal object LoadDataTemplate()
            {
                var itemGrid = new Grid { Padding = new Thickness(20, 10) };
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                tap.Tapped += root.Handle_ComplianceListItemTapped;
                itemGrid.GestureRecognizers.Add(tap);

                var heading = new CustomLabelBold();
                heading.SetBinding(Label.TextProperty, new Binding("ComplianceHeading"));
                heading.SetBinding(Element.AutomationIdProperty, new Binding("ComplianceHeading", stringFormat: "lbl_CandidateJobComplaince_title_{0}"));
                var status = new CustomLabel();
                status.SetBinding(Label.TextProperty, new Binding("ComplianceStatus"));
                itemGrid.Children.Add(new StackLayout { Spacing = 2, Children = { heading, status } });
                return itemGrid;
            }
        }
    }
}
