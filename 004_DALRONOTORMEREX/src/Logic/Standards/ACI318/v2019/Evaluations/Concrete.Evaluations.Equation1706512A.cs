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
    // 17.6.5.1.2(a)
    public class Equation1706512A: TEquation
    {

        #region Constructor

        /// <summary>
        /// Projected influence area of a single bonded anchor: ANao = (2 ∙ cNa)².
        /// </summary>
        public Equation1706512A(Variable<Length> cNa)
        {
            // store info based upon code reference    
            Reference = "17.6.5.1.2a";
            // initialize results - not really needed since this is calculated unless user enters.  In that case not calc. 0.0 is ok
            Anao = ACI31819CH02.ACI_ANao;
            Anao.Value = Area.Zero;
            
            CNa = cNa;

            // Create a collection for display of this equation
            DisplayArray = new Collection<TNotation>
            {
                Anao, CNa
            };
            // Perform evaluation based upon established inputs (if any).  Constructor will have no values, but other supporting code may have set some...  
            Evaluate(None);
        }

        #endregion

        #region Properties

        public Variable<Area> Anao { get; private set; }

        public Variable<Length> CNa { get; set; }

        #endregion

        #region Methods

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
            => Formula(
                Anao.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea),
                CNa.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength));

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Length times length yields an Area through UnitsNet; e.g. cNa = 5 in gives 100 in².
            Anao.Value = 2.0 * CNa.Value * (2.0 * CNa.Value);
        }

        protected override string Formula(string []s) => $"{s[0]} = (2 ∙ {s[1]})²";

        #endregion
    }
}
