/*
 * Prepares one pay slip for display. The default constructor sets the colours, shows the header
 * net pay and sets a -90 rotation, and the record constructor chains to it before copying the id,
 * the hours and the formatted text.
 */
using DraveRel.ServiceModels;
using DraveRel.UI.Theming;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.Models
{
    public class PaySlipModel
    {
        public int PaySlipId { get; set; }

        public string DateRange { get; set; }

        public double TotalHoursWorked { get; set; }

        public string NetPay { get; set; }

        public System.Drawing.Color BackgroundColor { get; set; }

        public System.Drawing.Color TextColor { get; set; }

        public bool IsShowChild { get; set; }

        public bool IsShowHeaderNetPay { get; set; }

        public double ImageRotaeAngle { get; set; }

        public PaySlipModel()
        {
            this.BackgroundColor = Colors.WhiteColor;
            this.TextColor = ResourceManager.Instance.GetColor("off-black");

            this.IsShowHeaderNetPay = true;
            this.ImageRotaeAngle = -90;
        }

        public PaySlipModel(PaySlipsDetails paySlipsDetails) : this()
        {
            this.PaySlipId = paySlipsDetails.payslipid;
            // Joins the two week dates as given, so a start of A and an end of B appear as "A -
            // B".
            this.DateRange = paySlipsDetails.weekStartDate + " - " + paySlipsDetails.weekEndDate;
            this.TotalHoursWorked = paySlipsDetails.totalHoursWorked;
            // For a netPay of 12.5 this yields "$12.5"; no rounding or two-decimal padding is
            // applied.
            this.NetPay = "$" + System.Convert.ToString(paySlipsDetails.netPay);
        }
    }
}
