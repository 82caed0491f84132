/*
 * Computes a force Na = (ANa / ANao) ∙ PsiEdNa ∙ PsiCpNa ∙ Nba, scaling a basic force by an area
 * ratio and two factors. The single constructor takes every input as a Variable object and maps
 * the positional parameters onto named properties. It then zeroes the output, builds the display
 * list and evaluates once.
 */
#nullable enable annotations
using System.Collections.ObjectModel;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using static UnitsNet.Force;
using static UnitsNet.Units.ForceUnit;
using static DALRONO.TORMEREX.Data.Models.UnitSystem;
using static UnitsNet.Area;


namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations;

public  class Equation170651A : TEquation
    {
        /// <summary>
        /// Parameter order carries the meaning: a1 becomes ANa, a2 ANao, p1 PsiEdNa and p2 PsiCpNa;
        /// swapping a1 and a2 inverts the area ratio.
        /// </summary>
        public Equation170651A(Variable<Area> a1, Variable<Area> a2, Variable<double> p1, Variable<double> p2, Variable<Force> nba)
        {
            Reference = "17.6.5.1a";
            Na = ACI31819CH02.ACI_Na;
            Na.Value = Force.Zero;
            ANa = a1;
            ANao = a2;
            PsiEdNa = p1;
            PsiCpNa = p2;
            Nba = nba;
            
            DisplayArray = new Collection<TNotation>
            {
                Na, ANa, ANao, PsiEdNa, PsiCpNa, Nba
            };
            
            Evaluate(None);
        }

        #region Output Properties

        public Variable<Force> Na { get; private set; }
        #endregion

        #region Input Properties

        public Variable<Area> ANa { get; set; }
        public Variable<Area> ANao { get; set; }
        public Variable<double> PsiEdNa { get; set; }
        public Variable<double> PsiCpNa { get; set; }
        public Variable<Force> Nba { get; set; }
        

        #endregion

        #region Methods

        public override string DisplayWithValues(TDesignUnits units, bool html = false) => Formula(
                Na.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                ANa.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea),
                ANao.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea),
                PsiEdNa.Value.ToString(units.PrecisionFactor),
                PsiCpNa.Value.ToString(units.PrecisionFactor),
                Nba.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce));
                

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Area divided by Area gives a plain double. Example: ANa = 60 in², ANao = 80 in²,
            // factors 0.9 and 1.0 and Nba = 20 kip give 0.75 ∙ 0.9 ∙ 1.0 ∙ 20 = 13.5 kip. A zero
            // ANao gives an infinite or NaN ratio rather than an exception.
            Na.Value = (ANa.Value / ANao.Value) * PsiEdNa.Value *  PsiCpNa.Value * Nba.Value;
        }


        /// <summary>
        /// Placeholders follow DisplayWithValues order, s[0] Na through s[5] Nba, and the factors
        /// after the ratio are separated only by spaces.
        /// </summary>
        protected override string Formula(string[] s) =>
            $"{s[0]} = {s[1]} / {s[2]} {s[3]} {s[4]} {s[5]}";

        #endregion
    }
