/*
 * Holds seismic input and output data as plain property classes. ConditionSeismic pairs a seismic
 * design category with one tension load model and one shear load model, and ResultSeismic exposes
 * utilization info plus equation and reference text through IResultSet.
 */
using System.Collections.Generic;
using UnitsNet;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019
{
    #region input data

    public class ConditionSeismic
    {
        public SDC Category { get; set; }

        /// <summary>
        /// Both load models start as new instances, so Tension and Shear are non-null unless a
        /// caller assigns null.
        /// </summary>
        public SeismicModelN Tension { get; set; } = new SeismicModelN();

        public SeismicModelV Shear { get; set; } = new SeismicModelV();
    }

    #endregion

    #region output data

    public class ResultSeismic:IResultSet
    {
        /// <summary>
        /// Defaults are a new info object and empty strings, so reading a result before it is
        /// filled gives blank text, not null.
        /// </summary>
        public UtlizationInfo Info { get; set; } = new UtlizationInfo();
        
        public string Equations { get; set; } = string.Empty;
        
        public string References { get; set; } = string.Empty;

        public void SetDisplayValues(TDesignUnits units)
        {
        }
    }

    #endregion

    #region load models

    public class SeismicModelN
    {
        public double LoadPercent { get; set; } //ACI seismic percent load side = 1 - load

        public SeismicDuctilityMode DuctilityMode { get; set; } //ductility mode
        
        public Force Nsa { get; set; } //steel strength

        /// <summary>
        /// This list has no initializer and stays null until assigned, so set or check it before
        /// enumerating.
        /// </summary>
        public List<Force> ConcreteStrengths { get; set; } //all concrete strength

        public Length Diameter { get; set; } //element diameter

        public Length StretchLength { get; set; }
    }

    public class SeismicModelV
    {
        public double LoadPercent { get; set; } //ACI seismic percent load side = 1 - load

        public SeismicDuctilityMode DuctilityMode { get; set; } //ductility mode
    }

    #endregion
}
