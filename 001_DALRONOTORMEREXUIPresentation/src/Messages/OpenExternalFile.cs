namespace DALRONO.TORMEREX.UIPresentation.Messages
{
    /// <summary>
    /// Asks the main window to open the design file the program was started with.
    /// </summary>
    public class OpenExternalFile
    {
        public string ExternalFilePath { get; set; }
    }
}
