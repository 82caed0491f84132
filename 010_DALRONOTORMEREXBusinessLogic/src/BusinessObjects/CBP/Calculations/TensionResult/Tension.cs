/*
 * Groups the tension limit-state results and creates all ten in the constructor. DCR,
 * TensionTooltip and ResetDCR locate members by reflection: they match public properties whose
 * type name appears in a list and read or write each one's DCR by name, so every listed type must
 * expose a public double DCR. The lists differ, with DCR covering seven results, ResetDCR six, and
 * BondPryout, BreakoutPryout and Seismic appearing in none. TensionTooltip also writes to
 * Globals.Default, and UtilizationForReport flags the result that matches DCR.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult
{
    [Serializable]
    [XmlRootAttribute("Tension", Namespace = "DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult")]
    public class Tension
    {
        public Tension()
        {
            this.Steel = new Steel();
            this.Pullout = new Pullout();
            this.Bond = new Bond();
            this.BondSustained = new BondSustained();
            this.BondPryout = new BondPryout();
            this.Breakout = new Breakout();
            this.Blowout = new Blowout();
            this.BreakoutPryout = new BreakoutPryout();           
            this.Seismic = new Seismic();
            this.Split = new Split();
        }
        /// <summary>
        /// Returns the maximum DCR of Steel, Breakout, Pullout, Blowout, Bond, BondSustained and
        /// Split. For example, Bond at 0.91 with every other value below that gives 0.91.
        /// </summary>
        public double DCR
        {
            get
            {
                Dictionary<string, double> temp = new Dictionary<string, double>();
                List<string> limitLst = new List<string>() { "Steel", "Breakout", "Pullout", "Blowout", "Bond", "BondSustained", "Split" };
                var props = this.GetType().GetProperties();
                foreach (var prop in props)
                {
                    if (limitLst.Exists(a => a == prop.PropertyType.Name))
                    {
                        var tempObj = this.GetType().GetProperty(prop.Name).GetValue(this);
                        temp.Add(prop.PropertyType.Name, (double)(tempObj.GetType().GetProperty("DCR").GetValue(tempObj)));
                    }
                }
                return temp.Values.Max();
            }
        }
        /// <summary>
        /// Narrows the list by design preset: DSP keeps Steel, Breakout, Pullout, Split and Bond;
        /// KBC_NSCP keeps Steel, Breakout and Pullout; T250 and CSA share Steel, Breakout, Pullout,
        /// Bond and Blowout; any other preset uses all seven. The winning type name must match a
        /// TensionTooltip member for Enum.Parse to succeed.
        /// </summary>
        public TensionTooltip TensionTooltip
        {
            get
            {
                var tempDictionary = new Dictionary<string, double>();
                List<string> limitLst = new List<string>(); ;             
                switch (Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.DSP:
                        limitLst = new List<string>() { "Steel", "Breakout", "Pullout", "Split", "Bond" };
                        break;
                    case DesignPresets.KBC_NSCP:
                        limitLst = new List<string>() { "Steel", "Breakout", "Pullout" };
                        break;
                    case DesignPresets.T250:
                    case DesignPresets.CSA:
                        limitLst = new List<string>() { "Steel", "Breakout", "Pullout", "Bond", "Blowout" };
                        break;
                    default:
                        limitLst = new List<string>() { "Steel", "Breakout", "Pullout", "Blowout", "Bond", "BondSustained", "Split" };
                        break;
                }
                var props = this.GetType().GetProperties();
                foreach (var prop in props)
                {
                    if (limitLst.Exists(a => a == prop.PropertyType.Name))
                    {
                        var tempObj = this.GetType().GetProperty(prop.Name).GetValue(this);
                        tempDictionary.Add(prop.PropertyType.Name, (double)(tempObj.GetType().GetProperty("DCR").GetValue(tempObj)));
                    }
                }
                // On a tie the later entry wins, and entry order follows GetProperties, whose
                // order the runtime does not guarantee.
                var max = tempDictionary.Aggregate((x, y) => x.Value > y.Value ? x : y);
                TensionTooltip enums = (TensionTooltip)Enum.Parse(typeof(TensionTooltip), max.Key.ToString());
                // Stores the result globally before returning it, so reading this property changes
                // shared state.
                Globals.Default.TensionTooltip = enums;
                return Globals.Default.TensionTooltip;
            }
        }
        public Steel Steel { get; set; }
        public Pullout Pullout { get; set; }
        public Bond Bond { get; set; }
        public Breakout Breakout { get; set; }
        public BondSustained BondSustained { get; set; }
        public BondPryout BondPryout { get; set; }
        public Blowout Blowout { get; set; }
        public BreakoutPryout BreakoutPryout { get; set; }      
        public Seismic Seismic { get; set; }
        public Split Split { get; set; }
        /// <summary>
        /// Checks in the order Steel, Split, Breakout, Seismic, Pullout, Bond, BondSustained,
        /// Blowout and flags only the first result whose DCR exactly equals the maximum. Seismic is
        /// compared even though DCR does not include it, so it is flagged only when its value
        /// equals the maximum of the others and no earlier entry matched. Flags are set here but
        /// never cleared.
        /// </summary>
        public void UtilizationForReport()
        {
            var dcr = this.DCR;
            if (dcr == this.Steel.DCR)
            {
                this.Steel.IsReported = true;               
            }
            else if (dcr == this.Split.DCR)
            {
                this.Split.IsReported = true;
            }
            else if (dcr == this.Breakout.DCR)
            {
                this.Breakout.IsReported = true;
            }
            else if (dcr == this.Seismic.DCR)
            {
                this.Seismic.IsReported = true;
            }
            else if (dcr == this.Pullout.DCR)
            {
                this.Pullout.IsReported = true;
            }
            else if (dcr == this.Bond.DCR)
            {
                this.Bond.IsReported = true;
            }
            else if (dcr == this.BondSustained.DCR)
            {
                this.BondSustained.IsReported = true;
            }
            else if (dcr == this.Blowout.DCR)
            {
                this.Blowout.IsReported = true;
            }
        }

        /// <summary>
        /// Zeroes DCR on Steel, Breakout, Pullout, Blowout, Bond and BondSustained. Split and the
        /// remaining members keep their DCR values.
        /// </summary>
        public void ResetDCR()
        {
            List<string> limitLst = new List<string>() { "Steel", "Breakout", "Pullout", "Blowout", "Bond", "BondSustained" };
            var props = this.GetType().GetProperties();
            foreach (var prop in props)
            {
                if (limitLst.Exists(a => a == prop.PropertyType.Name))
                {
                    var tempObj = this.GetType().GetProperty(prop.Name).GetValue(this);
                    tempObj.GetType().GetProperty("DCR").SetValue(tempObj, 0);
                }
            }
        }
    }
}
