#nullable enable annotations
using System.Collections.ObjectModel;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;


using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using static UnitsNet.Pressure;
using static UnitsNet.Force;
using static DALRONO.TORMEREX.Data.Models.UnitSystem;


namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    /// <summary>
    /// Basic pullout strength of a headed anchor: Np = 8 ∙ Abrg ∙ f'c.
    /// </summary>
    public class Equation1706322A: TEquation
    {
        private const double C0 = 8.0;

        #region Constructor

        public Equation1706322A(Variable<Pressure> fpc, Variable<Area> abrg)
        {
            // store info based upon code reference    
            Reference = "17.6.3.2.2a";
            // initialize results - not really needed since this is calculated unless user enters.  In that case not calc. 0.0 is ok
            Np = ACI31819CH02.ACI_Np;
            Np.Value = Force.Zero;

            Fpc = fpc;
            Abrg = abrg;
            
            // Create a collection for display of this equation
            DisplayArray = new Collection<TNotation>
            {
                Np, Abrg, Fpc
            };
            // Perform evaluation based upon established inputs (if any).  Constructor will have no values, but other supporting code may have set some...  
            Evaluate(None);
        }

        #endregion
        

        #region Properties

        public Variable<Pressure> Fpc { get; set; }
        public Variable<Area> Abrg { get; set; }

        public Variable<Force> Np { get; private set; }

        #endregion

        #region Methods

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
            => Formula(
                Np.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                Abrg.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionSmallArea),
                Fpc.Value.ToUnit(units.MeasurePressure).ToString(units.PrecisionPressure));

        protected override void Evaluate(UnitSystem unitSystem)
        {

            // UnitsNet carries the units through, so any input units work; e.g. 1 in² at 4000 psi
            // gives 32000 lbf.
            Np.Value = C0 * Abrg.Value * Fpc.Value;
            
        }

        /// <summary>
        /// The constant is printed from C0 so the displayed formula cannot drift from the computed
        /// one.
        /// </summary>
        protected override string Formula(string []s) => $"{s[0]} = {C0:F0} ∙ {s[1]} ∙ {s[2]} ";


        #endregion
    }
}
