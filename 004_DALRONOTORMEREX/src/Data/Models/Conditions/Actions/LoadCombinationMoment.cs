/*
 * Sums factored moments into a required strength and renders two text forms of that sum. The
 * constructor stores the factor and torque pairs, evaluates the total, then builds a symbolic line
 * headed "U" and a numeric line headed by the total. Both lines share one formatter that joins the
 * terms with " + ".
 */
using DALRONO.TORMEREX.Data.Models.Evaluations;
using System.Collections.Generic;
using System.Linq;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Actions
{
    public class LoadCombinationMoment
    {
        public LoadCombinationMoment(List<(double, Variable<Torque>)> actions)
        {
            Actions = actions;
            this.Strength = Evaluate();
            DisplayNotation = DisplayWithNotation();
            // The numeric line prints Strength, so this call must come after Evaluate; nothing is
            // recomputed if Actions is replaced later.
            this.DisplayValues = DisplayWithValues();
        }
        public List<(double, Variable<Torque>)> Actions { get; set; }
        public Torque Strength { get; set; }
        public string DisplayNotation { get; set; }
        public string DisplayValues { get; set; }

        private Torque Evaluate()
        {
            // With no pairs the sum stays Torque.Zero, and each display line stops at " = ".
            var result = Torque.Zero;

            foreach ((var factor, var action) in this.Actions)
            {
                result += factor * action.Value;
            }

            return result;
        }

        private string DisplayWithNotation()
        {
            var values = this.Actions.Select(a => (a.Item1.ToString("F1"), a.Item2.Notation)).ToList();

            return DisplayBuilder("U", values);
        }

        private string DisplayWithValues()
        {
            var values = Actions.Select(a => (a.Item1.ToString("F1"), a.Item2.Value.ToString("F1"))).ToList();

            return DisplayBuilder(this.Strength.ToString("F1"), values);
        }

        private static string DisplayBuilder(string strength, ICollection<(string, string)> values)
        {
            var result = strength + " = ";

            var first = true;
            foreach ((var factor, var action) in values)
            {
                // Only the first term omits the leading " + ", so factors 0.9 and 1.0 on values 10
                // and 5 read "0.9 ∙ 10.0 + 1.0 ∙ 5.0".
                result += first ? factor + " ∙ " + action : " + " + factor + " ∙ " + action;
                first = false;
            }

            return result;
        }
    }
}
