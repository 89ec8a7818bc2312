namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
    /// <summary>
    /// The loading overlay's delay on the I-9 pages that keep the support flyout: none.
    /// </summary>
    public static class MasterDetailPageNavigationEnum
    {
        public const int Support = 0;
    }
}
