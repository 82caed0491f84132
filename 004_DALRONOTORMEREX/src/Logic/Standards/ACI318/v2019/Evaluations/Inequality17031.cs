/*
 * Checks the specified concrete strength f'c against fixed psi bands. It records a status and a
 * symbol, plus a soft, ignorable validation message when out of range. Compare runs once in the
 * constructor and sets the upper limit from the anchor group before testing. Formula then reads
 * Status to choose which bounds to print, so Compare must have run before any display.
 */
using UnitsNet;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;
using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters.ACI31819CH02;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    /// <summary>
    /// 17.3.1 — Specified concrete compressive strength
    /// </summary>
    public class Inequality17031 : TInequality
    {
        /// <summary>
        /// Band code set by Compare: −2 below 1500 psi, −1 below 2500 psi, 2 above 20000 psi, 1
        /// above the group's upper limit, 0 in range.
        /// </summary>
        private int Status;

        /// <summary>
        /// Not readonly because Compare sets it: 10000 psi for a CastIn group and 8000 psi for any
        /// other group.
        /// </summary>
        private Pressure fpcUpper;
        private readonly Pressure fpcLower = Pressure.FromPoundsForcePerSquareInch(2500);
        private readonly Pressure fpcMinimum = Pressure.FromPoundsForcePerSquareInch(1500);
        private readonly Pressure fpcMaximum = Pressure.FromPoundsForcePerSquareInch(20000);

        public ClassifyAnchorGroup Group { get; set; }

        public Variable<Pressure> Fpc { get; set; }

        public Inequality17031(
            ClassifyAnchorGroup group,
            Variable<Pressure> fpc)
        {
            Reference = "17.3.1";
            Group = group;
            Fpc = fpc;
            Compare();
        }

        /// <summary>
        /// Passes the 2500 psi bound, f'c and the group's upper limit in that order, which is the
        /// order Formula indexes.
        /// </summary>
        public override string DisplayWithValues(TDesignUnits units, bool html = false) 
        {
            return Formula(
                fpcLower.ToUnit(units.MeasurePressure).ToString(units.PrecisionPressure),
                Fpc.Value.ToUnit(units.MeasurePressure).ToString(units.PrecisionPressure),
                fpcUpper.ToUnit(units.MeasurePressure).ToString(units.PrecisionPressure));
        }

        protected override void Compare()
        {
            // Example: f'c = 9000 psi passes for a CastIn group but gives status 1 for any other
            // group.
            fpcUpper = Group == ClassifyAnchorGroup.CastIn ?
                Pressure.FromPoundsForcePerSquareInch(10000) :
                Pressure.FromPoundsForcePerSquareInch(8000);
            // The tests run from the outermost limits inward, so 1200 psi reports −2 rather than
            // −1 and 25000 psi reports 2 rather than 1. UnitsNet compares pressures across units,
            // so f'c may be held in any pressure unit.
            if (Fpc.Value < fpcMinimum)
            {
                Satisfied = false;
                Symbol = "<";
                Status = -2;
                Message = new Validation
                {
                    Ignorable = true,
                    Reference = "17.6.3.2.2b",
                    Statement = "Value Below Minimum Limit, Increase Value",
                    Type = ValidationType.SOFT,
                    Code = ValidationCode.VMIN};
            }
            else if (Fpc.Value < fpcLower)
            {
                Satisfied = false;
                Symbol = "<";
                Status = -1;
                Message = new Validation
                {
                    Ignorable = true,
                    Reference = "17.6.3.2.2b",
                    Statement = "Value Below Minimum Limit, Increase Value",
                    Type = ValidationType.SOFT,
                    Code = ValidationCode.VMIN
                };
            }
            else if (Fpc.Value > fpcMaximum)
            {
                Satisfied = false;
                Symbol = ">";
                Status = 2;
                Message = new Validation
                {
                    Ignorable = true,
                    Reference = "17.6.3.2.2b",
                    Statement = "Value Exceeds Maximum Limit, Reduce Value",
                    Type = ValidationType.SOFT,
                    Code = ValidationCode.VMAX
                };
            }
            else if(Fpc.Value > fpcUpper)
            {
                Satisfied = false;
                Symbol = ">";
                Status = 1;
                Message = new Validation
                {
                    Ignorable = true,
                    Reference = "17.6.3.2.2b",
                    Statement = "Value Exceeds Maximum Limit, Reduce Value",
                    Type = ValidationType.SOFT,
                    Code = ValidationCode.VMAX
                };
            }
            else
            {
                Satisfied = true;
                Symbol = "≤";
                Status = 0;
            }
        }

        protected override string Formula(string[] vars)
        {
            // Status −1 prints f'c < 2500 and status 1 prints f'c > upper limit. Statuses 0, −2
            // and 2 use the three-term form, with the current Symbol between each pair.
            if (Status == -1)
                return vars[1] + " " + Symbol + " " + vars[0];
            else if (Status == 1)
                return vars[1] + " " + Symbol + " " + vars[2];
            else
                return vars[0] + " " + Symbol + " " + vars[1] + " " + Symbol + " " + vars[2];
        }
    } // end of Class File
}
