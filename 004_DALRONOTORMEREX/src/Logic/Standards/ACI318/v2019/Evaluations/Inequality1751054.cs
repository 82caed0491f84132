/*
 * Checks a demand against 0.75 · φ · Sn. The constructor stores φ, Sn and U, builds a Capacity
 * variable from them, and runs Compare, which sets the utilization, the comparison symbol and
 * Satisfied. Info packages these into a new UtlizationInfo each time it is read, and the display
 * methods print the factored product beside the demand.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using System.Runtime.CompilerServices;
using UnitsNet;
using UnitsNet.Units;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality1751054 : TInequality
    {
        private readonly double C0 = 0.75;

        public Variable<double> Phi { get; set; }
        public Variable<Force> Sn { get; set; }
        public Variable<Force> U { get; set; }
        public Variable<Force> Capacity { get; set; }

        public double Utilization { get; private set; }
        /// <summary>
        /// A fresh object is built on every read, so it reflects the current Satisfied and
        /// Utilization values.
        /// </summary>
        public UtlizationInfo Info => new()
        {
            IsValid = Satisfied,
            Nominal = Sn,
            Demand = U,
            Factor = Phi,
            Capacity = Capacity,
            Utilization = Utilization
        };

        public Inequality1751054(Variable<double> phi, Variable<Force> sn, Variable<Force> u, string refer)
        {
            Reference = refer;

            Phi = phi;
            Sn = sn;
            U = u;

            // Value is computed once, from the inputs given to the constructor. Changing Phi or Sn
            // afterwards does not update Capacity.Value.
            Capacity = new()
            {
                Defintion = "",
                Reference = "",
                Notation = phi.Notation + " ∙ " + sn.Notation,
                NotationHTML = phi.NotationHTML + " ∙ " + sn.NotationHTML,
                Value = C0 * phi.Value * sn.Value
            };

            // Capacity is not part of DisplayArray; only the three inputs are listed.
            DisplayArray = [Phi, Sn, U];

            Compare();
        }

        protected override void Compare()
        {
            // A zero Sn gives a utilization of 0 instead of dividing by zero. In that case the
            // check still fails for any positive U, because 0 ≥ U is then false.
            if (Sn.Value == Force.Zero)
            {
                Utilization = 0;
            }
            else
            {
                // For example, φ = 0.65, Sn = 10 kN and U = 4 kN give a capacity of 0.75 · 0.65 ·
                // 10 = 4.875 kN and a utilization of 4 / 4.875 ≈ 0.82.
                Utilization = U.Value / (C0 * Phi.Value * Sn.Value);
            }
                
            // Equality counts as passing, so a utilization of exactly 1 is satisfied.
            if (C0 * Phi.Value * Sn.Value >= U.Value)
            {
                Symbol = "≥";
                Satisfied = true;
            }
            else
            {
                Symbol = "<";
                Satisfied = false;
            }
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula([
                Phi.Value.ToString(units.PrecisionFactor),
                Sn.Value.ToUnit(units.MeasureForce).ToString(),
                U.Value.ToUnit(units.MeasureForce).ToString()
                ]);
        }

        protected override string Formula(string[] s)
        {
            // C0 is printed with two decimals, so the line reads 0.75 · φ · Sn followed by the
            // symbol and the demand.
            return $"{C0:F2} ∙ {s[0]} ∙ {s[1]} {Symbol} {s[2]}";
        }
    }
}
