/*
 * Groups ten tension result objects, all created in the constructor, and determines which one
 * governs. DCR and TensionTooltip read each child's DCR through reflection by matching property
 * names against string lists. UtilizationForReport flags one child whose ratio equals DCR, and
 * ResetDCR writes zero back the same way. BondPryout and BreakoutPryout appear in none of these
 * lists and take no part in the selection.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.TensionResult
{
    public class TensionDTO
    {

        /// <summary>
        /// Creating every child here matters because the reflection loops and UtilizationForReport
        /// dereference them; a child later set to null makes those members throw.
        /// </summary>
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
        /// Highest utilisation across the listed tension modes, whatever the design preset.
        /// Properties are matched by their property name, so renaming a property silently drops it
        /// from this list.
        /// </summary>
        public double DCR
        {
            get
            {
                var DCRs = new Dictionary<string, double>();
                var tusiNames = new List<string>()
                {"Steel", "Breakout", "Pullout", "Blowout", "Bond", "BondSustained", "Split"};
                var props = this.GetType().GetProperties();
                foreach (var prop in props)
                {
                    // Property names are unique, so Dictionary.Add never meets a duplicate key.
                    if (tusiNames.Exists(a => a == prop.Name))
                    {
                        var propVal = this.GetType().GetProperty(prop.Name).GetValue(this);
                        // The (double) cast unboxes, so each listed child's DCR must be declared
                        // as double.
                        DCRs.Add(prop.Name, (double)propVal.GetType().GetProperty("DCR").GetValue(propVal));
                    }
                }
                return DCRs.Values.Max();
            }
        }
        /// <summary>
        /// Reading this property writes the chosen mode to Globals.Default.TensionTooltip before
        /// returning it, so each read changes shared state.
        /// </summary>
        public TensionTooltip TensionTooltip
        {
            get
            {
                var DCRs = new Dictionary<string, double>();

                List<string> tusiNames = new List<string>();
                // Each preset limits which modes may govern. For example, the DALRONO preset only
                // compares steel, breakout and pullout.
                switch (Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.Masonry_Grouted_SS:
                        tusiNames = new List<string>()
                        {"Steel", "Breakout", "Pullout", "Split", "Bond"};
                        break;
                    case DesignPresets.Masonry_DALRONO:
                        tusiNames = new List<string>()
                        {"Steel", "Breakout", "Pullout" };
                        break;
                    // These two presets share one list through case fall-through; the default list
                    // is the same seven-mode list that DCR uses.
                    case DesignPresets.Masonry_Anchor_Test_Qualification:
                    case DesignPresets.Masonry_Post_Install_Anchor:
                        tusiNames = new List<string>()
                        {"Steel", "Breakout", "Pullout", "Bond", "Blowout" };
                        break;
                    case DesignPresets.Masonry_Unreinforced_SS:
                        tusiNames = new List<string>()
                        {"Steel", "Breakout", "Pullout", "Split", "Bond" };
                        break;
                    default:
                        tusiNames = new List<string>()
                        {"Steel", "Breakout", "Pullout", "Blowout", "Bond", "BondSustained", "Split"};
                        break;
                }

                var props = this.GetType().GetProperties();
                foreach (var prop in props)
                {
                    if (tusiNames.Exists(a => a == prop.Name))
                    {
                        var propVal = this.GetType().GetProperty(prop.Name).GetValue(this);
                        DCRs.Add(prop.Name, (double)propVal.GetType().GetProperty("DCR").GetValue(propVal));
                    }
                }

                // Aggregate keeps x only when it is strictly greater, so on a tie the later pair
                // in GetProperties order wins; e.g. Steel 0.5 and Bond 0.5 resolve to whichever of
                // the two is enumerated later. The dictionary is never empty here, because every
                // list includes Steel.
                var highestDcr = DCRs.Aggregate((x, y) => x.Value > y.Value ? x : y);

                // Each listed property name must also be a member name of TensionTooltip, or
                // Enum.Parse throws.
                var tensionActiveTooltip = (TensionTooltip)Enum.Parse(typeof(TensionTooltip), highestDcr.Key.ToString());

                Globals.Default.TensionTooltip = tensionActiveTooltip;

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
        /// <summary>
        /// Tests children in a fixed order (Steel, Split, Breakout, Seismic, Pullout, Bond,
        /// BondSustained, Blowout) and flags only the first whose ratio equals DCR. Seismic is not
        /// among the modes DCR compares, so it is flagged only when its ratio equals the maximum of
        /// the others and Steel, Split and Breakout do not match. Example: Steel 0.3, Breakout 0.9
        /// and Pullout 0.9 flag Breakout. Earlier flags are never cleared here, and presets play no
        /// part, so the flagged mode can differ from TensionTooltip.
        /// </summary>
        public void UtilizationForReport()
        {
            var dCR = DCR;
            if (dCR == Steel.DCR)
            {
                Steel.IsReported = true;
            }
            else if (dCR == Split.DCR)
            {
                Split.IsReported = true;
            }
            else if (dCR == Breakout.DCR)
            {
                Breakout.IsReported = true;
            }
            else if (dCR == Seismic.DCR)
            {
                Seismic.IsReported = true;
            }
            else if (dCR == Pullout.DCR)
            {
                Pullout.IsReported = true;
            }
            else if (dCR == Bond.DCR)
            {
                Bond.IsReported = true;
            }
            else if (dCR == BondSustained.DCR)
            {
                BondSustained.IsReported = true;
            }
            else if (dCR == Blowout.DCR)
            {
                Blowout.IsReported = true;
            }
        }

        /// <summary>
        /// Zeroes the stored ratio of each listed mode through reflection.
        /// </summary>
        public void ResetDCR()
        {
            // Split, Seismic and the two pryout children keep their ratios, so DCR can stay
            // non-zero after this call when Split's ratio is non-zero.
            var tusiNames = new List<string>() { "Steel",
                "Breakout", "Pullout", "Blowout", "Bond", "BondSustained" };
            var props = this.GetType().GetProperties();
            foreach (var prop in props)
            {
                if (tusiNames.Exists(a => a == prop.Name))
                {
                    var propVal = this.GetType().GetProperty(prop.Name).GetValue(this);
                    // The 0d literal matters, because a boxed int would make SetValue throw
                    // ArgumentException on a double property.
                    propVal.GetType().GetProperty("DCR").SetValue(propVal, 0d);
                }
            }
        }
    }
}
