/*
 * Caps the specified anchor tensile strength futa at the applicable limit, either 1.9 times fya or
 * 125,000 psi. The constructor sets up the two limit variables and an output Futa, then runs
 * Compare. Compare picks one of three states, sets Futa to the input or to a limit, and records
 * the state so that Formula prints the matching statement. A capped value gives Satisfied false
 * with an ignorable NOTE, and Futa then holds the limit.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality170612: TInequality
    {
        public Variable<Pressure> FutaInput { get; set; }
        public Variable<Pressure> Fya { get; set; }
        /// <summary>
        /// Result of the check: the input when it is within the limits, otherwise one of the limit
        /// variables.
        /// </summary>
        public Variable<Pressure> Futa { get; private set; }
        /// <summary>
        /// 0 means within limits, 1 capped by Limit A, 2 capped by Limit B; Formula branches on it.
        /// </summary>
        private int State;
        private Variable<Pressure> FutaLimitA { get; set; }
        private Variable<Pressure> FutaLimitB { get; set; }
        public Inequality170612(Variable<Pressure> futa, Variable<Pressure> fya)
        {
            Reference = "17.6.1.2";
            Futa = ACI31819CH02.ACI_futa;
            Futa.Value = Pressure.Zero;
            FutaInput = futa;
            Fya = fya;
            FutaLimitA = ACI31819CH02.ACI_futa;
            // Limit A scales with the yield strength; for example, fya = 60,000 psi gives 114,000
            // psi.
            FutaLimitA.Value = 1.9 * fya.Value;
            FutaLimitB = ACI31819CH02.ACI_futa;
            FutaLimitB.Value = Pressure.FromPoundsForcePerSquareInch(125000);
            DisplayArray = new System.Collections.ObjectModel.Collection<Data.Models.Interfaces.TNotation>()
            {
                FutaInput,
                FutaLimitA,
                FutaLimitB,
                Futa
            };
            Compare();
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[]
            {
                FutaInput.Value.ToUnit(units.MeasurePressure).ToString(),
                FutaLimitA.Value.ToUnit(units.MeasurePressure).ToString(),
                FutaLimitB.Value.ToUnit(units.MeasurePressure).ToString(), 
                (html)? Futa.NotationHTML : Futa.Notation
            });
        }

        protected override string Formula(string[] s)
        {
            // s holds the input, Limit A, Limit B and Futa's notation, in that order. With fya =
            // 60,000 psi and futa = 120,000 psi this prints input > Limit A and gives futa =
            // 114,000 psi.
            if (State == 1)//First Limit Exceeded
                return $"{s[0]} {Symbol} Limit A ∴ {s[3]} = {s[1]}";
            if (State == 2)//Next Limit Exceeded
                return $"{s[0]} {Symbol} Limit B ∴ {s[3]} = {s[2]}";
            return $"{s[3]} {Symbol} {s[0]}";

        }

        protected override void Compare()
        {
            // Limit A is used only when it is not above Limit B, so an input above both limits
            // reports the lower limit.
            if (FutaInput.Value > FutaLimitA.Value && FutaLimitA.Value <= FutaLimitB.Value)//First Limit Exceeded
            {
                State = 1;
                Symbol = ">";
                Satisfied = false;
                // Futa now refers to the limit variable itself, so it takes Limit A's notation and
                // value.
                Futa = FutaLimitA;
                Message = new Validation()
                {
                    Ignorable = true,
                    Statement = "futa exceeds restrictions, a limited futa is used in the calculations.",
                    Type = ValidationType.NOTE
                };
            }
            else if (FutaInput.Value > FutaLimitB.Value)//Next Limit Exceeded
            {
                State = 2;
                Symbol = ">";
                Satisfied = false;
                // Reached when the input exceeds 125,000 psi and is not capped by Limit A. For
                // example, fya = 70,000 psi makes Limit A 133,000 psi, so futa = 130,000 psi is
                // capped to 125,000 psi.
                Futa = FutaLimitB;
                Message = new Validation()
                {
                    Ignorable = true,
                    Statement = "futa exceeds restrictions, a limited futa is used in the calculations.",
                    Type = ValidationType.NOTE
                };
            }
            else
            {
                State = 0;
                Symbol = "=";
                Satisfied = true;
                // Within the limits, the input value is written into Futa's own variable instead
                // of replacing the object.
                Futa.Value = FutaInput.Value;
            }
        }
    }
}
