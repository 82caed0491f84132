namespace DALRONO.TORMEREX.UIPresentation
{
    /// <summary>
    /// One dimension edited in the PIR 2D picture: the dimension's name (a Constants.Const_* value)
    /// and its new value, sent to the active PIR module's geometry and installation view models.
    /// </summary>
    public class PIRGeometric
    {
        public string geometricName { get; set; }
        public double geometricvalue { get; set; }
    }
}
