namespace DraveRel
{
    /// <summary>
    /// Whether client and candidate may interact on a shift, passed on as the server sends it.
    /// </summary>
    public class ClientCandidateInteractivity
    {
    }
}
