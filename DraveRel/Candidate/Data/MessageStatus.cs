namespace DraveRel.Candidate.Data
{
    /// <summary>
    /// Delivery state of a chat message as ChatMessageModel.Status holds it: 0 is a message the
    /// candidate wrote that the server has not taken yet.
    /// </summary>
    public enum MessageStatus
    {
        Queued = 0,
        Delivered = 1
    }
}
