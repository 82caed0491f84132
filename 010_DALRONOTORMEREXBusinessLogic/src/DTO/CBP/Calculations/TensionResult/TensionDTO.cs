/*
 * Gathers ten tension result objects under TensionDTO and derives the governing ratio from a
 * subset of them by reflection. DCR compares Steel, Breakout, Pullout, Blowout, Bond,
 * BondSustained and Split. TensionTooltip compares a preset-dependent subset, stores the winner in
 * Globals.Default.TensionTooltip and returns it. UtilizationForReport calls DCR and flags the
 * first child whose ratio equals it, and ResetDCR zeroes ratios on a partly different list. Every
 * child is built in the constructor so the reflective reads find non-null objects, and each listed
 * child type needs a DCR that converts to double and, for ResetDCR, accepts a double.
 */
using System;
using System.Linq;
using DALRONO.TORMEREX.Shared;
using System.Collections.Generic;
using System.Reflection;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.Calculations.TensionResult
{
    public class TensionDTO
    {
        public TensionDTO()
        {
            Steel = new SteelDTO();
            Pullout = new PulloutDTO();
            Bond = new BondDTO();
            BondSustained = new BondSustainedDTO();
            BondPryout = new BondPryoutDTO();
            Breakout = new BreakoutDTO();
            Blowout = new BlowoutDTO();
            BreakoutPryout = new BreakoutPryoutDTO();
            Seismic = new SeismicDTO();
            Split = new SplitDTO();
        }

        /// <summary>
        /// Returns the largest DCR among the listed modes. A property is picked when its property
        /// name equals a list entry. If nothing matches, Max on the empty
        /// collection throws. Entries are keyed by property name, so each mode appears once.
        /// </summary>
        public double DCR
        {
            get
            {
                var _dcrList = new Dictionary<string, double>();
                // Seismic, BondPryout and BreakoutPryout are not listed, so their ratios never
                // affect this maximum.
                var _dcrProperties = new List<string> {"Steel", "Breakout", "Pullout", "Blowout", "Bond", "BondSustained", "Split"};
                PropertyInfo[] properties = GetType().GetProperties();
                foreach (var prop in properties)
                {
                    if (_dcrProperties.Exists(a => a == prop.Name))
                    {
                        var obj = GetType().GetProperty(prop.Name).GetValue(this);
                        _dcrList.Add(prop.Name, Convert.ToDouble(obj.GetType().GetProperty("DCR").GetValue(obj)));
                    }
                }
                return _dcrList.Values.Max();
            }
        }

        public TensionTooltip TensionTooltip
        {
            get
            {
                var _dcrList = new Dictionary<string, double>();
                var _dcrProperties = new List<string>();

                // CastInBolt and CastInStud share one list, and PostInstalledMasonry considers
                // only Steel, Breakout and Pullout. Every branch lists Steel, so the Aggregate
                // below never runs on an empty set.
                switch (Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.PostInstalledProfis:
                        _dcrProperties = new List<string> { "Steel", "Breakout", "Pullout","Split", "Bond"};
                        break;
                    case DesignPresets.PostInstalledMasonry:
                        _dcrProperties = new List<string> { "Steel", "Breakout", "Pullout" };
                        break;
                    case DesignPresets.CastInBolt:
                    case DesignPresets.CastInStud:
                        _dcrProperties = new List<string> { "Steel", "Breakout", "Pullout","Bond","Blowout" };
                        break;
                    default:
                        _dcrProperties = new List<string> { "Steel", "Breakout", "Pullout", "Blowout", "Bond", "BondSustained", "Split" };
                        break;
                }
               

                PropertyInfo[] properties = GetType().GetProperties();
                foreach (var prop in properties)
                {
                    if (_dcrProperties.Exists(a => a == prop.Name))
                    {
                        var obj = GetType().GetProperty(prop.Name).GetValue(this);
                        _dcrList.Add(prop.Name, Convert.ToDouble(obj.GetType().GetProperty("DCR").GetValue(obj)));
                    }
                }
                // On a tie the later-added entry wins, because the left pair is kept only when
                // strictly larger. The winning name must parse as a TensionTooltip member, or
                // Enum.Parse throws ArgumentException.
                var max = _dcrList.Aggregate((x, y) => x.Value > y.Value ? x : y);
                TensionTooltip tooltip = (TensionTooltip)Enum.Parse(typeof(TensionTooltip), max.Key.ToString());
                // The getter overwrites the shared Globals.Default.TensionTooltip on every read.
                Globals.Default.TensionTooltip = tooltip;
                return Globals.Default.TensionTooltip;
            }
        }

        public SteelDTO Steel { get; set; }
        public PulloutDTO Pullout { get; set; }
        public BondDTO Bond { get; set; }
        public BreakoutDTO Breakout { get; set; }
        public BondSustainedDTO BondSustained { get; set; }
        public BondPryoutDTO BondPryout { get; set; }
        public BlowoutDTO Blowout { get; set; }
        public BreakoutPryoutDTO BreakoutPryout { get; set; }
        public SeismicDTO Seismic { get; set; }
        public SplitDTO Split { get; set; }

        public void UtilizationForReport()
        {
            // Children are tested in the order Steel, Split, Breakout, Seismic, Pullout, Bond,
            // BondSustained, Blowout, stopping at the first exact match. Seismic is tested even
            // though DCR ignores it, so it is flagged only when its value happens to equal the
            // maximum and no earlier child matched. Flags from earlier calls stay set.
            var dcr = this.DCR;
            if (dcr == this.Steel.DCR)
            {
                this.Steel.IsReported = true;
                return;
            }
            if (dcr == this.Split.DCR)
            {
                this.Split.IsReported = true;
                return;
            }
            if (dcr == this.Breakout.DCR)
            {
                this.Breakout.IsReported = true;
                return;
            }
            if (dcr == this.Seismic.DCR)
            {
                this.Seismic.IsReported = true;
                return;
            }
            if (dcr == this.Pullout.DCR)
            {
                this.Pullout.IsReported = true;
                return;
            }
            if (dcr == this.Bond.DCR)
            {
                this.Bond.IsReported = true;
                return;
            }
            if (dcr == this.BondSustained.DCR)
            {
                this.BondSustained.IsReported = true;
                return;
            }
            if (dcr == this.Blowout.DCR)
            {
                this.Blowout.IsReported = true;
                return;
            }
        }

        public void ResetDCR()
        {
            // Only these six children are zeroed. Split, Seismic, BondPryout and BreakoutPryout
            // keep their DCR values, and Split's value still feeds DCR and UtilizationForReport.
            var _dcrProperties = new List<string> { "Steel", "Breakout", "Pullout", "Blowout", "Bond", "BondSustained"};
            PropertyInfo[] properties = GetType().GetProperties();
            foreach (var prop in properties)
            {
                if (_dcrProperties.Exists(a => a == prop.Name))
                {
                    var obj = GetType().GetProperty(prop.Name).GetValue(this);
                    obj.GetType().GetProperty("DCR").SetValue(obj, 0d);
                }
            }
        }
    }
}
