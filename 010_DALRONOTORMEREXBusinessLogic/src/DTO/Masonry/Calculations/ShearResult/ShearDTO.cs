/*
 * Groups the breakout, pryout, steel and steel-lever shear results and picks the one that governs.
 * The constructor creates all four children, and the reflection-based members rely on them. DCR
 * and ShearTooltip read each child's DCR property by matching property names against a string
 * list, UtilizationForReport flags the child whose ratio equals DCR, and ResetDCR writes 0 back
 * through the same lookup. Children can be replaced through public setters, and a null child makes
 * these members throw.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.ShearResult
{
    public class ShearDTO
    {
        public ShearDTO()
        {
            Breakout = new BreakoutDTO();
            Pryout = new PryoutDTO();
            Steel = new SteelDTO();
            SteelLever = new SteelLeverDTO();
        }
        /// <summary>
        /// Highest utilisation of the four shear modes, matched by property name. Each type
        /// needs a double "DCR" property, and Max throws if none match.
        /// </summary>
        public double DCR
        {
            get
            {
                var DCRs = new Dictionary<string, double>();
                var tusiNames = new List<string>()
                { "Steel", "SteelLever", "Breakout", "Pryout" };
                // GetProperties also returns DCR, ShearTooltip and the child properties, but only
                // properties whose names are in the list have their getters called, so this getter
                // never calls itself.
                var props = this.GetType().GetProperties();
                foreach (var prop in props)
                {
                    if (tusiNames.Exists(a=>a == prop.Name))
                    {
                        var propVal = this.GetType().GetProperty(prop.Name).GetValue(this);
                        // The (double) cast unboxes the child's DCR, so that property must be
                        // declared exactly as double or the cast throws InvalidCastException.
                        DCRs.Add(prop.Name, (double)propVal.GetType().GetProperty("DCR").GetValue(propVal));
                    }
                }
                return DCRs.Values.Max();
            }
        }
        /// <summary>
        /// Chooses the governing shear mode for the active preset and writes it to the global
        /// ShearTooltip, so reading this property mutates shared state. Under the DALRONO preset
        /// only steel is considered.
        /// </summary>
        public ShearTooltip ShearTooltip
        {
            get
            {
                var DCRs = new Dictionary<string, double>();

                List<string> tusiNames = new List<string>();
                // The default list matches the Grouted and Unreinforced lists; only the DALRONO
                // and Post_Install_Anchor presets narrow the choice, the latter by leaving out
                // SteelLever.
                switch (Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.Masonry_Grouted_SS:
                        tusiNames = new List<string>()
                        { "Steel", "SteelLever", "Pryout", "Breakout" };
                        break;
                    case DesignPresets.Masonry_DALRONO:
                        tusiNames = new List<string>()
                        { "Steel" };
                        break;
                    case DesignPresets.Masonry_Anchor_Test_Qualification:
                        tusiNames = new List<string>()
                        { "Steel", "SteelLever", "Pryout", "Breakout" };
                        break;
                    case DesignPresets.Masonry_Post_Install_Anchor:
                        tusiNames = new List<string>()
                        { "Steel", "Breakout", "Pryout"};
                        break;
                    case DesignPresets.Masonry_Unreinforced_SS:
                        tusiNames = new List<string>()
                        { "Steel", "SteelLever", "Pryout", "Breakout"};
                        break;
                    default:
                        tusiNames = new List<string>()
                        { "Steel", "SteelLever", "Breakout", "Pryout" };
                        break;
                }

                var props = this.GetType().GetProperties();
                foreach (var prop in props)
                {
                    if (tusiNames.Exists(a=>a== prop.Name))
                    {
                        var propVal = this.GetType().GetProperty(prop.Name).GetValue(this);
                        DCRs.Add(prop.Name, (double)propVal.GetType().GetProperty("DCR").GetValue(propVal));
                    }
                }

                // Ties go to the later entry in reflection order. The property name must parse as a
                // ShearTooltip member.
                var highestDcr = DCRs.Aggregate((x, y) => x.Value > y.Value ? x : y);

                var tensionActiveTooltip = (ShearTooltip)Enum.Parse(typeof(ShearTooltip), highestDcr.Key.ToString());

                Globals.Default.ShearTooltip = tensionActiveTooltip;

                return Globals.Default.ShearTooltip;
            }
        }

        public BreakoutDTO Breakout { get; set; }
        public PryoutDTO Pryout { get; set; }
        public SteelDTO Steel { get; set; }
        public SteelLeverDTO SteelLever { get; set; }
        /// <summary>
        /// Flags exactly one child: the first, in the order Steel, SteelLever, Breakout, Pryout,
        /// whose ratio equals DCR. Exact equality holds because DCR returns one of these same
        /// stored doubles. Example: Steel 0.4, SteelLever 0.6, Breakout 0.6 and Pryout 0.2 give DCR
        /// 0.6 and flag only SteelLever. Flags set by earlier calls are not cleared, and the choice
        /// uses all four modes whatever the preset, so it can differ from ShearTooltip.
        /// </summary>
        public void UtilizationForReport()
        {
            var dCR = DCR;
            if (dCR == Steel.DCR)
            {
                Steel.IsReported = true;
            }
            else if (dCR == SteelLever.DCR)
            {
                SteelLever.IsReported = true;
            }
            else if (dCR == Breakout.DCR)
            {
                Breakout.IsReported = true;
            }
            else if (dCR == Pryout.DCR)
            {
                Pryout.IsReported = true;
            }
        }

        /// <summary>
        /// Zeroes each child's DCR through reflection, which requires each child's DCR property to
        /// be writable.
        /// </summary>
        public void ResetDCR()
        {
            var tusiNames = new List<string>() { "Steel", "SteelLever",
                "Breakout", "Pryout" };
            var props = this.GetType().GetProperties();
            foreach (var prop in props)
            {
                if (tusiNames.Exists(a => a == prop.Name))
                {
                    var propVal = this.GetType().GetProperty(prop.Name).GetValue(this);
                    // The literal must be a double, because boxing an int such as 0 would make
                    // SetValue throw ArgumentException on a double property.
                    propVal.GetType().GetProperty("DCR").SetValue(propVal, 0.0);
                }
            }
        }
    }
}
