namespace DraveRel.Candidate.UI.JobOffers.Views
{
    public partial class PreQuestionnaireScreen : global::Core.Base.BaseView
    {
    }
}
