namespace DraveRel.Utilities
{
    /// <summary>
    /// Back-end service a request goes to; RestClientFactory keeps one client per service and
    /// sends the ones it does not list through its default client.
    /// </summary>
    public enum AppService
    {
        Profile,
        Candidate,
        DraveRelCandidate,
        Chat,
        Order,
        Job,
        Notification,
        Assignment,
        Event,
        ServiceBus,
        External
    }
}
