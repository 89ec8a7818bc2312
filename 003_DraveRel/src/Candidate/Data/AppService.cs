namespace DraveRel.Utilities
{
    /// <summary>
    /// The back-end service a request goes to; RestClientFactory.Client picks the shared client for
    /// it. Values without a client of their own share the default one.
    /// </summary>
    public enum AppService
    {
        Candidate,
        DraveRelCandidate,
        Profile,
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
