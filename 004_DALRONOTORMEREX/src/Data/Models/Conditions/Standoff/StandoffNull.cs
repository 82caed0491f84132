using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Standoff
{
    /// <summary>
    /// Encapsulates an absent standoff.
    /// </summary>
    public class StandoffNull : TStandoff
    {
    }
}
