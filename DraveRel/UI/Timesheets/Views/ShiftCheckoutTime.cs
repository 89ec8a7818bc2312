/*
 * Plain data holder pairing a checkout TimeSpan with a tip amount, both freely settable.
 */
using System;
namespace DraveRel.UI.Timesheets.Views
{
    public class ShiftCheckoutTime
    {
        public TimeSpan CheckoutTime { get; set; }
        /// <summary>
        /// Single-precision float, so fractional amounts may be stored inexactly.
        /// </summary>
        public Single TipRecieved { get; set; }

        public ShiftCheckoutTime()
        {
        }
    }
}
