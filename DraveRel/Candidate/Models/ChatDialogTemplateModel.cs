namespace DraveRel.Candidate.Models
{
    /// <summary>
    /// One row of the chat list: a dialog as shown, with its opponent's initials as the logo and
    /// the latest message text.
    /// </summary>
    public class ChatDialogTemplateModel
    {
        public int Dialogid { get; set; }
        public string Logo { get; set; }
        public string OpponentName { get; set; }
        public string EventName { get; set; }
        public string LastMessage { get; set; }
        public string DisplayDateTime { get; set; }
        public int NewmessageCount { get; set; }
        public bool CountVisible { get; set; }
    }
}
