namespace DALRONO.TORMEREX.UIPresentation.ViewModels
{
    /// <summary>
    /// Tells the menu bar the path of the design file now open.
    /// </summary>
    public class TORMEREXMenuBarFilePath
    {
        public string FilePath { get; set; }
    }
}
