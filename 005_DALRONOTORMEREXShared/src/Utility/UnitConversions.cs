using UnitsNet;

namespace DALRONO.TORMEREX.Shared.Utility
{
    public static class UnitConversions
    {
        #region FEA Input Conversions

        /// <summary>
        /// Design unit 1 means imperial input in inches; otherwise the value is already in
        /// millimetres and is returned as is, e.g. 2 in gives 50.8 mm.
        /// </summary>
        public static double ConvertFEAInputLengths(this double value)
        {
            // Current design unit = 1 represents imperial units
            // Test unit is [mm]
            if (Globals.Default.ToCurrentDesignUnit == 1)
            {
                return Length.FromInches(value).Millimeters;
            }

            return Length.FromMillimeters(value).Millimeters;

        }

        public static double ConvertFEAInputPressures(double value)
        {
            // Current design unit = 1 represents imperial units
            // Test unit is [MPa]
            if (Globals.Default.ToCurrentDesignUnit == 1)
            {
                // Converts psi to MPa for the solver, e.g. 1000 psi gives about 6.895 MPa.
                return Pressure.FromPoundsForcePerSquareInch(value).Megapascals;
            }

            return Pressure.FromMegapascals(value).Megapascals;

        }

        public static double ConvertFEAInputForces(double value)
        {
            // Current design unit = 1 represents imperial units
            // Test unit is [N]
            if (Globals.Default.ToCurrentDesignUnit == 1)
            {
                // Imperial input is in pounds-force; metric input is in kilonewtons, so the other
                // branch scales by 1000, e.g. 2 kN gives 2000 N.
                return Force.FromPoundsForce(value).Newtons;
            }

            return Force.FromKilonewtons(value).Newtons;

        }

        #endregion



        #region FEA Output Conversions

        /// <summary>
        /// Inverse of the input length conversion: solver millimetres back to inches when the
        /// design unit is imperial, e.g. 50.8 mm gives 2 in.
        /// </summary>
        public static double ConvertFEAOutputLengths(double value)
        {
            // Current design unit = 1 represents imperial units
            // Test unit is [mm]
            if (Globals.Default.ToCurrentDesignUnit == 1)
            {
                return Length.FromMillimeters(value).Inches;
            }

            return Length.FromMillimeters(value).Millimeters;

        }

        public static double ConvertFEAOutputPressures(double value)
        {
            // Current design unit = 1 represents imperial units
            // Test unit is [MPa]
            if (Globals.Default.ToCurrentDesignUnit == 1)
            {
                return Pressure.FromMegapascals(value).PoundsForcePerSquareInch;
            }

            return Pressure.FromMegapascals(value).Megapascals;

        }

        #endregion
    }
}
