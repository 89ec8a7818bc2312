/*
 * An SfCalendar subclass that adds no members and has an empty constructor.
 */
using Syncfusion.SfCalendar.XForms;

namespace DraveRel.Core.CustomControls
{
    public class CustomCalendar : SfCalendar
    {
        public CustomCalendar()
        {
        }
    }
}
