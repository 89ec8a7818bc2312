/// <summary>
/// Plain string fields for one walkthrough page's images and text; nothing is computed.
/// </summary>
public class WalkthroughPage
{
    public string BackgroundImage { get; set; }
    public string PageTitle { get; set; }
    public string BodyImage { get; set; }
    public string SubHeading { get; set; }
    public string BodyText { get; set; }
}
