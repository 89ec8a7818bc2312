namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// The list cell whose actions sit in a bar at its side.
    /// </summary>
    public class SideActionBarCell : BaseActionViewCell
    {
    }
}
