using DraveRel.Core.Base;

namespace DraveRel.UI.CandidateSettings.ViewModels
{
    /// <summary>
    /// A support entry shown as a card in a list; the card template follows Expanded.
    /// </summary>
    public class SupportContentViewModel : BindableBase
    {
        bool _expanded;

        public bool Expanded
        {
            get { return _expanded; }
            set { SetProperty(ref _expanded, value); }
        }
    }
}
