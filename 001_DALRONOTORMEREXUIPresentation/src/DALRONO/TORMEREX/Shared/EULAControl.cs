namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// Whether the licence agreement was shown in this process.
    /// </summary>
    public static class EULAControl
    {
        public static bool IsEULAShown { get; set; }
    }
}
