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
    /// Basic pullout strength of a hooked anchor: Np = 0.9 ∙ f'c ∙ eh ∙ da, valid only when eh lies
    /// in the range checked by Inequality1706322.
    /// </summary>
    public class Equation1706322B: TEquation
    {
        private const double C0 = 0.9;
        #region Constructor

        public Equation1706322B(Variable<Pressure> fpc, Variable<Length> eh, Variable<Length> da)
        {
            // store info based upon code reference    
            Reference = "17.6.3.2.2b";
            // initialize results - not really needed since this is calculated unless user enters.  In that case not calc. 0.0 is ok
            Np = ACI31819CH02.ACI_Np;
            Np.Value = Force.Zero;

            Fpc = fpc;
            Eh = eh;
            Da = da;
            // The range check is built over the same variable instances, so it sees the values
            // Evaluate reads.
            EhRange = new Inequality1706322(Da, Eh);
            
            // Create a collection for display of this equation
            DisplayArray = new Collection<TNotation>
            {
                Np, Eh, Da, Fpc
            };
            // Perform evaluation based upon established inputs (if any).  Constructor will have no values, but other supporting code may have set some...  
            Evaluate(None);
        }

        #endregion

        #region Properties

        public Variable<Pressure> Fpc { get; set; }
        public Variable<Length> Eh { get; set; }
        public Variable<Length> Da { get; set; }

        public Variable<Force> Np { get; private set; }

        public Inequality1706322 EhRange { get; private set; }

        #endregion

        #region Methods

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
            => Formula(
                Np.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                Eh.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Da.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Fpc.Value.ToUnit(units.MeasurePressure).ToString(units.PrecisionPressure));

        protected override void Evaluate(UnitSystem unitSystem)
        {

            // Outside the permitted hook length the strength is reported as zero rather than an
            // extrapolated value; e.g. 0.9 ∙ 4000 psi ∙ 4.5 in ∙ 0.5 in gives 8100 lbf when
            // satisfied.
            Np.Value = EhRange.Satisfied
                ? C0 * Fpc.Value * (Eh.Value * Da.Value)
                : Force.Zero;
            
        }

        protected override string Formula(string []s) => $"{s[0]} = {C0:F1} ∙ {s[1]} ∙ {s[2]} ∙ {s[3]} ";


        #endregion
    }
}
