/*
 * Carries the values shown side by side when one anchor design is compared with a competitor
 * anchor; most quantities appear as a plain property and a Competitor-prefixed twin. Nearly all
 * properties are get/set wrappers over private fields, with no validation, unit conversion or
 * change notification, so a reader gets back exactly what the calculating code assigned. Three
 * members compute on read instead: ProductVersion from the application version in Globals, and
 * Satisfied and NotSatisfied from the localized text table. Those three therefore follow current
 * global state rather than anything stored in the instance.
 */
using System;
using System.Runtime.CompilerServices;
using DALRONO.TORMEREX.Shared;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry
{
    public class CompetitorResultObject
    {
        /// <summary>
        /// Backing fields for the properties below. Most own-anchor fields have a competitor field
        /// of the same type, and the nullable ones let a missing value be told apart from 0.
        /// </summary>
        private string _designName;
        private byte[] _anchorImage;
        private byte[] _competitorAnchorImage;
        private string _anchorName;
        private string _competitorAnchorName;
        private string _anchorMaterial;
        private string _anchorType;
        private string _competitorAnchorMaterial;
        private string _competitorAnchorType;
        private double _diameter;
        private double _competitorDiameter;
        private double _embedment;
        private double _competitorEmbedment;
        private string _approval;
        private string _competitorApproval;
        private DateTime _issued;
        private DateTime _competitorIssued;
        private double _hmin;
        private double _competitorHmin;
        private double? _cmin;
        private double? _competitorCmin;
        private double? _smin;
        private string _concreteState;
        private string _competitorconcreteState;
        private double? _competitorSmin;
        private double _tensionUtilization;
        private double _competitorTensionUtilization;
        private double _shearUtilization;
        private double _competitorShearUtilization;
        private double _combinationUtilization;
        private double _competitorCombinationUtilization;
        private double _pullout;
        private double _competitorPullout;
        private double _Steel;
        private double _competitorSteel;
        private string _tensionDesignProof;
        private string _competitorTensionDesignProof;
        private double _tensionCapacity;
        private double _competitorTensionCapacity;
        private string _shearDesignProof;
        private string _competitorShearDesignProof;
        private double _shearCapacity;
        private double _competitorShearCapacity;
        private bool _isHiltiAnchorSelected;
        private double _concreteStrength;
        private double _competitorconcreteStrength;
        private string _seismicDesign;
        private string _competitorseismicDesign;
        private double _nominalEmbedment;
        private double _competitornominalEmbedment;
        private double _designState;
        private double _competitordesignState;

        /// <summary>
        /// Rebuilt on every read. With no application version set, it returns 1.0.0.0. Otherwise
        /// the version is split on dots and its first four parts are rejoined, so 2.3.1.45.7
        /// becomes 2.3.1.45. A version with fewer than four parts throws IndexOutOfRangeException
        /// from the array indexing.
        /// </summary>
        public string ProductVersion
        {
            get
            {
                string fileversion = "1.0.0.0";
                if (!string.IsNullOrWhiteSpace(Globals.Default.ApplicationVersion))
                {
                    string[] parts = Globals.Default.ApplicationVersion.Split('.');
                    fileversion = parts[0] + "." + parts[1] + "." + parts[2] + "." + parts[3];
                }
                return fileversion;
            }

        }

        /// <summary>
        /// Assignment stores the new name only when it differs from the current one by string value
        /// equality; nothing else happens on a change.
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
        /// Nullable, so an unset design date reads as null, whereas Issued and CompetitorIssued
        /// read as DateTime.MinValue until assigned.
        /// </summary>
        public DateTime? DesignDate { get; set; }

        /// <summary>
        /// The setter keeps the array reference it is given, so later changes to that array show
        /// through here; null is accepted and simply stored.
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

        public byte[] CompetitorAnchorImage
        {
            get
            {
                return _competitorAnchorImage;
            }

            set
            {
                _competitorAnchorImage = value;
            }
        }

        public string AnchorName
        {
            get { return _anchorName; }
            set { _anchorName = value; }
        }

        public string CompetitorAnchorName
        {
            get { return _competitorAnchorName; }
            set { _competitorAnchorName = value; }
        }

        public string AnchorMaterial
        {
            get { return _anchorMaterial; }
            set { _anchorMaterial = value; }
        }

        public string AnchorType
        {
            get { return _anchorType; }
            set { _anchorType = value; }
        }

        public string CompetitorAnchorMaterial
        {
            get { return _competitorAnchorMaterial; }
            set { _competitorAnchorMaterial = value; }
        }

        public string CompetitorAnchorType
        {
            get { return _competitorAnchorType; }
            set { _competitorAnchorType = value; }
        }

        /// <summary>
        /// The class does no unit conversion, so each own/competitor pair compares correctly only
        /// if both values were assigned in the same unit.
        /// </summary>
        public double Diameter
        {
            get { return _diameter; }
            set { _diameter = value; }
        }

        public double CompetitorDiameter
        {
            get { return _competitorDiameter; }
            set { _competitorDiameter = value; }
        }

        public double Embedment
        {
            get { return _embedment; }
            set { _embedment = value; }
        }

        public double CompetitorEmbedment
        {
            get { return _competitorEmbedment; }
            set { _competitorEmbedment = value; }
        }

        public string Approval
        {
            get { return _approval; }
            set { _approval = value; }
        }

        public string CompetitorApproval
        {
            get { return _competitorApproval; }
            set { _competitorApproval = value; }
        }

        /// <summary>
        /// DateTime is a value type, so an Issued date that was never set reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime Issued
        {
            get { return _issued; }
            set { _issued = value; }
        }

        public DateTime CompetitorIssued
        {
            get { return _competitorIssued; }
            set { _competitorIssued = value; }
        }

        /// <summary>
        /// Unlike Cmin and Smin, Hmin and its twin are not nullable, so an unset value reads as 0.
        /// </summary>
        public double Hmin
        {
            get { return _hmin; }
            set { _hmin = value; }
        }

        public double CompetitorHmin
        {
            get { return _competitorHmin; }
            set { _competitorHmin = value; }
        }

        /// <summary>
        /// Cmin, CompetitorCmin, Smin and CompetitorSmin are nullable, so null marks a value that
        /// was not supplied, distinct from an actual 0.
        /// </summary>
        public double? Cmin
        {
            get { return _cmin; }
            set { _cmin = value; }
        }

        public double? CompetitorCmin
        {
            get { return _competitorCmin; }
            set { _competitorCmin = value; }
        }

        public double? Smin
        {
            get { return _smin; }
            set { _smin = value; }
        }

        /// <summary>
        /// The concrete state is kept as display text, while ConcreteStrength further down holds a
        /// number.
        /// </summary>
        public string ConcreteState { get => _concreteState; set => _concreteState = value; }

        public string CompetitorConcreteState
        {
            get { return _competitorconcreteState; }
            set { _competitorconcreteState = value; }
        }

        public double? CompetitorSmin
        {
            get { return _competitorSmin; }
            set { _competitorSmin = value; }
        }

        /// <summary>
        /// The tension, shear and combination utilization pairs are stored as given; the class
        /// neither computes nor bounds them, so any range check is left to the assigning code.
        /// </summary>
        public double TensionUtilizitaion
        {
            get { return _tensionUtilization; }
            set { _tensionUtilization = value; }
        }

        public double CompetitorTensionUtilizitaion
        {
            get { return _competitorTensionUtilization; }
            set { _competitorTensionUtilization = value; }
        }

        public double ShearUtilizitaion
        {
            get { return _shearUtilization; }
            set { _shearUtilization = value; }
        }

        public double CompetitorShearUtilizitaion
        {
            get { return _competitorShearUtilization; }
            set { _competitorShearUtilization = value; }
        }

        public double CombinationUtilizitaion
        {
            get { return _combinationUtilization; }
            set { _combinationUtilization = value; }
        }

        public double CompetitorCombinationUtilizitaion
        {
            get { return _competitorCombinationUtilization; }
            set { _competitorCombinationUtilization = value; }
        }

        /// <summary>
        /// Pullout and Steel pairs are plain doubles that default to 0 when the calculation never
        /// assigns them.
        /// </summary>
        public double Pullout
        {
            get { return _pullout; }
            set { _pullout = value; }
        }

        public double CompetitorPullout
        {
            get { return _competitorPullout; }
            set { _competitorPullout = value; }
        }

        public double Steel
        {
            get
            {
                return _Steel;
            }
            set
            {
                _Steel = value;
            }
        }

        public double CompetitorSteel
        {
            get
            {
                return _competitorSteel;
            }
            set
            {
                _competitorSteel = value;
            }
        }

        /// <summary>
        /// Each design proof string sits next to a capacity double; the class does not link them,
        /// so the two must be set together by the caller to stay consistent.
        /// </summary>
        public string TensionDesignProof
        {
            get { return _tensionDesignProof; }
            set { _tensionDesignProof = value; }
        }

        public string CompetitorTensionDesignProof
        {
            get { return _competitorTensionDesignProof; }
            set { _competitorTensionDesignProof = value; }
        }

        public double TensionCapacity
        {
            get { return _tensionCapacity; }
            set { _tensionCapacity = value; }
        }

        public double CompetitorTensionCapacity
        {
            get { return _competitorTensionCapacity; }
            set { _competitorTensionCapacity = value; }
        }

        public string ShearDesignProof
        {
            get { return _shearDesignProof; }
            set { _shearDesignProof = value; }
        }

        public string CompetitorShearDesignProof
        {
            get { return _competitorShearDesignProof; }
            set { _competitorShearDesignProof = value; }
        }

        public double ShearCapacity
        {
            get { return _shearCapacity; }
            set { _shearCapacity = value; }
        }

        public double CompetitorShearCapacity
        {
            get { return _competitorShearCapacity; }
            set { _competitorShearCapacity = value; }
        }

        public bool IsHiltiAnchorSelected { get => _isHiltiAnchorSelected; set => _isHiltiAnchorSelected = value; }

        public double ConcreteStrength
        {
            get { return _concreteStrength; }
            set { _concreteStrength = value; }
        }

        public double CompetitorConcreteStrength
        {
            get { return _competitorconcreteStrength; }
            set { _competitorconcreteStrength = value; }
        }

        public string SeismicDesign
        {
            get { return _seismicDesign; }
            set { _seismicDesign = value; }
        }

        public string CompetitorSeismicDesign
        {
            get { return _competitorseismicDesign; }
            set { _competitorseismicDesign = value; }
        }

        public double NominalEmbedment
        {
            get { return _nominalEmbedment; }
            set { _nominalEmbedment = value; }
        }

        public double CompetitorNominalEmbedment
        {
            get { return _competitornominalEmbedment; }
            set { _competitornominalEmbedment = value; }
        }

        /// <summary>
        /// DesignState and its twin are doubles, unlike ConcreteState, which is text.
        /// </summary>
        public double DesignState
        {
            get { return _designState; }
            set { _designState = value; }
        }

        public double CompetitorDesignState
        {
            get { return _competitordesignState; }
            set { _competitordesignState = value; }
        }

        /// <summary>
        /// Both validity flags default to false, so a result reads as invalid until the calculating
        /// code sets them to true.
        /// </summary>
        public bool IsDesignValid { get; set; }

        public bool CompetitorDesignValid { get; set; }

        /// <summary>
        /// Satisfied and NotSatisfied are read again from LocalizedText on every access rather than
        /// stored, so they reflect that table's current value.
        /// </summary>
        public string Satisfied { get { return LocalizedText.Satisfied; } }

        public string NotSatisfied { get { return LocalizedText.NotSatisfied; } }
    }
}
