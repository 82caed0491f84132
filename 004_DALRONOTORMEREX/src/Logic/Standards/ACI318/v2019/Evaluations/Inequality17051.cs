/*
 * Compares the factored strength φ∙Sn with the demand U and reports their ratio as a utilization.
 * The constructor builds a Capacity variable whose notation and value combine φ and Sn, lists φ,
 * Sn and U for notation display, and then runs Compare. Compare sets Utilization, Symbol,
 * Satisfied and, on failure, a STOP message. GetDisplayBlockHTML later turns these into an HTML
 * formula block plus an optional remark box, numbering the remark from the index the caller passes
 * in.
 */
using System.Collections.ObjectModel;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality17051: TInequality
    {
        public Variable<double> Phi { get; set; }
        public Variable<Force> Sn { get; set; }
        public Variable<Force> U { get; set; }
        public Variable<Force> Capacity { get; set; }
        /// <summary>
        /// Demand over factored capacity; values above 1 mean U exceeds φ∙Sn, and the value is 0
        /// when Sn is zero.
        /// </summary>
        public double Utilization { get; private set; }

        public Inequality17051(Variable<double> phi, Variable<Force> sn, Variable<Force> u, string refer)
        {
            Reference = refer;
            Phi = phi;
            Sn = sn;
            U = u;
            // Capacity is computed once here from the constructor inputs, and Compare does not
            // recompute it.
            Capacity = new Variable<Force>()
            {
                Defintion = "",
                Reference = "",
                Notation = phi.Notation + " ∙ " + sn.Notation,
                NotationHTML = phi.NotationHTML + " ∙ " + sn.NotationHTML,
                Value = phi.Value * sn.Value
            };
            // The order φ, Sn, U matches the order of the values that DisplayWithValues hands to
            // Formula.
            DisplayArray = new Collection<Data.Models.Interfaces.TNotation>()
            {
                Phi,
                Sn,
                U
            };
            Compare();
        }
        /// <summary>
        /// Built fresh on each read, so it reflects the current Satisfied and Utilization.
        /// </summary>
        public UtlizationInfo Info => new UtlizationInfo()
        {
            IsValid = Satisfied,
            Nominal = Sn,
            Demand = U,
            Factor = Phi,
            Capacity = Capacity,
            Utilization = Utilization,
        };

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new[]
            {
                Phi.Value.ToString(units.PrecisionFactor),
                Sn.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                U.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce)
            });
        }
        protected override string Formula(string[] s)
        {
            return s[0] + " ∙ " + s[1] + " " + Symbol + " " + s[2];
        }

        protected override void Compare()
        {
            // Zero nominal strength would divide by zero, so utilization is reported as 0 instead.
            // The pass/fail test below still runs and fails for any positive demand.
            if (Sn.Value.Value == Force.Zero.Value)
            {
                Utilization = 0;
            }
            else
            {
                // Force divided by Force gives a plain ratio: φ = 0.75, Sn = 10 kip and U = 6 kip
                // give 6 / 7.5 = 0.80.
                Utilization = U.Value/(Phi.Value*Sn.Value);
            }

            // Equality counts as passing, so U exactly equal to φ∙Sn is satisfied with a
            // utilization of 1.
            if (Phi.Value*Sn.Value >= U.Value)
            {
                Symbol = "≥";
                Satisfied = true;
            }
            else
            {
                Symbol = "<";
                Satisfied = false;
                // The failure is not ignorable and carries the UTIL code and STOP type, unlike the
                // SOFT and NOTE messages of the range checks.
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
        /// Returns the formula block and a separate remark block. next is index + 1 when a message
        /// was numbered and index otherwise, so callers can feed it into the next block.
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
            // The CSS class switches to the over-utilization style when the check failed. P2
            // prints the ratio as a percentage with two decimals, so 0.8 prints as 80.00 with a
            // percent sign.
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
