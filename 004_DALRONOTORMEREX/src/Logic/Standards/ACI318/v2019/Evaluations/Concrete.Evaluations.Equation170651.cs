#nullable enable annotations
using UnitsNet;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using static UnitsNet.Force;
using static UnitsNet.Units.ForceUnit;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    /// <summary>
    /// Placeholder with an empty reference and no inputs, outputs or evaluation.
    /// </summary>
    public class Equation170651 : TEquation
    {
        #region Constructor

        public Equation170651()
        {
            // store info based upon code reference    
            Reference = "";

        }

        #endregion
    }
}
