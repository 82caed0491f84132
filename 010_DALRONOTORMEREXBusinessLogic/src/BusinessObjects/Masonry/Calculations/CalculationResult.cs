/*
 * Wraps a StrengthResult and turns its per-anchor forces into string columns and rows for display.
 * Px and Py come from the keys of the shear-point dictionary, Vxy, Vx and Vy from its values, and
 * Nz from the axial force list. AnchorRows joins these six lists by index into AnchorRow objects.
 * The tooltip properties read the controlling tension or shear failure mode and store a matching
 * tooltip in Globals.Default before returning it, so reading them changes shared global state.
 * Every list property is recomputed from crResult on each read and nothing is cached.
 */
using Masonry.AC58.Strengths;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DALRONO.TORMEREX.Data.MasonryCalculations;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Solvers.Forces.Shear;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations
{
    [Serializable]
    public class CalculationResult
    {
        #region Public Methods

        /// <summary>
        /// The field is excluded from serialization, so a deserialized instance does not carry the
        /// strength result.
        /// </summary>
        [NonSerialized()]
        private StrengthResult _crResult = new StrengthResult();

        /// <summary>
        /// Starting the event with an empty delegate lets RaisePropertyChanged invoke it without a
        /// null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public StrengthResult crResult
        {
            get
            {
                return _crResult;
            }
            set
            {
                _crResult = value;
                RaisePropertyChanged("crResult");
            }
        }

        public List<string> Px
        {
            get
            {
                // Px returns null when there is no shear data. Its order follows the dictionary's
                // key order, which matches the value order read by Vx, Vy and Vxy, so index i
                // refers to the same anchor in every column.
                var pointDictionary = crResult?.Forces.Shear?.ShearPoints;

                if (pointDictionary is null)
                    return null;
                var ShearPoints = pointDictionary.Keys.ToList();

                // With fixture-local coordinates, the X values are reported as stored, rounded to
                // four decimals.
                if (MasonryCalculator.AnchorCoordinatesAreFixtureLocal)
                    return ShearPoints.Select(P => Math.Round(P.X.Value, 4).ToString()).ToList();
                else
                {
                    // Otherwise X is shifted by the centroid of all anchors: X values 0 and 4 give
                    // a centroid of 2 and the strings "-2" and "2". The Count check keeps Average
                    // from throwing on an empty list.
                    double centroidX = ShearPoints.Count > 0 ? ShearPoints.Average(P => P.X.Value) : 0;

                    return ShearPoints.Select(P => Math.Round(P.X.Value - centroidX, 4).ToString()).ToList();
                }
            }
        }

        public List<string> Py
        {
            get
            {
                var pointDictionary = crResult?.Forces.Shear?.ShearPoints;

                if (pointDictionary is null)
                    return null;
                var ShearPoints = pointDictionary.Keys.ToList();


                if (MasonryCalculator.AnchorCoordinatesAreFixtureLocal)
                    return ShearPoints.Select(P => Math.Round(P.Y.Value, 4).ToString()).ToList();
                else
                {
                    // Y gets the same centroid shift: Y values 1, 2 and 6 average 3 and are
                    // reported as "-2", "-1" and "3".
                    double centroidY = ShearPoints.Count > 0 ? ShearPoints.Average(P => P.Y.Value) : 0;

                    return ShearPoints.Select(P => Math.Round(P.Y.Value - centroidY, 4).ToString()).ToList();
                }
            }
        }

        public List<string> Nz
        {
            get
            {
                // When any link in the chain is missing, Nz returns an empty list rather than
                // null, unlike the shear-based columns.
                return crResult?.Forces?.Axial?.Nz?.ConvertAll(N => N.ToString() ?? " ") ?? new List<string>();
            }
        }

        public List<string> Vx
        {
            get
            {
                // Item2 of each shear tuple is taken as the x component. Vy uses Item3 and Vxy
                // uses Item1.
                ResultForcesShear shear = crResult?.Forces.Shear;
                if (shear is null)
                    return null;
                return shear.ShearPoints.Values.Select(V => V.Item2.ToString()).ToList();
            }
        }

        public List<string> Vy
        {
            get
            {
                ResultForcesShear shear = crResult?.Forces.Shear;
                if (shear is null)
                    return null;
                return shear.ShearPoints.Values.Select(V => V.Item3.ToString()).ToList();
            }
        }

        public List<string> Vxy
        {
            get
            {
                ResultForcesShear shear = crResult?.Forces.Shear;

                if (shear is null)
                    return null;

                return shear.ShearPoints.Values.Select(V => V.Item1.ToString()).ToList();
            }
        }

        public MasonryTensionTooltip TensionTooltip
        {
            get
            {
                // If there is no tension result, or the controlling mode is not one of the five
                // listed, the global is left unchanged and its previous value is returned. N_Bond
                // maps to the Cracked tooltip.
                if (crResult?.Tension != null)
                {
                    switch (crResult.Tension.ControllingFailuremode)
                    {
                        case FailureModeType.N_Breakout:
                            Globals.Default.MasonryTensionTooltip = MasonryTensionTooltip.Concrete;
                            break;
                        case FailureModeType.N_Pullout:
                            Globals.Default.MasonryTensionTooltip = MasonryTensionTooltip.Pullout;
                            break;
                        case FailureModeType.N_Steel:
                            Globals.Default.MasonryTensionTooltip = MasonryTensionTooltip.Steel;
                            break;
                        case FailureModeType.N_Bond:
                            Globals.Default.MasonryTensionTooltip = MasonryTensionTooltip.Cracked;
                            break;
                        case FailureModeType.I_Combination:
                            Globals.Default.MasonryTensionTooltip = MasonryTensionTooltip.Interaction;
                            break;
                    }
                }

                return Globals.Default.MasonryTensionTooltip;
            }
        }

        public MasonryShearTooltip ShearTooltip
        {
            get
            {
                // V_Bearing maps to the TopPlate tooltip. Any mode not listed, or a missing shear
                // result, leaves the global as it was.
                if (crResult?.Shear != null)
                {
                    switch (crResult.Shear.ControllingFailuremode)
                    {
                        case FailureModeType.V_Breakout:
                            Globals.Default.MasonryShearTooltip = MasonryShearTooltip.Concrete;
                            break;
                        case FailureModeType.V_Bearing:
                            Globals.Default.MasonryShearTooltip = MasonryShearTooltip.TopPlate;
                            break;
                        case FailureModeType.V_Steel:
                            Globals.Default.MasonryShearTooltip = MasonryShearTooltip.Steel;
                            break;
                        case FailureModeType.V_Pryout:
                            Globals.Default.MasonryShearTooltip = MasonryShearTooltip.Pryout;
                            break;
                    }
                }

                return Globals.Default.MasonryShearTooltip;
            }
        }

        public List<AnchorRow> AnchorRows
        {
            get
            {
                if(Nz == null)
                {
                    return new List<AnchorRow>();
                }

                // The row count is the shortest of the six columns, so a short column limits the
                // rows instead of causing an index error. For example, 4 axial forces with 3 shear
                // points gives 3 rows, and no shear data at all gives zero rows.
                int count = new[]{
                    Nz?.Count ?? 0,
                    Vx?.Count ?? 0,
                    Vy?.Count ?? 0,
                    Vxy?.Count ?? 0,
                    Px?.Count ?? 0,
                    Py?.Count ?? 0
                }.Min();

                var result = new List<AnchorRow>();
                // Each indexer access reads the property again, so every column is rebuilt from
                // crResult for each row. Anchor numbers start at 1.
                for (int i = 0; i < count; i++)
                {
                
                    result.Add(new AnchorRow
                    {
                        Anchor = i + 1, 
                        Nz = Nz[i],
                        Vx = Vx[i],
                        Vy = Vy[i],
                        Vxy = Vxy[i],
                        Px = Px[i],
                        Py = Py[i]
                    });
                }

                return result;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Only the crResult setter raises this event.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }

    /// <summary>
    /// One display row for an anchor: its 1-based number and the already formatted force and
    /// position strings from CalculationResult.
    /// </summary>
    public class AnchorRow
    {
        public int Anchor { get; set; }
        public string Nz { get; set; }
        public string Vx { get; set; }
        public string Vy { get; set; }
        public string Vxy { get; set; }
        public string Px { get; set; }
        public string Py { get; set; }
    }
}
