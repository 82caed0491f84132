using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP
{
    /// <summary>
    /// Flat row for the product comparison report. No property raises change notifications, so
    /// values must be filled before the report binds to them.
    /// </summary>
    public class AnchorCompareResultObjectDTO
    {
        #region Private Fields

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
        private DateTime _issued;
        private double _hmin;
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

        #endregion Private Fields



        /// <summary>
        /// Gets the product version.
        /// </summary>
        /// <value>
        /// The product version.
        /// </value>
        public string ProductVersion
        {
            get
            {
                // Used when no application version is set, whether it is null, empty or
                // whitespace.
                string version = "1.0.0.0";
                if (!string.IsNullOrWhiteSpace(Globals.Default.ApplicationVersion))
                {
                    string[] ver = Globals.Default.ApplicationVersion.Split('.');
                    version = $"{ver[0]}.{ver[1]}.{ver[2]}.{ver[3]}";
                }
                return version;
            }
        }

        /// <summary>
        /// Gets the product comparison.
        /// </summary>
        /// <value>
        /// The Localized Label Ref_Navigation_ProductComparison.
        /// </value>
        public string ProductComparison
        {
            // Localized captions are exposed here so the report can bind to labels and data from
            // the same object.
            get { return LocalizedText.ProductComparison; }
        }

        /// <summary>
        /// Gets the controlling anchor capacities.
        /// </summary>
        /// <value>
        /// The Localized Label Controlling Anchor Capacities.
        /// </value>
        public string ControllingAnchorCapacities
        {
            get { return LocalizedText.ControllingAnchorCapacities; }
        }

        /// <summary>
        /// Gets or sets the name of the anchoebrand name with.
        /// </summary>
        /// <value>
        /// The name of the anchoebrand name with.
        /// </value>
        public string AnchorNameWithBrand
        {
            get
            {
                return _anchoebrandNameWithBrand;
            }
            set
            {
                // The guard only skips an identical assignment. There is no notification.
                if (value != _anchoebrandNameWithBrand)
                {
                    _anchoebrandNameWithBrand = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the anchor design.
        /// </summary>
        /// <value>
        /// The name of the anchor design.
        /// </value>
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
        /// Gets or sets a value indicating whether this instance is anchor design valid.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is design valid; otherwise, <c>false</c>.
        /// </value>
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
        /// Gets or sets the anchor design data.
        /// </summary>
        /// <value>
        /// The anchor design date.
        /// </value>
        public string DesignDate { get; set; }

        /// <summary>
        /// Gets or sets the anchor image.
        /// </summary>
        /// <value>
        /// The name of the anchor image.
        /// </value>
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
        /// Gets or sets the anchor image.
        /// </summary>
        /// <value>
        /// The name of the anchor image.
        /// </value>
        public int AnchorImageId
        {
            // An id kept next to the image bytes. Neither is checked against the other.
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
        /// Gets or sets the name of the anchor.
        /// </summary>
        /// <value>
        /// The name of the anchor.
        /// </value>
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
        /// Gets or sets the anchor material.
        /// </summary>
        /// <value>
        /// The anchor material.
        /// </value>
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
        /// <value>
        /// The diameter.
        /// </value>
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
        /// Gets or sets the size of the anchor display.
        /// </summary>
        /// <value>
        /// The size of the anchor display.
        /// </value>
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
        /// Gets or sets the state of the concrete.
        /// </summary>
        /// <value>
        /// The state of the concrete.
        /// </value>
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
        /// Gets or sets the concrete strength.
        /// </summary>
        /// <value>
        /// The concrete strength.
        /// </value>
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
        /// Gets or sets the seismic design.
        /// </summary>
        /// <value>
        /// The seismic design.
        /// </value>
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
        /// Gets or sets the nominal embedment.
        /// </summary>
        /// <value>
        /// The nominal embedment.
        /// </value>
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
        /// Gets or sets the effective embedment.
        /// </summary>
        /// <value>
        /// The effective embedment.
        /// </value>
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
        /// Gets or sets the approval.
        /// </summary>
        /// <value>
        /// The approval.
        /// </value>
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
        /// Gets or sets the issued.
        /// </summary>
        /// <value>
        /// The issued.
        /// </value>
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
        /// Gets or sets the hmin.
        /// </summary>
        /// <value>
        /// The hmin.
        /// </value>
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
        /// Gets or sets the cmin.
        /// </summary>
        /// <value>
        /// The cmin.
        /// </value>
        public double? Cmin
        {
            // Nullable, so a missing minimum edge distance is null rather than 0.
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
        /// Gets or sets the smin.
        /// </summary>
        /// <value>
        /// The smin.
        /// </value>
        public double? Smin
        {
            // Nullable, for the same reason as Cmin.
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
        /// Gets or sets the tension utilization.
        /// </summary>
        /// <value>
        /// The tension utilization.
        /// </value>
        public double TensionUtilizitaion
        {
            // The property name is spelled "Utilizitaion", and anything binding to it must use
            // that spelling. The same applies to the shear and combination values.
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
        /// Gets or sets the shear utilization.
        /// </summary>
        /// <value>
        /// The shear utilization.
        /// </value>
        public double ShearUtilizitaion
        {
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
        /// Gets or sets the combination utilization.
        /// </summary>
        /// <value>
        /// The combination utilization.
        /// </value>
        public double CombinationUtilizitaion
        {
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
        /// Gets or sets the tension design proof.
        /// </summary>
        /// <value>
        /// The tension design proof.
        /// </value>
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
        /// Gets or sets the tension capacity.
        /// </summary>
        /// <value>
        /// The tension capacity.
        /// </value>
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
        /// Gets or sets the shear design proof.
        /// </summary>
        /// <value>
        /// The shear design proof.
        /// </value>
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
        /// Gets or sets the shear capacity.
        /// </summary>
        /// <value>
        /// The shear capacity.
        /// </value>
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
        /// Gets or sets a value indicating whether this instance is hilti anchor or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is hilti anchor; otherwise, <c>false</c>.
        /// </value>
        public bool IsHiltiAnchorSelected
        {
            // A flag set by the caller. This class does not derive it from the brand name.
            get { return _isHiltiAnchorSelected; }
            set { _isHiltiAnchorSelected = value; }
        }
    }
}
