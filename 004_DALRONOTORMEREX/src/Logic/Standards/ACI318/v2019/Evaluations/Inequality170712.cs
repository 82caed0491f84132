/*
 * Caps the anchor tensile strength futa used in later calculations at the smaller of 1.9·fya and
 * 125,000 psi, under reference 17.7.1.2. The constructor derives both limits from the inputs.
 * Compare then picks one of three cases, records it in State, writes the governing value into Futa
 * and attaches an ignorable note when a cap applies. Formula reads State to choose its text, so
 * Compare must have run first; the constructor does this before returning.
 */
using System;
using System.Runtime.ConstrainedExecution;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality170712 : TInequality
    {
        #region Field(s)

        /// <summary>
        /// Case chosen by Compare and read by Formula: 0 means the input is used, 1 means it is
        /// capped at Limit A, and 2 means it is capped at Limit B.
        /// </summary>
        private int State;

        #endregion

        #region Constructor(s)

        public Inequality170712(Variable<UnitsNet.Pressure> futa, Variable<UnitsNet.Pressure> fya)
        {
            Reference = "17.7.1.2";

            // Futa is taken from ACI31819CH02.ACI_futa and its Value cleared here. Compare then
            // assigns the governing value.
            Futa = ACI31819CH02.ACI_futa;
            Futa.Value = UnitsNet.Pressure.Zero;
            FutaInput = futa;

            Fya = fya;
            // Example: fya = 36,000 psi gives Limit A = 68,400 psi, which is below the fixed Limit
            // B.
            FutaLimitA = 1.9 * fya.Value;
            FutaLimitB = UnitsNet.Pressure.FromPoundsForcePerSquareInch(125000);

            Compare();
        }

        #endregion

        #region Properties

        private UnitsNet.Pressure FutaLimitA { get; set; }

        private UnitsNet.Pressure FutaLimitB { get; set; }

        public Variable<UnitsNet.Pressure> FutaInput { get; set; }

        public Variable<UnitsNet.Pressure> Fya { get; set; }

        public Variable<UnitsNet.Pressure> Futa { get; private set; }

        #endregion

        #region Method(s) - public override string DisplayWithValues(TDesignUnits units, bool html = false)

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            string[] s = new string[4];

            // Pressures print with the default ToString and no precision setting. Slot 3 is Futa's
            // notation, HTML or plain depending on the html flag.
            s[0] = FutaInput.Value.ToUnit(units.MeasurePressure).ToString();
            s[1] = FutaLimitA.ToUnit(units.MeasurePressure).ToString();
            s[2] = FutaLimitB.ToUnit(units.MeasurePressure).ToString();
            s[3] = html ? Futa.NotationHTML : Futa.Notation;

            return Formula(s);
        }

        #endregion

        #region Method(s) - protected override string Formula(string[] s)

        protected override string Formula(string[] s)
        {
            if (State == 1) // LimitA
            {
                return $"{s[0]} {Symbol} Limit A ∴ {s[3]} = {s[1]}";
            }
            else if (State == 2) // LimitB
            {
                return $"{s[0]} {Symbol} Limit B ∴ {s[3]} = {s[2]}";
            }
            else
            {
                // When no limit applies, the governing Futa is shown with the input value.
                return $"{s[3]} {Symbol} {s[0]}";
            }
        }

        #endregion

        #region Method(s) - protected override void Compare()

        protected override void Compare()
        {
            // Exceeds Limit A
            if (FutaInput.Value > FutaLimitA && FutaLimitA <= FutaLimitB)
            {
                // Limit A is applied only when it is the smaller of the two limits. For example,
                // fya 36,000 psi and input futa 70,000 psi set Futa to 68,400 psi.
                State = 1;
                Symbol = ">";
                Satisfied = false;
                Futa.Value = FutaLimitA;

                // This ignorable note, together with Satisfied false, marks that a capped value
                // replaced the input.
                Message = new()
                {
                    Ignorable = true,
                    Statement = "futa exceeds restrictions, a limited futa is used in the calculations.",
                    Type = ValidationType.NOTE
                };
            }
            // Exceeds Limit B
            else if (FutaInput.Value > FutaLimitB)
            {
                // Reached when the input exceeds 125,000 psi but was not caught above. For
                // example, fya 80,000 psi gives Limit A 152,000 psi, so an input of 130,000 psi is
                // capped at 125,000 psi.
                State = 2;
                Symbol = ">";
                Satisfied = false;
                Futa.Value = FutaLimitB;

                Message = new()
                {
                    Ignorable = true,
                    Statement = "futa exceeds restrictions, a limited futa is used in the calculations.",
                    Type = ValidationType.NOTE
                };
            }
            // Passes all evaluation
            else
            {
                // Taken together, the three branches make Futa the least of the input and both
                // limits. An input exactly equal to a limit passes unchanged.
                State = 0;
                Symbol = "=";
                Satisfied = true;
                Futa.Value = FutaInput.Value;
            }
        }

        #endregion

    }
}
