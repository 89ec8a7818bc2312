namespace DraveRel
{
    /// <summary>
    /// Stands in for App.IsAppInBackground of App.xaml.cs while App.xaml.cs is kept out, so that the
    /// service agents that log it can build; delete this file when App.xaml.cs is brought in.
    /// </summary>
    public partial class App
    {
        public static bool IsAppInBackground;
    }
}
