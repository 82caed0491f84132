/*
 * Groups the four shear limit-state results and creates each one in the constructor, so the
 * reflection below finds objects rather than null unless a caller replaces them. DCR, ShearTooltip
 * and ResetDCR locate these members by reflection: they match each public property whose type name
 * is in a list and read or write its DCR property by name. UtilizationForReport relies on DCR to
 * mark the governing result. ShearTooltip also stores its answer in Globals.Default, so reading it
 * changes shared state.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.ShearResult
{
    [Serializable]
    public class Shear
    {
        public Shear()
        {
            this.Breakout = new Breakout();
            this.Pryout = new Pryout();
            this.Steel = new Steel();
            this.SteelLever = new SteelLever();
        }
        /// <summary>
        /// Returns the largest DCR among Steel, SteelLever, Breakout and Pryout; for example, 0.42,
        /// 0.0, 0.87 and 0.55 give 0.87. The dictionary keys are type names, so two properties of
        /// the same type would make Add throw.
        /// </summary>
        public double DCR
        {
            get
            {
                Dictionary<string, double> temp = new Dictionary<string, double>();
                List<string> limitLst = new List<string>() { "Steel", "SteelLever", "Breakout", "Pryout" };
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
        /// Chooses the limit states that the selected design preset allows: CSA leaves out
        /// SteelLever, KBC_NSCP keeps only Steel, and the others use all four. It then parses the
        /// type name with the highest DCR into ShearTooltip, so each name used must match an enum
        /// member or Enum.Parse throws.
        /// </summary>
        public ShearTooltip ShearTooltip
        {
            get
            {
                var tempDictionary = new Dictionary<string, double>();
                List<string> limitLst = new List<string>();             
                switch (Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.DSP:
                        limitLst = new List<string>() { "Steel", "SteelLever", "Pryout", "Breakout" };
                        break;
                    case DesignPresets.KBC_NSCP:
                        limitLst = new List<string>() { "Steel" };
                        break;
                    case DesignPresets.T250:
                        limitLst = new List<string>() { "Steel", "SteelLever", "Pryout", "Breakout" };
                        break;
                    case DesignPresets.CSA:
                        limitLst = new List<string>() { "Steel", "Breakout", "Pryout" };
                        break;
                    default:
                        limitLst = new List<string>() { "Steel", "SteelLever", "Breakout", "Pryout" };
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
                // On a tie the comparison keeps the later entry, and entry order follows
                // GetProperties, whose order the runtime does not guarantee.
                var max = tempDictionary.Aggregate((x, y) => x.Value > y.Value ? x : y);
                ShearTooltip enums = (ShearTooltip)Enum.Parse(typeof(ShearTooltip), max.Key.ToString());
                // Stores the result globally before returning it, so merely reading this property
                // changes shared state.
                Globals.Default.ShearTooltip = enums;
                return Globals.Default.ShearTooltip;
            }
        }
        public Breakout Breakout { get; set; }
        public Pryout Pryout { get; set; }
        public Steel Steel { get; set; }
        public SteelLever SteelLever { get; set; }

        /// <summary>
        /// Flags only the first result, checked in the order Steel, SteelLever, Breakout, Pryout,
        /// whose DCR exactly equals the maximum. Flags set by earlier calls are not cleared.
        /// </summary>
        public void UtilizationForReport()
        {
            var dcr = this.DCR;
            if (dcr == this.Steel.DCR)
            {
                this.Steel.IsReported = true;
            }
            else if (dcr == this.SteelLever.DCR)
            {
                this.SteelLever.IsReported = true;
            }
            else if (dcr == this.Breakout.DCR)
            {
                this.Breakout.IsReported = true;
            }
            else if (dcr == this.Pryout.DCR)
            {
                this.Pryout.IsReported = true;
            }
        }

        /// <summary>
        /// Sets DCR to 0 on all four results through reflection, matching members by type name in
        /// the same way as DCR.
        /// </summary>
        public void ResetDCR()
        {
            List<string> limitLst = new List<string>() { "Steel", "SteelLever", "Breakout", "Pryout" };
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
