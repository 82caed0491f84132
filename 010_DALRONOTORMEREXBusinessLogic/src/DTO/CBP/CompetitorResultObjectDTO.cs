/*
 * Carries the values for a side-by-side comparison of the selected anchor with a competitor
 * anchor. For most entries there is a plain property and a Competitor-prefixed twin.
 * ProductVersion, Satisfied and NotSatisfied are computed on each read. Every other member just
 * stores what is assigned, with no rounding, unit conversion or change notification. A report or
 * view can therefore read the pair values as they were set and take the version and pass/fail
 * labels live.
 */
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP
{
    public class CompetitorResultObjectDTO
    {
        public string ProductVersion
        {
            get
            {
                string productVersion = "1.0.0.0";
                if (!string.IsNullOrWhiteSpace(Shared.Globals.Default.ApplicationVersion))
                {
                    var array = Shared.Globals.Default.ApplicationVersion.Split('.');
                    productVersion = array[0] + "." + array[1] + "." + array[2] + "." + array[3];
                }

                return productVersion;
            }
        }

        private string _designName;

        /// <summary>
        /// The inequality check only skips a same-value write. No event is raised, since this class
        /// does not implement change notification.
        /// </summary>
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

        /// <summary>
        /// Nullable, so an unset design date stays null rather than taking a default date.
        /// </summary>
        public DateTime? DesignDate { get; set; }


        private byte[] _anchorImage;
        /// <summary>
        /// The getter returns the same array that was assigned. Changing that array's bytes
        /// afterwards changes the image held here, and the same holds for CompetitorAnchorImage.
        /// </summary>
        public byte[] AnchorImage
        {
            get { return _anchorImage; }
            set { _anchorImage = value; }
        }

        private byte[] _competitorAnchorImage;
        public byte[] CompetitorAnchorImage
        {
            get { return _competitorAnchorImage; }
            set { _competitorAnchorImage = value; }
        }

        private string _anchorName;
        public string AnchorName
        {
            get { return _anchorName; }
            set { _anchorName = value; }
        }

        private string _competitorAnchorName;
        public string CompetitorAnchorName
        {
            get { return _competitorAnchorName; }
            set { _competitorAnchorName = value; }
        }

        private string _anchorMaterial;
        public string AnchorMaterial
        {
            get { return _anchorMaterial; }
            set { _anchorMaterial = value; }
        }

        private string _anchorType;
        public string AnchorType
        {
            get { return _anchorType; }
            set { _anchorType = value; }
        }

        private string _competitorAnchorMaterial;
        public string CompetitorAnchorMaterial
        {
            get { return _competitorAnchorMaterial; }
            set { _competitorAnchorMaterial = value; }
        }

        private string _competitorAnchorType;
        public string CompetitorAnchorType
        {
            get { return _competitorAnchorType; }
            set { _competitorAnchorType = value; }
        }

        private double _diameter;
        /// <summary>
        /// Diameters and embedments are stored in whatever unit the caller used; nothing here
        /// converts or rounds them.
        /// </summary>
        public double Diameter
        {
            get { return _diameter; }
            set { _diameter = value; }
        }

        private double _competitorDiameter;
        public double CompetitorDiameter
        {
            get { return _competitorDiameter; }
            set { _competitorDiameter = value; }
        }

        private double _embedment;
        public double Embedment
        {
            get { return _embedment; }
            set { _embedment = value; }
        }

        private double _competitorEmbedment;
        public double CompetitorEmbedment
        {
            get { return _competitorEmbedment; }
            set { _competitorEmbedment = value; }
        }

        private string _approval;
        public string Approval
        {
            get { return _approval; }
            set { _approval = value; }
        }

        private string _competitorApproval;
        public string CompetitorApproval
        {
            get { return _competitorApproval; }
            set { _competitorApproval = value; }
        }

        private DateTime _issued;


        /// <summary>
        /// Non-nullable, so an issue date that was never set reads as DateTime.MinValue, unlike the
        /// nullable DesignDate.
        /// </summary>
        public DateTime Issued
        {
            get { return _issued; }
            set { _issued = value; }
        }

        private DateTime _competitorIssued;
        public DateTime CompetitorIssued
        {
            get { return _competitorIssued; }
            set { _competitorIssued = value; }
        }

        private double _hmin;
        public double Hmin
        {
            get { return _hmin; }
            set { _hmin = value; }
        }

        private double _competitorHmin;
        public double CompetitorHmin
        {
            get { return _competitorHmin; }
            set { _competitorHmin = value; }
        }

        private double? _cmin;
        /// <summary>
        /// Nullable: null means no value was supplied, which is distinct from a real 0. Smin and
        /// the competitor twins follow the same rule.
        /// </summary>
        public double? Cmin
        {
            get { return _cmin; }
            set { _cmin = value; }
        }

        private double? _competitorCmin;
        public double? CompetitorCmin
        {
            get { return _competitorCmin; }
            set { _competitorCmin = value; }
        }

        private double? _smin;
        public double? Smin
        {
            get { return _smin; }
            set { _smin = value; }
        }

        private string _concreteState;
        /// <summary>
        /// Held as display text, not as a numeric state id.
        /// </summary>
        public string ConcreteState
        {
            get { return _concreteState; }
            set { _concreteState = value; }
        }

        private string _competitorconcreteState;
        public string CompetitorConcreteState
        {
            get { return _competitorconcreteState; }
            set { _competitorconcreteState = value; }
        }

        private double? _competitorSmin;
        public double? CompetitorSmin
        {
            get { return _competitorSmin; }
            set { _competitorSmin = value; }
        }

        private double _tensionUtilization;
        /// <summary>
        /// Code that binds or looks up this property by name must use TensionUtilizitaion exactly
        /// as declared. The same applies to the other Utilizitaion properties below.
        /// </summary>
        public double TensionUtilizitaion
        {
            get { return _tensionUtilization; }
            set { _tensionUtilization = value; }
        }

        private double _competitorTensionUtilization;
        public double CompetitorTensionUtilizitaion
        {
            get { return _competitorTensionUtilization; }
            set { _competitorTensionUtilization = value; }
        }

        private double _shearUtilization;
        public double ShearUtilizitaion
        {
            get { return _shearUtilization; }
            set { _shearUtilization = value; }
        }

        private double _competitorShearUtilization;
        public double CompetitorShearUtilizitaion
        {
            get { return _competitorShearUtilization; }
            set { _competitorShearUtilization = value; }
        }

        private double _combinationUtilization;
        public double CombinationUtilizitaion
        {
            get { return _combinationUtilization; }
            set { _combinationUtilization = value; }
        }

        private double _competitorCombinationUtilization;
        public double CompetitorCombinationUtilizitaion
        {
            get { return _competitorCombinationUtilization; }
            set { _competitorCombinationUtilization = value; }
        }

        private double _pullout;
        /// <summary>
        /// Pullout, Steel and the capacity values are plain doubles with no derived logic.
        /// </summary>
        public double Pullout
        {
            get { return _pullout; }
            set { _pullout = value; }
        }

        private double _competitorPullout;
        public double CompetitorPullout
        {
            get { return _competitorPullout; }
            set { _competitorPullout = value; }
        }

        private double _Steel;
        public double Steel
        {
            get { return _Steel; }
            set { _Steel = value; }
        }

        private double _competitorSteel;
        public double CompetitorSteel
        {
            get { return _competitorSteel; }
            set { _competitorSteel = value; }
        }

        private string _tensionDesignProof;
        public string TensionDesignProof
        {
            get { return _tensionDesignProof; }
            set { _tensionDesignProof = value; }
        }

        private string _competitorTensionDesignProof;
        public string CompetitorTensionDesignProof
        {
            get { return _competitorTensionDesignProof; }
            set { _competitorTensionDesignProof = value; }
        }

        private double _tensionCapacity;
        public double TensionCapacity
        {
            get { return _tensionCapacity; }
            set { _tensionCapacity = value; }
        }

        private double _competitorTensionCapacity;
        public double CompetitorTensionCapacity
        {
            get { return _competitorTensionCapacity; }
            set { _competitorTensionCapacity = value; }
        }

        private string _shearDesignProof;

        public string ShearDesignProof
        {
            get { return _shearDesignProof; }
            set { _shearDesignProof = value; }
        }

        private string _competitorShearDesignProof;
        public string CompetitorShearDesignProof
        {
            get { return _competitorShearDesignProof; }
            set { _competitorShearDesignProof = value; }
        }

        private double _shearCapacity;

        public double ShearCapacity
        {
            get { return _shearCapacity; }
            set { _shearCapacity = value; }
        }

        private double _competitorShearCapacity;
        public double CompetitorShearCapacity
        {
            get { return _competitorShearCapacity; }
            set { _competitorShearCapacity = value; }
        }

        private bool _isHiltiAnchorSelected;
        /// <summary>
        /// A plain flag that is never set or read by any logic in this class.
        /// </summary>
        public bool IsHiltiAnchorSelected
        {
            get { return _isHiltiAnchorSelected; }
            set { _isHiltiAnchorSelected = value; }
        }

        private double _concreteStrength;

        public double ConcreteStrength
        {
            get { return _concreteStrength; }
            set { _concreteStrength = value; }
        }

        private double _competitorconcreteStrength;
        public double CompetitorConcreteStrength
        {
            get { return _competitorconcreteStrength; }
            set { _competitorconcreteStrength = value; }
        }

        private string _seismicDesign;
        public string SeismicDesign
        {
            get { return _seismicDesign; }
            set { _seismicDesign = value; }
        }

        private string _competitorseismicDesign;
        public string CompetitorSeismicDesign
        {
            get { return _competitorseismicDesign; }
            set { _competitorseismicDesign = value; }
        }

        private double _nominalEmbedment;
        public double NominalEmbedment
        {
            get { return _nominalEmbedment; }
            set { _nominalEmbedment = value; }
        }

        private double _competitornominalEmbedment;
        public double CompetitorNominalEmbedment
        {
            get { return _competitornominalEmbedment; }
            set { _competitornominalEmbedment = value; }
        }

        private double _designState;
        /// <summary>
        /// Held as a double for both the anchor and the competitor.
        /// </summary>
        public double DesignState
        {
            get { return _designState; }
            set { _designState = value; }
        }

        private double _competitordesignState;
        public double CompetitorDesignState
        {
            get { return _competitordesignState; }
            set { _competitordesignState = value; }
        }

        /// <summary>
        /// Auto-properties default to false, so a design counts as not valid until a caller sets
        /// it.
        /// </summary>
        public bool IsDesignValid { get; set; }

        public bool CompetitorDesignValid { get; set; }

        /// <summary>
        /// Reads the localized text on every access and caches nothing, so the label follows
        /// whatever LocalizedText returns at that moment; NotSatisfied works the same way.
        /// </summary>
        public string Satisfied
        {
            get { return LocalizedText.Satisfied; }
        }
        public string NotSatisfied
        {
            get { return LocalizedText.NotSatisfied; }
        }


    }
}
