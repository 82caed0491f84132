/*
 * Computes Vsa as AseV · Futa and pairs it with an Inequality170712 built from futa and fya. The
 * fya argument is handed only to that inequality and is not kept by this class. Evaluate runs once
 * in the constructor. The HTML display puts the inequality's blocks ahead of this equation's own
 * blocks.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using System.Collections.ObjectModel;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Equation170712A : TEquation
    {
        public Variable<Force> Vsa { get; private set; }

        public Variable<Area> AseV { get; set; }

        public Variable<Pressure> Futa { get; set; }

        public Inequality170712 FutaLimit { get; private set; }

        public Equation170712A(Variable<Area> asev, Variable<Pressure> fya, Variable<Pressure> futa)
        {
            Reference = "17.7.1.2a";

            Vsa = ACI31819CH02.ACI_Vsa;
            Vsa.Value = Force.Zero;
            
            AseV = asev;
            Futa = futa;

            DisplayArray = new Collection<TNotation>() { Vsa, AseV, Futa };

            FutaLimit = new Inequality170712(futa, fya);

            Evaluate(UnitSystem.None);
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[] 
            {
                Vsa.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                AseV.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionSmallArea),
                Futa.Value.ToUnit(units.MeasurePressure).ToString(units.PrecisionPressure)
            });
        }

        protected override string Formula(string[] s)
        {
            return s[0] + " = " + s[1] + " ∙ " + s[2];
        }

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Area times Pressure gives a Force. Example: AseV = 0.334 in² and Futa = 60000 psi
            // give 20040 lbf.
            Vsa.Value = AseV.Value * Futa.Value;
        }

        public override (string, string) GetDisplayBlockHTML(TDesignUnits units, int index, out int next)
        {
            (string Block1, string Block2) = FutaLimit.GetDisplayBlockHTML(units, index, out index);
            (string Block3, string Block4) = base.GetDisplayBlockHTML(units, index, out index);

            next = index;
            return (Block1 + Block3, Block2 + Block4);
        }
    }
}
