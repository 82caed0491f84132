/*
 * Checks a reduced tensile strength against demand: 0.55 times φ times Nba must be at least Nuas.
 * The constructor keeps a second φ variable scaled by 0.55 for reporting, builds a Capacity with
 * combined notation but no value, and runs Compare. Compare fills in Capacity's value, the
 * utilization and the pass/fail state. Info exposes these as a summary record, and
 * GetDisplayBlockHTML renders the formula, the values and the utilization as HTML with an optional
 * numbered remark.
 */
using System.Collections.ObjectModel;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using UnitsNet;


namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality170522: TInequality
    {
        public Variable<double> Phi { get; set; }
        public Variable<Force> Nba { get; set; }
        public Variable<Force> Nuas { get; set; }
        public Variable<Force> Capacity { get; set; }
        public double Utilization { get; private set; }
        /// <summary>
        /// Carries φ's notation but 0.55∙φ as its value. Info therefore reports the combined
        /// factor, while the formula display still shows 0.55 and φ separately.
        /// </summary>
        private Variable<double> phiCombined;
        private const double C0 = 0.55;
        public Inequality170522(Variable<double> phi, Variable<Force> nba, Variable<Force> nuas)
        {
            Reference = "17.5.2.2";
            Phi = phi;
            phiCombined = new Variable<double>()
            {
                Notation = phi.Notation,
                Value = C0*phi.Value
            };
            Nba = nba;
            Nuas = nuas;
            // Notation is composed only when both inputs exist; the value is left for Compare to
            // set.
            Capacity =
                nba != null && phi != null ? 
                new Variable<Force>()
                {
                    Defintion = "",
                    Reference = "",
                    Notation = phi.Notation + " ∙ " + nba.Notation,
                        NotationHTML = phi.NotationHTML + " ∙ " + nba.NotationHTML
                } : new Variable<Force>();
            DisplayArray = new Collection<TNotation>()
            {
                phi,
                nba,
                nuas
            };
            Compare();
        }

        /// <summary>
        /// Nominal is Nba and Factor is the 0.55-scaled φ, so Factor times Nominal equals
        /// Capacity's value.
        /// </summary>
        public UtlizationInfo Info => new UtlizationInfo()
        {
            IsValid = Satisfied,
            Nominal = Nba,
            Demand = Nuas,
            Factor = phiCombined,
            Capacity = Capacity,
            Utilization = Utilization,
        };

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new[]
             {
                Phi.Value.ToString(units.PrecisionFactor),
                Nba.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                Nuas.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce)
            });
        }

        /// <summary>
        /// Prints the constant with two decimals ahead of φ and Nba, which gives "0.55 ∙ φ ∙ Nba ≥
        /// Nuas" in value form.
        /// </summary>
        protected override string Formula(string[] s)
        {
            return $"{C0:F2} ∙ {s[0]} ∙ {s[1]} {Symbol} {s[2]}";
        }

        protected override void Compare()
        {
            // Example: φ = 0.65 and Nba = 20 kip give 0.55 × 0.65 × 20 = 7.15 kip.
            Capacity.Value = C0 * Phi.Value * Nba.Value;
            // A zero or negative capacity reports a utilization of 0 instead of dividing. With
            // Nuas = 6 kip and the 7.15 kip above, utilization is about 0.839.
            Utilization =  (Capacity.Value > Force.Zero) ? Nuas.Value / Capacity.Value : 0.0;
            // A demand equal to the capacity passes and shows ≥ with a utilization of 1.
            if (Capacity.Value >= Nuas?.Value)
            {
                Symbol = "≥";
                Satisfied = true;
            }
            else
            {
                Symbol = "<";
                Message = new Validation()
                {
                    Ignorable = false,
                    Statement = $"Demand Exceeds Capacity, Reduce Demand or Increase Capacity.",
                    Code = ValidationCode.UTIL,
                    Type = ValidationType.STOP,
                    Reference = Reference
                };
            }
        }

        /// <summary>
        /// Same layout as the other capacity checks. The remark id is assigned from index only when
        /// Message exists, and in that case next advances by one so that successive blocks get
        /// distinct ids.
        /// </summary>
        public override (string, string) GetDisplayBlockHTML(TDesignUnits units, int index, out int next)
        {
            string id = string.Empty;
            string note = string.Empty;
            next = index;
            if (Message != null)
            {
                Message.SetDisplayId(index);
                id = Message.DisplayId;
                note = "<div class=\"RemarkBox\"><div class=\"StatementId\">"
                                     + id
                                     + "</div><div class=\"StatementBox\">"
                                     + Message.Statement
                                     + "</div></div>";
                next = next + 1;
            }
            string sub = (Satisfied) ? "Utilization" : "UtilizationOver";
            string display =
                ("<div class=\"ExpressionBox\"><div class=\"ReferenceBox\">"
                                       + Reference
                                       + "</div><div class=\"Indicator\">"
                                       + id
                                       + "</div>"
                                       + "<div class=\"FormulaBox\">"
                                       + "<div class=\"FormulaNotate\">"
                                       + DisplayWithNotation(true)
                                       + "</div>"
                                       + "<div class=\"FormulaValues\">"
                                       + DisplayWithValues(units, true)
                                       + "</div></div>"
                                       + "<div class=\"" + sub + "\">" + $"{Utilization:P2}" + "</div></div>");


            return (display, note);
        }
    }
}
