using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using System;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.DataAccess.IRepository;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    /// <summary>
    /// AnchorCompareResultObjectDTO 
    /// </summary>
    public class AnchorCompareResultObjectDTO
    {
        #region Fields
        /// <summary>
        /// Flat record of one anchor's design data, limits and capacities for the
        /// product-comparison report; none of its properties raise change events.
        /// </summary>
        private string _anchoebrandNameWithBrand;
        private string _designName;
        private bool _isDesignValid;
        private byte[] _anchorImage;
        private int _anchorImageId;
        private string _anchorName;
        private string _anchorMaterial;
        private double _diameter;
        private string _anchorDisplaySize;
        private string _concreteState;
        private double _concreteStrength;
        private string _seismicDesign;
        private double _nominalEmbedment;
        private double _effectiveEmbedment;
        private string _approval;
        /// <summary>
        /// Defaults to DateTime.MinValue when never set.
        /// </summary>
        private DateTime _issued;
        private double _hmin;
        /// <summary>
        /// Cmin and Smin are nullable so a record can carry no minimum edge distance or spacing,
        /// unlike Hmin, which defaults to 0.
        /// </summary>
        private double? _cmin;
        private double? _smin;
        private double _tensionUtilization;
        private double _shearUtilization;
        private double _combinationUtilization;
        private string _tensionDesignProof;
        private double _tensionCapacity;
        private string _shearDesignProof;
        private double _shearCapacity;
        private bool _isHiltiAnchorSelected;
        #endregion Fields
        #region Report Texts
        public string ProductVersion
        {
            get
            {
                // Used when ApplicationVersion is null, empty or whitespace.
                var cbpProductVersion = "1.0.0.0";
                if (!string.IsNullOrWhiteSpace(Globals.Default.ApplicationVersion))
                {
                    var strArray = Globals.Default.ApplicationVersion.Split('.');
                    cbpProductVersion = strArray[0] + "." + strArray[1] + "." + strArray[2] + "." + strArray[3];
                }
                return cbpProductVersion;
            }
        }
        /// <summary>
        /// Read-only report caption taken from LocalizedText for the current culture.
        /// </summary>
        public string ProductComparison
        {
            get { return LocalizedText.ProductComparison; }
        }
        /// <summary>
        /// ControllingAnchorCapacities
        /// </summary>
        public string ControllingAnchorCapacities
        {
            get { return LocalizedText.ControllingAnchorCapacities; }
        }
        #endregion Report Texts
        #region Public Property
        /// <summary>
        /// Gets or sets the AnchorNameWithBrand.
        /// </summary>
        public string AnchorNameWithBrand
        {
            get
            {
                return _anchoebrandNameWithBrand;
            }
            set
            {
                // The comparison only skips a redundant store; no notification depends on it.
                if (value != _anchoebrandNameWithBrand)
                {
                    _anchoebrandNameWithBrand = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the DesginName.
        /// </summary>
        public string DesignName
        {
            get
            {
                return _designName;
            }

            set
            {
                if (value != _designName)
                {
                    _designName = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the IsDesignValid.
        /// </summary>
        public bool IsDesignValid
        {
            get
            {
                return _isDesignValid;
            }

            set
            {
                if (value != _isDesignValid)
                {
                    _isDesignValid = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the DesignDate.
        /// </summary>
        public string DesignDate { get; set; }

        /// <summary>
        /// Gets or sets the anchor image.
        /// </summary>
        public byte[] AnchorImage
        {
            get
            {
                return _anchorImage;
            }
            set
            {
                _anchorImage = value;
            }
        }

        /// <summary>
        /// Gets or sets the image id.
        /// </summary>
        public int AnchorImageId
        {
            get
            {
                return _anchorImageId;
            }
            set
            {
                _anchorImageId = value;
            }
        }

        /// <summary>
        /// Gets or sets the anchor name.
        /// </summary>
        public string AnchorName
        {
            get
            {
                return _anchorName;
            }
            set
            {
                _anchorName = value;
            }
        }
        /// <summary>
        /// Gets or sets the AnchorMaterial.
        /// </summary>
        public string AnchorMaterial
        {
            get
            {
                return _anchorMaterial;
            }
            set
            {
                _anchorMaterial = value;
            }
        }

        /// <summary>
        /// Gets or sets the diameter.
        /// </summary>
        public double Diameter
        {
            get
            {
                return _diameter;
            }
            set
            {
                _diameter = value;
            }
        }

        /// <summary>
        /// Gets or sets the anchor display size.
        /// </summary>
        public string AnchorDisplaySize
        {
            get
            {
                return _anchorDisplaySize;
            }
            set
            {
                _anchorDisplaySize = value;
            }
        }

        /// <summary>
        /// Gets or sets the ConcreteState.
        /// </summary>
        public string ConcreteState
        {
            get
            {
                return _concreteState;
            }
            set
            {
                _concreteState = value;
            }
        }

        /// <summary>
        /// Gets or sets the ConcreteStrength.
        /// </summary>
        public double ConcreteStrength
        {
            get
            {
                return _concreteStrength;
            }
            set
            {
                _concreteStrength = value;
            }
        }

        /// <summary>
        /// Gets or sets the SeismicDesign.
        /// </summary>
        public string SeismicDesign
        {
            get
            {
                return _seismicDesign;
            }
            set
            {
                _seismicDesign = value;
            }
        }

        /// <summary>
        /// Gets or sets the NominalEmbedment.
        /// </summary>
        public double NominalEmbedment
        {
            get
            {
                return _nominalEmbedment;
            }
            set
            {
                _nominalEmbedment = value;
            }
        }

        /// <summary>
        /// Gets or sets the EffectiveEmbedment.
        /// </summary>
        public double EffectiveEmbedment
        {
            get
            {
                return _effectiveEmbedment;
            }
            set
            {
                _effectiveEmbedment = value;
            }
        }

        /// <summary>
        /// Gets or sets the Approval.
        /// </summary>
        public string Approval
        {
            get
            {
                return _approval;
            }
            set
            {
                _approval = value;
            }
        }

        /// <summary>
        /// Gets or sets the Issued.
        /// </summary>
        public DateTime Issued
        {
            get
            {
                return _issued;
            }
            set
            {
                _issued = value;
            }
        }

        /// <summary>
        /// Gets or sets the Hmin.
        /// </summary>
        public double Hmin
        {
            get
            {
                return _hmin;
            }
            set
            {
                _hmin = value;
            }
        }

        /// <summary>
        /// Gets or sets the Cmin.
        /// </summary>
        public double? Cmin
        {
            get
            {
                return _cmin;
            }
            set
            {
                _cmin = value;
            }
        }

        /// <summary>
        /// Gets or sets the Smin.
        /// </summary>
        public double? Smin
        {
            get
            {
                return _smin;
            }
            set
            {
                _smin = value;
            }
        }

        /// <summary>
        /// Gets or sets the TensionUtilizitaion.
        /// </summary>
        public double TensionUtilizitaion
        {
            // The public name is spelled TensionUtilizitaion; report bindings must use this
            // spelling, not the field name.
            get
            {
                return _tensionUtilization;
            }
            set
            {
                _tensionUtilization = value;
            }
        }

        /// <summary>
        /// Gets or sets the ShearUtilizitaion.
        /// </summary>
        public double ShearUtilizitaion
        {
            // Public spelling ShearUtilizitaion must match any binding.
            get
            {
                return _shearUtilization;
            }
            set
            {
                _shearUtilization = value;
            }
        }

        /// <summary>
        /// Gets or sets the CombinationUtilizitaion.
        /// </summary>
        public double CombinationUtilizitaion
        {
            // Public spelling CombinationUtilizitaion must match any binding.
            get
            {
                return _combinationUtilization;
            }
            set
            {
                _combinationUtilization = value;
            }
        }

        /// <summary>
        /// Gets or sets the TensionDesignProof.
        /// </summary>
        public string TensionDesignProof
        {
            get
            {
                return _tensionDesignProof;
            }
            set
            {
                _tensionDesignProof = value;
            }
        }

        /// <summary>
        /// Gets or sets the TensionCapacity
        /// </summary>
        public double TensionCapacity
        {
            get
            {
                return _tensionCapacity;
            }
            set
            {
                _tensionCapacity = value;
            }
        }

        /// <summary>
        /// Gets or sets the ShearDesignProof.
        /// </summary>
        public string ShearDesignProof
        {
            get
            {
                return _shearDesignProof;
            }
            set
            {
                _shearDesignProof = value;
            }
        }

        /// <summary>
        /// Gets or sets the ShearCapacity
        /// </summary>
        public double ShearCapacity
        {
            get
            {
                return _shearCapacity;
            }
            set
            {
                _shearCapacity = value;
            }
        }

        /// <summary>
        /// Gets or sets the IsHiltiAnchorSelected.
        /// </summary>
        public bool IsHiltiAnchorSelected
        {
            // The flag is only stored; nothing in this class reads it.
            get
            {
                return _isHiltiAnchorSelected;
            }
            set
            {
                _isHiltiAnchorSelected = value;
            }
        }
        #endregion Public Property
    }
}
