/*
 * Holds one row of load-wizard component loads: a Type text plus thirteen numeric components (D,
 * F, T, L, H, Lr, S, R, W, E, LXC, C, C7), each a bindable property. Setters store values and
 * round them to two decimals while Globals reports the load wizard as the source. Getters first
 * call ConvertStoredValuesOnce. When the current design unit differs from the last one converted
 * to, it rewrites all thirteen fields through DynamicUnitsConversions, as a moment when Type
 * contains 'M' and as a force otherwise, then records the target unit. Units has no state of its
 * own that survives a read: it is derived again from Type each time.
 */
using System;
using System.Linq;
using BusinessObjects;
using System.ComponentModel;
using static BusinessObjects.QuantityAttribute;
using System.Runtime.CompilerServices;
using CustomAttribute = DALRONO.TORMEREX.Shared.CustomAttributes.QuantityAttribute;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class LoadWizardComponentLoadsModel : INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// An uppercase 'M' anywhere in this text switches both the unit label and the conversion
        /// to moment handling.
        /// </summary>
        string _type;
        string _units;
        double _d;
        double _f;
        double _t;
        double _l;
        double _h;
        double _lr;
        double _s;
        double _r;
        double _w;
        double _e;
        double _lXC;
        double _c;
        double _c7;
        /// <summary>
        /// Converter owned by this row and used for every component conversion.
        /// </summary>
        private DynamicUnitsConversions uc = new DynamicUnitsConversions();
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                // An equal value only skips the store; the Type notification is raised on every
                // set.
                if (value != _type)
                {
                    _type = value;

                }
                RaisePropertyChanged("Type");
            }
        }
        public string Units
        {
            get
            {
                // Recomputed from Type on every read, overwriting whatever was stored; Type must
                // be non-null here because Contains is called on it.
                _units = GetUnitsForLoadComponents(Type);
                return _units;
            }
            set
            {
                if (value != _units)
                {
                    _units = value;
                    _units = GetUnitsForLoadComponents(Type);
                }
                RaisePropertyChanged("Units");
            }
        }
        #region
        public double D
        {
            get
            {
                // Under a unit change the stored components are converted into the target unit
                // once and written back, so later reads return the same value.
                ConvertStoredValuesOnce();
                // The conversion rewrites all thirteen fields at once, so reading D after F (or
                // any other component) returns a value already in the target unit without a second
                // pass.
                return _d;
            }

            set
            {
                // The equality test runs on the raw input before rounding: with 3.14 stored,
                // setting 3.141 passes the test, rounds to 3.14 and stores the same number;
                // PropertyChanged fires in every case.
                if (value != _d)
                {
                    // Rounding applies only while Globals reports the load wizard as the source,
                    // e.g. 12.3456 becomes 12.35; values set from elsewhere are stored unrounded.
                    if (Globals.Default.IsFromLoadWizard)
                    {
                        value = Math.Round(value, 2);
                    }
                    // Setting a value does not reset _convertedToUnit, so a number written after a
                    // conversion is not converted again for the same target unit.
                    _d = value;
                }
                RaisePropertyChanged("D");
            }
        }

        /// <summary>
        /// LoadWizardComponentLoads.F property
        /// </summary>

        public double F
        {
            get
            {
                // A pending conversion triggered by this read also converts D and every other
                // component, not only F.
                ConvertStoredValuesOnce();
                return _f;
            }

            set
            {
                if (value != _f)
                {
                    // Same two-decimal rule as D, tied to IsFromLoadWizard.
                    if (Globals.Default.IsFromLoadWizard)
                    {
                        value = Math.Round(value, 2);
                    }
                    _f = value;
                }
                RaisePropertyChanged("F");
            }
        }

        /// <summary>
        /// LoadWizardComponentLoads.T property
        /// </summary>

        public double T
        {
            get
            {
                ConvertStoredValuesOnce();
                return _t;
            }

            set
            {
                if (value != _t)
                {
                    if (Globals.Default.IsFromLoadWizard)
                    {
                        value = Math.Round(value, 2);
                    }
                    _t = value;
                }
                RaisePropertyChanged("T");
            }
        }

        /// <summary>
        /// LoadWizardComponentLoads.L property
        /// </summary>

        public double L
        {
            get
            {
                ConvertStoredValuesOnce();
                // L is converted in the same single pass as the others, guarded by one marker per
                // row.
                return _l;
            }

            set
            {
                if (value != _l)
                {
                    if (Globals.Default.IsFromLoadWizard)
                    {
                        value = Math.Round(value, 2);
                    }
                    _l = value;
                }
                RaisePropertyChanged("L");
            }
        }

        /// <summary>
        /// LoadWizardComponentLoads.H property
        /// </summary>

        public double H
        {
            get
            {
                ConvertStoredValuesOnce();
                return _h;
            }

            set
            {
                if (value != _h)
                {
                    if (Globals.Default.IsFromLoadWizard)
                    {
                        value = Math.Round(value, 2);
                    }
                    _h = value;
                }
                RaisePropertyChanged("H");
            }
        }
        /// <summary>
        /// LoadWizardComponentLoads.Lr property
        /// </summary>

        public double Lr
        {
            get
            {
                // Lr follows the same read-converts-all, set-rounds-in-wizard pattern as D.
                ConvertStoredValuesOnce();
                return _lr;
            }

            set
            {
                if (value != _lr)
                {
                    if (Globals.Default.IsFromLoadWizard)
                    {
                        value = Math.Round(value, 2);
                    }
                    _lr = value;
                }
                RaisePropertyChanged("Lr");
            }
        }

        /// <summary>
        /// LoadWizardComponentLoads.S property
        /// </summary>

        public double S
        {
            get
            {
                ConvertStoredValuesOnce();
                return _s;
            }

            set
            {
                if (value != _s)
                {
                    if (Globals.Default.IsFromLoadWizard)
                    {
                        value = Math.Round(value, 2);
                    }
                    _s = value;
                }
                RaisePropertyChanged("S");
            }
        }

        /// <summary>
        /// LoadWizardComponentLoads.R property
        /// </summary>

        public double R
        {
            get
            {
                ConvertStoredValuesOnce();
                // Whether R is treated as force or moment depends only on Type, not on which
                // property is read.
                return _r;
            }

            set
            {
                if (value != _r)
                {
                    if (Globals.Default.IsFromLoadWizard)
                    {
                        value = Math.Round(value, 2);
                    }
                    _r = value;
                }
                RaisePropertyChanged("R");
            }
        }

        /// <summary>
        /// LoadWizardComponentLoads.W property
        /// </summary>

        public double W
        {
            get
            {
                ConvertStoredValuesOnce();
                return _w;
            }

            set
            {
                if (value != _w)
                {
                    if (Globals.Default.IsFromLoadWizard)
                    {
                        value = Math.Round(value, 2);
                    }
                    _w = value;
                }
                RaisePropertyChanged("W");
            }
        }

        /// <summary>
        /// LoadWizardComponentLoads.E property
        /// </summary>

        public double E
        {
            get
            {
                ConvertStoredValuesOnce();
                // E is stored in the same unit as the other components after any pending
                // conversion.
                return _e;
            }

            set
            {
                if (value != _e)
                {
                    if (Globals.Default.IsFromLoadWizard)
                    {
                        value = Math.Round(value, 2);
                    }
                    _e = value;
                }
                RaisePropertyChanged("E");
            }
        }

        /// <summary>
        /// LoadWizardComponentLoads.LXC property
        /// </summary>

        public double LXC
        {
            get
            {
                ConvertStoredValuesOnce();
                // LXC shares the per-row conversion marker, so it is never converted on its own.
                return _lXC;
            }

            set
            {
                if (value != _lXC)
                {
                    if (Globals.Default.IsFromLoadWizard)
                    {
                        value = Math.Round(value, 2);
                    }
                    _lXC = value;
                }
                RaisePropertyChanged("LXC");
            }
        }

        /// <summary>
        /// LoadWizardComponentLoads.C property
        /// </summary>

        public double C
        {
            get
            {
                ConvertStoredValuesOnce();
                return _c;
            }

            set
            {
                if (value != _c)
                {
                    if (Globals.Default.IsFromLoadWizard)
                    {
                        value = Math.Round(value, 2);
                    }
                    _c = value;
                }
                RaisePropertyChanged("C");
            }
        }

        /// <summary>
        /// LoadWizardComponentLoads.C7 property
        /// </summary>

        public double C7
        {
            get
            {
                // C7 is the last of the thirteen fields rewritten by ConvertStoredValuesOnce.
                ConvertStoredValuesOnce();
                return _c7;
            }

            set
            {
                if (value != _c7)
                {
                    if (Globals.Default.IsFromLoadWizard)
                    {
                        value = Math.Round(value, 2);
                    }
                    _c7 = value;
                }
                RaisePropertyChanged("C7");
            }
        }

        #endregion
        #endregion

        #region PropertyChanged

        /// <summary>
        /// Keeps event subscribers out of binary serialization of this [Serializable] row.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        /// <summary>
        /// Design unit the stored components were last converted into; 0 before any conversion.
        /// </summary>
        int _convertedToUnit;

        /// <summary>
        /// Converts every stored component into the target design unit and writes it back, at most
        /// once per target unit, so a component read several times is not converted again.
        /// </summary>
        private void ConvertStoredValuesOnce()
        {
            // Read once, so the guard and the recorded marker use the same target unit.
            int toUnit = Globals.Default.ToCurrentDesignUnit;
            // Any of these skips the pass: already converted to this unit, no Type to choose force
            // or moment, TempCurrentDesignUnit already equal to the target, values currently
            // coming from the wizard, or the wizard not yet loaded. Because the marker starts at
            // 0, a target unit of 0 counts as already converted.
            if (_convertedToUnit == toUnit || string.IsNullOrEmpty(Type) || Globals.Default.TempCurrentDesignUnit == toUnit
                || Globals.Default.IsFromLoadWizard || !Globals.Default.IsLoadWizardLoaded)
            {
                return;
            }
            // All thirteen fields are rewritten before the marker is set, each through the same
            // force-or-moment choice made from Type.
            _d = UpdateDValueBasedOnTypeAndUnits(_d);
            _f = UpdateDValueBasedOnTypeAndUnits(_f);
            _t = UpdateDValueBasedOnTypeAndUnits(_t);
            _l = UpdateDValueBasedOnTypeAndUnits(_l);
            _h = UpdateDValueBasedOnTypeAndUnits(_h);
            _lr = UpdateDValueBasedOnTypeAndUnits(_lr);
            _s = UpdateDValueBasedOnTypeAndUnits(_s);
            _r = UpdateDValueBasedOnTypeAndUnits(_r);
            _w = UpdateDValueBasedOnTypeAndUnits(_w);
            _e = UpdateDValueBasedOnTypeAndUnits(_e);
            _lXC = UpdateDValueBasedOnTypeAndUnits(_lXC);
            _c = UpdateDValueBasedOnTypeAndUnits(_c);
            _c7 = UpdateDValueBasedOnTypeAndUnits(_c7);
            // Recorded only after every field is rewritten; a later, different target starts a
            // fresh pass on the values already converted.
            _convertedToUnit = toUnit;
        }

        /// <summary>
        /// Converts one stored value into the target design unit. Only ConvertStoredValuesOnce
        /// calls it, after checking that Type is set, the units differ, the wizard tab is not
        /// current and the wizard has been loaded.
        /// </summary>
        private double UpdateDValueBasedOnTypeAndUnits(double propertyValue)
        {
            // A Type containing 'M' (Mux, Muy, Muz) is treated as a moment. Every other
            // Type is treated as a plain force. This split matches the units returned by
            // GetUnitsForLoadComponents.
            if (Type.Contains('M'))
            {
                return Convert.ToDouble(uc.Conversion_Loadwizard(propertyValue.ToString(), QuantityType.Moment));
            }
            else
            {
                // Force conversion covers every Type without an uppercase 'M'.
                return Convert.ToDouble(uc.Conversion_Loadwizard(propertyValue.ToString(), QuantityType.Force));
            }
        }


        /// <summary>
        /// Returns the moment unit label for any text containing an uppercase 'M' (e.g. "Mux") and
        /// the force label otherwise (e.g. "Vux"); a lowercase 'm' does not count, and a null
        /// argument throws.
        /// </summary>
        public string GetUnitsForLoadComponents(string value)
        {
            return  value.Contains('M') ? LocalizedText.UnitlbsInBrace : LocalizedText.Unitlbf;
        }
    }
}
