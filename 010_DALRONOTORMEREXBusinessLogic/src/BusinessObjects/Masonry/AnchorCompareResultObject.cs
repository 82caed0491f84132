/*
 * Holds the outcome of one anchor design so it can be shown next to other anchors in a comparison.
 * It carries identifying text and an image, the anchor, embedment and concrete parameters, the
 * minimum member dimensions, the utilizations, and the tension and shear capacities with their
 * proof text. Every setter only stores its value and nothing is computed here. The two heading
 * strings are read from LocalizedText each time they are read, so they follow the current language
 * setting instead of being stored with the result.
 */
using System;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry
{
    public class AnchorCompareResultObject
    {
        private string productVersion;

        public string ProductVersion
        {
            get => productVersion;
            set
            {
                // The change check only skips assigning an equal value; no notification or other
                // work depends on it, so it acts the same as a plain store.
                if (value != productVersion)
                {
                    productVersion = value;
                }
            }
        }

        /// <summary>
        /// Read-only and not backed by a field, so it never carries data of its own; each read
        /// returns the current localized heading.
        /// </summary>
        public string ProductComparison =>
            LocalizedText.ProductComparison;

        public string ControllingAnchorCapacities =>
            LocalizedText.ControllingAnchorCapacities;

        private string _anchoebrandNameWithBrand;
        public string AnchorNameWithBrand
        {
            get => _anchoebrandNameWithBrand;
            set
            {
                if (value != _anchoebrandNameWithBrand)
                {
                    _anchoebrandNameWithBrand = value;
                }
            }
        }

        private string _designName;
        public string DesignName
        {
            get => _designName;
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
            get => _isDesignValid;
            set
            {
                if (value != _isDesignValid)
                {
                    _isDesignValid = value;
                }
            }
        }
        /// <summary>
        /// Kept as a string exactly as assigned, with no parsing or formatting, unlike the Issued
        /// value below, which is a DateTime.
        /// </summary>
        public string DesignDate { get; set; }

        private byte[] _anchorImage;
        /// <summary>
        /// The setter keeps the caller's array reference rather than a copy, so later writes to
        /// that array show up through this property.
        /// </summary>
        public byte[] AnchorImage
        {
            get => _anchorImage;
            set => _anchorImage = value;
        }

        /// <summary>
        /// The id is stored separately from the image bytes, and nothing here keeps the two in
        /// step.
        /// </summary>
        private int _anchorImageId;
        public int AnchorImageId
        {
            get => _anchorImageId;
            set => _anchorImageId = value;
        }

        private string _anchorName;
        public string AnchorName
        {
            get => _anchorName;
            set => _anchorName = value;
        }

        private string _anchorMaterial;
        public string AnchorMaterial
        {
            get => _anchorMaterial;
            set => _anchorMaterial = value;
        }

        private double _diameter;
        public double Diameter
        {
            get => _diameter;
            set => _diameter = value;
        }

        private string _anchorDisplaySize;
        public string AnchorDisplaySize
        {
            get => _anchorDisplaySize;
            set => _anchorDisplaySize = value;
        }

        private string _concreteState;
        public string ConcreteState
        {
            get => _concreteState;
            set => _concreteState = value;
        }

        private double _concreteStrength;
        public double ConcreteStrength
        {
            get => _concreteStrength;
            set => _concreteStrength = value;
        }

        private string _seismicDesign;
        public string SeismicDesign
        {
            get => _seismicDesign;
            set => _seismicDesign = value;
        }

        private double _nominalEmbedment;
        public double NominalEmbedment
        {
            get => _nominalEmbedment;
            set => _nominalEmbedment = value;
        }

        private double _effectiveEmbedment;
        public double EffectiveEmbedment
        {
            get => _effectiveEmbedment;
            set => _effectiveEmbedment = value;
        }

        private string _approval;
        public string Approval
        {
            get => _approval;
            set => _approval = value;
        }

        private DateTime _issued;
        public DateTime Issued
        {
            get => _issued;
            set => _issued = value;
        }

        private double _hmin;
        public double Hmin
        {
            get => _hmin;
            set => _hmin = value;
        }

        /// <summary>
        /// Cmin and Smin are nullable, so a result can carry no value for them, while Hmin defaults
        /// to 0 when it is never set.
        /// </summary>
        private double? _cmin;
        public double? Cmin
        {
            get => _cmin;
            set => _cmin = value;
        }

        private double? _smin;
        public double? Smin
        {
            get => _smin;
            set => _smin = value;
        }

        private double _tensionUtilization;
        /// <summary>
        /// The three utilization values are stored as given, with no range check, so values above 1
        /// or below 0 pass through unchanged.
        /// </summary>
        public double TensionUtilizitaion
        {
            get => _tensionUtilization;
            set => _tensionUtilization = value;
        }

        private double _shearUtilization;
        public double ShearUtilizitaion
        {
            get => _shearUtilization;
            set => _shearUtilization = value;
        }

        private double _combinationUtilization;
        public double CombinationUtilizitaion
        {
            get => _combinationUtilization;
            set => _combinationUtilization = value;
        }

        /// <summary>
        /// Each proof string is paired with the capacity that follows it; the two are set
        /// independently and are not checked against each other.
        /// </summary>
        private string _tensionDesignProof;
        public string TensionDesignProof
		{
			get => _tensionDesignProof;
			set => _tensionDesignProof = value;
		}

		private double _tensionCapacity;
		public double TensionCapacity
		{
			get => _tensionCapacity;
			set => _tensionCapacity = value;
		}

		private string _shearDesignProof;
		public string ShearDesignProof
		{
			get => _shearDesignProof;
			set => _shearDesignProof = value;
		}

		private double _shearCapacity;
		public double ShearCapacity
		{
			get => _shearCapacity;
			set => _shearCapacity = value;
		}

		private bool _isHiltiAnchorSelected;
		public bool IsHiltiAnchorSelected
		{
			get => _isHiltiAnchorSelected;
			set => _isHiltiAnchorSelected = value;
		}

		
	}
}
