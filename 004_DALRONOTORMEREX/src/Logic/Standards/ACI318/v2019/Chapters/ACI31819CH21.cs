/*
 * Computes a length in proportion to bar diameter db, scaled by stress fse over 3000 psi.
 */
using DALRONO.TORMEREX.Data.Models;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters
{
    /**
     * <summary>
     * ACI 318-19 Chapter 21: Earthquake-Resistant Structures.
     * </summary>
     */
    public static class ACI31819CH21
    {
        /**
         * <summary>ACI 318-19 Ch. 25.4.10.1.</summary>
         */
        public static Length ComputeLtr(Pressure fse, Length db)
        {
            var denom = Pressure.FromPoundsForcePerSquareInch(3000);
            // Dividing one Pressure by another yields a plain double; fse = 60000 psi with db = 1
            // in gives 20 in.
            return (fse / denom) * db;
        }
    }
}
