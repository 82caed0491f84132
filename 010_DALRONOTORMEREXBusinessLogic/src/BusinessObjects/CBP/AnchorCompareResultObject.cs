/*
 * Holds one anchor's row for a product comparison: design identity, anchor geometry and material,
 * concrete and seismic settings, approval data, minimum dimensions, utilizations and capacities.
 * Almost every member is a plain stored value with no validation, so the object carries only what
 * callers assign. Three getters compute on each read instead: ProductVersion trims the shared
 * application version, and two text properties return the current localized headings. Apart from
 * those global reads, instances share no state, and no call order is required.
 */
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP
{
    using System;

    public class AnchorCompareResultObject
    {
        public string ProductVersion
        {
            get
            {
                // This default is returned unchanged when the global application version is null,
                // empty or whitespace only.
                string cleanVersion = "1.0.0.0";

                if (!string.IsNullOrWhiteSpace(Shared.Globals.Default.ApplicationVersion))
                {
                    string[] cleanVerArray = Shared.Globals.Default.ApplicationVersion.Split('.');
                    cleanVersion = string.Format("{0}.{1}.{2}.{3}", cleanVerArray[0], cleanVerArray[1], cleanVerArray[2], cleanVerArray[3]);
                }

                return cleanVersion;
            }
        }

        /// <summary>
        /// Read from LocalizedText on every access rather than stored, so each get returns whatever
        /// that source yields at the time; the same holds for the next line.
        /// </summary>
        public string ProductComparison { get { return LocalizedText.ProductComparison; } }
        public string ControllingAnchorCapacities { get { return LocalizedText.ControllingAnchorCapacities; } }

        private string _anchoebrandNameWithBrand;
        public string AnchorNameWithBrand
        {
            get { return _anchoebrandNameWithBrand; }
            set
            {
                // The comparison only skips assigning an equal value; no event or other side
                // effect follows a change, so this acts like a plain setter, as do the setters of
                // DesignName and IsDesignValid.
                if (value != _anchoebrandNameWithBrand)
                {
                    _anchoebrandNameWithBrand = value;
                }
            }
        }

        /// <summary>
        /// Kept as text, unlike Issued, so no date parsing or formatting happens in this class.
        /// </summary>
        public string DesignDate { get; set; }

        private string _designName;
        public string DesignName
        {
            get { return _designName; }
            set
            {
                if (value != _designName)
                {
                    _designName = value;
                }
            }
        }

        private bool _isDesignValid;
        public bool IsDesignValid
        {
            get { return _isDesignValid; }
            set
            {
                if (value != _isDesignValid)
                {
                    _isDesignValid = value;
                }
            }
        }

        private byte[] _anchorImage;
        public byte[] AnchorImage
        {
            get { return _anchorImage; }
            // Stores the array reference as given, so the caller and this object share the same
            // bytes, and later changes to that array show through the getter.
            set { _anchorImage = value; }
        }

        private int _anchorImageId;
        public int AnchorImageId
        {
            get { return _anchorImageId; }
            set { _anchorImageId = value; }
        }

        private string _anchorName;
        public string AnchorName
        {
            get { return _anchorName; }
            set { _anchorName = value; }
        }

        private string _anchorMaterial;
        public string AnchorMaterial
        {
            get { return _anchorMaterial; }
            set { _anchorMaterial = value; }
        }

        private double _diameter;
        public double Diameter
        {
            get { return _diameter; }
            set { _diameter = value; }
        }

        private string _anchorDisplaySize;
        public string AnchorDisplaySize
        {
            get { return _anchorDisplaySize; }
            set { _anchorDisplaySize = value; }
        }

        private string _concreteState;
        public string ConcreteState
        {
            get { return _concreteState; }
            set { _concreteState = value; }
        }

        private double _concreteStrength;
        public double ConcreteStrength
        {
            get { return _concreteStrength; }
            set { _concreteStrength = value; }
        }

        private string _seismicDesign;
        public string SeismicDesign
        {
            get { return _seismicDesign; }
            set { _seismicDesign = value; }
        }

        private double _nominalEmbedment;
        public double NominalEmbedment
        {
            get { return _nominalEmbedment; }
            set { _nominalEmbedment = value; }
        }

        private double _effectiveEmbedment;
        public double EffectiveEmbedment
        {
            get { return _effectiveEmbedment; }
            set { _effectiveEmbedment = value; }
        }

        private string _approval;
        public string Approval
        {
            get { return _approval; }
            set { _approval = value; }
        }

        private DateTime _issued;
        /// <summary>
        /// Stays at DateTime.MinValue, the struct default, until a value is assigned.
        /// </summary>
        public DateTime Issued
        {
            get { return _issued; }
            set { _issued = value; }
        }

        /// <summary>
        /// Hmin reads as 0 when never set, while Cmin and Smin below are nullable, so an absent
        /// minimum stays null instead of being indistinguishable from 0.
        /// </summary>
        private double _hmin;
        public double Hmin
        {
            get { return _hmin; }
            set { _hmin = value; }
        }

        private double? _cmin;
        public double? Cmin
        {
            get { return _cmin; }
            set { _cmin = value; }
        }

        private double? _smin;
        public double? Smin
        {
            get { return _smin; }
            set { _smin = value; }
        }

        private double _tensionUtilization;
        /// <summary>
        /// The three utilization values and the capacities below are stored as given: no range is
        /// checked, and none is derived from another inside this class.
        /// </summary>
        public double TensionUtilizitaion
        {
            get { return _tensionUtilization; }
            set { _tensionUtilization = value; }
        }

        private double _shearUtilization;
        public double ShearUtilizitaion
        {
            get { return _shearUtilization; }
            set { _shearUtilization = value; }
        }

        private double _combinationUtilization;
        public double CombinationUtilizitaion
        {
            get { return _combinationUtilization; }
            set { _combinationUtilization = value; }
        }

        private string _tensionDesignProof;
        public string TensionDesignProof
        {
            get { return _tensionDesignProof; }
            set { _tensionDesignProof = value; }
        }

        private double _tensionCapacity;
        public double TensionCapacity
        {
            get { return _tensionCapacity; }
            set { _tensionCapacity = value; }
        }

        private string _shearDesignProof;
        public string ShearDesignProof
        {
            get { return _shearDesignProof; }
            set { _shearDesignProof = value; }
        }

        private double _shearCapacity;
        public double ShearCapacity
        {
            get { return _shearCapacity; }
            set { _shearCapacity = value; }
        }

        /// <summary>
        /// The compared anchor row, the warnings of its design, and whether the design has edges or
        /// reinforcement; calculate-all's comparison report reads them.
        /// </summary>
        public global::BusinessObjects.BusinessObjects.AnchorData AnchorData { get; set; }
        /// <summary>
        /// Null until assigned, since the auto-property has no initializer; readers must handle a
        /// missing list.
        /// </summary>
        public System.Collections.Generic.List<Models.Warnings> Warnings { get; set; }
        /// <summary>
        /// Both flags default to false, so a design whose edge and reinforcement state was never
        /// set reads as having neither.
        /// </summary>
        public bool IsEdgeDistance { get; set; }
        public bool IsReinforcementChecked { get; set; }

        private bool _isHiltiAnchorSelected;
        /// <summary>
        /// Defaults to false until a caller assigns it.
        /// </summary>
        public bool IsHiltiAnchorSelected
        {
            get { return _isHiltiAnchorSelected; }
            set { _isHiltiAnchorSelected = value; }
        }

    }
}
