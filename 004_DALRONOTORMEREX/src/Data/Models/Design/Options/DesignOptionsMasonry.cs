namespace DALRONO.TORMEREX.Data.Models.Design.Options
{
    /// <summary>
    /// Encapsulates a collection of options used to evaluate masonry.
    /// </summary>
    public class DesignOptionsMasonry : TDesignOptions
    {
    }
}
