namespace DALRONO.TORMEREX.Data.Models.Design.Options
{
    /// <summary>
    /// Encapsulates design options when unkown.
    /// </summary>
    public class DesignOptionsNull : TDesignOptions
    {
    }
}
