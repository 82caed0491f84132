/*
 * Holds anchor product data as two serializable property bags, each with a copy constructor that
 * rejects a null source. AnchorAttributes carries numeric strength, geometry, embedment and factor
 * values. Three of its setters round to three decimals, and GetDiameter picks one of two stored
 * diameters from a group id. AnchorClassification carries group, family, brand and type ids with
 * their names and yes/no flags, and IsCastInPlaceBolts tests the family id against a fixed set.
 * Beyond these checks, both classes only store values that callers fill and read.
 */
using System;


using BusinessObjects;

using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Product
{
    /// <summary>
    /// On a default instance every number is 0 and every flag is false, while DisplaySize and
    /// SelectedAnchorSize are null.
    /// </summary>
    [Serializable]
    public class AnchorAttributes
    {
        #region Business Methods
        public AnchorAttributes()
        {
        }


        /// <summary>
        /// Copies each property of source in turn. CriticalEdge, DispDlsN and DispDlsV pass through
        /// their rounding setters, and since the source's values were rounded the same way, the
        /// copy holds identical numbers.
        /// </summary>
        public AnchorAttributes(AnchorAttributes source)
        {
            // A null source throws ArgumentNullException naming "source" before any property is
            // copied.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            this.AlphaSeismicN = source.AlphaSeismicN;
            this.AlphaSeismicV = source.AlphaSeismicV;
            this.AlphaSeismicVC2 = source.AlphaSeismicVC2;
            this.AnchorDiameter = source.AnchorDiameter;
            this.AreaBearing = source.AreaBearing;
            this.AreaSteelN = source.AreaSteelN;
            this.AreaSteelV = source.AreaSteelV;
            this.Category = source.Category;
            this.CcrN = source.CcrN;
            this.CcrSP = source.CcrSP;
            this.Cmin = source.Cmin;
            this.CriticalEdge = source.CriticalEdge;
            this.DiameterDisplay = source.DiameterDisplay;
            this.DiameterFixture = source.DiameterFixture;
            this.DiameterHole = source.DiameterHole;
            this.DiameterInsert = source.DiameterInsert;
            this.DiameterNominal = source.DiameterNominal;
            this.DispDlsN = source.DispDlsN;
            this.DispDlsV = source.DispDlsV;
            this.DisplaySize = source.DisplaySize;
            this.DispRatioN = source.DispRatioN;
            this.DispRatioV = source.DispRatioV;
            this.DistanceC = source.DistanceC;
            this.DistanceEh = source.DistanceEh;
            this.EffectiveSteelArea = source.EffectiveSteelArea;
            this.EmbedmentEffective = source.EmbedmentEffective;
            this.EmbedmentEffectiveMax = source.EmbedmentEffectiveMax;
            this.EmbedmentEffectiveMin = source.EmbedmentEffectiveMin;
            this.EmbedmentNominal = source.EmbedmentNominal;
            this.FactorK7 = source.FactorK7;
            this.GammaInstMcCr = source.GammaInstMcCr;
            this.GammaInstMcUncr = source.GammaInstMcUncr;
            this.GammaInstMpCr = source.GammaInstMpCr;
            this.GammaInstMpUncr = source.GammaInstMpUncr;
            this.GammaInstMspCr = source.GammaInstMspCr;
            this.GammaInstMspUncr = source.GammaInstMspUncr;
            this.GammaInstNcr = source.GammaInstNcr;
            this.GammaInstNuncr = source.GammaInstNuncr;
            this.GammaInstVconc = source.GammaInstVconc;
            this.GammaMsN = source.GammaMsN;
            this.GammaMsV = source.GammaMsV;
            this.GammaVSteel = source.GammaVSteel;
            this.IsBrittle = source.IsBrittle;
            this.IsClampingRequired = source.IsClampingRequired;
            this.Kcr = source.Kcr;
            this.Kuc = source.Kuc;
            this.LengthEffective = source.LengthEffective;
            this.LongTermLimit = source.LongTermLimit;
            this.M0Rks = source.M0Rks;
            this.MaterialUltimate = source.MaterialUltimate;
            this.MaterialYield = source.MaterialYield;
            this.MaxEdgeFlute = source.MaxEdgeFlute;
            this.MinEdgeFlute = source.MinEdgeFlute;
            this.MinEdging = source.MinEdging;
            this.MinSpacing = source.MinSpacing;
            this.MinSpacingF = source.MinSpacingF;
            this.MinThickness = source.MinThickness;
            this.NormalizationExponetUC = source.NormalizationExponetUC;
            this.NormalizationExponetCR = source.NormalizationExponetCR;
            this.NormalizationExponetEQ = source.NormalizationExponetEQ;
            this.NutHeight = source.NutHeight;
            this.PhiBond = source.PhiBond;
            this.PsiCN = source.PsiCN;
            this.PsiCP = source.PsiCP;
            this.ScrN = source.ScrN;
            this.ScrSP = source.ScrSP;
            // Passes the source's anchor size to a new AnchorSize instead of assigning the
            // reference, so the two instances hold different AnchorSize objects.
            this.SelectedAnchorSize = new AnchorSize(source.SelectedAnchorSize);
            this.ShortTermFactor = source.ShortTermFactor;
            this.ShortTermLimit = source.ShortTermLimit;
            this.StrengthPulloutCR = source.StrengthPulloutCR;
            this.StrengthPulloutEQ = source.StrengthPulloutEQ;
            this.StrengthPulloutEQC2 = source.StrengthPulloutEQC2;
            this.StrengthPulloutUC = source.StrengthPulloutUC;
            this.StrengthSteelN = source.StrengthSteelN;
            this.StrengthSteelVe = source.StrengthSteelVe;
            this.StrengthSteelVeC2 = source.StrengthSteelVeC2;
            this.StrengthSteelVn = source.StrengthSteelVn;
            this.StrengthTested = source.StrengthTested;
            this.StrengthUltimateN = source.StrengthUltimateN;
            this.StrengthUltimateV = source.StrengthUltimateV;
            this.StrengthYieldN = source.StrengthYieldN;
            this.StrengthYieldV = source.StrengthYieldV;
            this.Tau = source.Tau;
            this.TauLimit = source.TauLimit;
            this.TauUC = source.TauUC;
            this.TauCR = source.TauCR;
            this.TauEQ = source.TauEQ;
            this.TauS = source.TauS;
            this.ThreadsPerInch = source.ThreadsPerInch;
            this.WasherOD = source.WasherOD;
            this.WasherThickness = source.WasherThickness;
            this.WidthAcrossCorners = source.WidthAcrossCorners;

        }
        #endregion
        public int Category { get; set; }
        /// <summary>
        /// This is the class's only nullable number. The initialiser makes it start at 0, so null
        /// appears only when a caller assigns it.
        /// </summary>
        public double? MinSpacing { get; set; } = 0;
        public double StrengthSteelN { get; set; }
        public double StrengthSteelVn { get; set; }
        public double StrengthSteelVe { get; set; }
        public double AreaSteelN { get; set; }
        public double AreaSteelV { get; set; }
        public double StrengthYieldN { get; set; }
        public double StrengthYieldV { get; set; }
        public double StrengthUltimateN { get; set; }
        public double StrengthUltimateV { get; set; }
        public double PsiCP { get; set; }
        public double EffectiveSteelArea { get; set; }
        public double MaterialYield { get; set; }
        public double MaterialUltimate { get; set; }
        public double ThreadsPerInch { get; set; }
        public double DiameterNominal { get; set; }
        public double AnchorDiameter { get; set; }
        public double WasherOD { get; set; }
        public double WidthAcrossCorners { get; set; }
        public double NutHeight { get; set; }
        public double WasherThickness { get; set; }
        public double DiameterDisplay { get; set; }
        public double DiameterInsert { get; set; }
        public double DiameterFixture { get; set; }
        public double DiameterHole { get; set; }
        public double DistanceEh { get; set; }
        public double DistanceC { get; set; }
        public double AreaBearing { get; set; }
        public bool IsBrittle { get; set; }
        public double StrengthPulloutEQ { get; set; }
        public double StrengthPulloutUC { get; set; }
        public double StrengthPulloutCR { get; set; }
        public double StrengthTested { get; set; }
        public double NormalizationExponetUC { get; set; }
        public double NormalizationExponetCR { get; set; }
        public double NormalizationExponetEQ { get; set; }
        public double TauUC { get; set; }
        public double TauCR { get; set; }
        public double TauEQ { get; set; }
        public double ShortTermFactor { get; set; }
        public double ShortTermLimit { get; set; }
        public double LongTermLimit { get; set; }
        public double TauLimit { get; set; }
        public double Tau { get; set; }
        public double PhiBond { get; set; }

        /// <summary>
        /// Backing field for CriticalEdge. Only the setter writes it, so it holds a value rounded
        /// to three decimals.
        /// </summary>
        private double _criticalEdge;
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double CriticalEdge
        {
            get { return _criticalEdge; }
            set
            {
                // Compares the raw incoming value with the stored rounded one, so assigning 4.1234
                // over a stored 4.123 still enters and stores 4.123 again. Math.Round with a digit
                // count rounds midpoints to even by default.
                if (value != _criticalEdge)
                {
                    _criticalEdge = Math.Round(value, 3);
                }
            }
        }
        public double EmbedmentEffective { get; set; }
        public double EmbedmentEffectiveMin { get; set; }
        public double EmbedmentEffectiveMax { get; set; }
        public double EmbedmentNominal { get; set; }
        public double MinThickness { get; set; }
        public double MinEdging { get; set; }
        public double AlphaSeismicV { get; set; }
        public double AlphaSeismicN { get; set; }
        public double LengthEffective { get; set; }
        public double Kuc { get; set; }
        public double Kcr { get; set; }
        public double PsiCN { get; set; }
        public string DisplaySize { get; set; }
        public double MinEdgeFlute { get; set; }
        public double MaxEdgeFlute { get; set; }
        public double MinSpacingF { get; set; }
        public bool IsClampingRequired { get; set; }
        /// <summary>
        /// Diameter of the anchor Diameter of the anchor. If this is a bolt, this will be the nominal diameter plus 1/16 inch.
        /// If this is a stud, this will be the actual diameter.
        /// </summary>
        public double GetDiameter(int AnchorGroupId, int AnchorFamilyId)
        {
            // Only group 1 reads AnchorDiameter. Groups 2 and 3, and any other id including 0,
            // return DiameterNominal, so GetDiameter(2, f) and GetDiameter(99, f) give the same
            // value.
            switch (AnchorGroupId)
            {
                case 1: //Epoxy
                    return AnchorDiameter;
                case 2: //Expansion:
                case 3: //Undercut:
                    return DiameterNominal;
                default:
                    return DiameterNominal;
            }
        }

        /// <summary>
        /// Returns WasherOD as stored, with no choice by group as in GetDiameter.
        /// </summary>
        public double GetWasherDiameter()
        {
            return WasherOD;
        }

        /// <summary>
        /// Null on a default instance. The copy constructor hands this value to the AnchorSize
        /// constructor.
        /// </summary>
        public AnchorSize SelectedAnchorSize { get; set; }
        #region New Member Attributes 
        /// <summary>
        /// These are plain auto-properties like those above, and each one is copied by the copy
        /// constructor, so a property added here also needs a line there.
        /// </summary>
        public double AlphaSeismicVC2 { get; set; }
        public double StrengthSteelVeC2 { get; set; }
        public double StrengthPulloutEQC2 { get; set; }
        public double GammaMsN {get;set;}
        public double CcrN { get; set; }
        public double ScrN { get; set; }
        public double GammaInstMcUncr {get;set;}
        public double GammaInstMcCr { get; set; }        
        public double GammaInstNuncr { get; set; }
        public double GammaInstNcr { get; set; }
        public double M0Rks {get;set;}
        public double GammaVSteel {get;set;}
        public double GammaMsV {get;set;}
        public double FactorK7 { get; set; }
        public double GammaInstVconc {get;set;}
        public double CcrSP {get;set;}
        public double ScrSP {get;set;}
        public double GammaInstMspUncr {get;set;}
        public double GammaInstMspCr { get; set; }

        /// <summary>
        /// Backing field for DispDlsN. Only its setter writes it, so it holds a value rounded to
        /// three decimals.
        /// </summary>
        private double dispDlsN;
        public double DispDlsN {
            get 
            { 
                return dispDlsN; 
            }
            set 
            {
                if (value != dispDlsN )
                {
                    // Both branches round to three decimals, so the stored value doesn't depend on
                    // Globals.Default.ToCurrentDesignUnit: 0.12349 is stored as 0.123 either way.
                    // The global is still read on every changed assignment, including during copy
                    // construction.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        dispDlsN = Math.Round(value, 3);
                    }
                    else
                    {
                        dispDlsN = Math.Round(value, 3);
                    }
                }
            }
        }
        public double DispRatioN { get; set; }
        public double TauS { get; set; }
        public double Cmin {get;set;}

        private double dispDlsV;
        public double DispDlsV {
            get 
            {
                return dispDlsV; 
            }
            set
            {
                if(value != dispDlsV)
                {
                    // Rounds the same way as DispDlsN: 1.23456 becomes 1.235 whatever the
                    // design-unit setting is.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        dispDlsV = Math.Round(value, 3);
                    }
                    else
                    {
                        dispDlsV = Math.Round(value, 3);
                    }
                }
             }
        }
        public double DispRatioV { get; set; }

        public double GammaInstMpUncr { get; set; }
        public double GammaInstMpCr { get; set; }
        #endregion
    }

    /// <summary>
    /// Holds an anchor's identity and capabilities. On a default instance, ids are 0, names are
    /// null and flags are false.
    /// </summary>
    [Serializable]
    public class AnchorClassification
    {
        #region Business Methods

        public AnchorClassification()
        {
        }

        /// <summary>
        /// Copies each property from source. Strings are copied by reference, and since .NET
        /// strings can't be changed in place, the two instances still can't affect each other
        /// through them.
        /// </summary>
        public AnchorClassification(AnchorClassification source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            this.AllowBending = source.AllowBending;
            this.AllowCracked = source.AllowCracked;
            this.AllowStandoff = source.AllowStandoff;
            this.AnchorBrandId = source.AnchorBrandId;
            this.AnchorBrandName = source.AnchorBrandName;
            this.AnchorFamilyId = source.AnchorFamilyId;
            this.AnchorFamilyName = source.AnchorFamilyName;
            this.AnchorGroupId = source.AnchorGroupId;
            this.AnchorGroupName = source.AnchorGroupName;
            this.AnchorStatus = source.AnchorStatus;
            this.AnchorTypeId = source.AnchorTypeId;
            this.AnchorTypeName = source.AnchorTypeName;
            this.ConnectionStyleId = source.ConnectionStyleId;
            this.Group = source.Group;
            this.InsertFamilyId = source.InsertFamilyId;
            this.IsActiveAnchor = source.IsActiveAnchor;
            this.IsActiveBrand = source.IsActiveBrand;
            this.IsActiveFamily = source.IsActiveFamily;
            this.IsAnchorShear = source.IsAnchorShear;
            this.IsAnchorTension = source.IsAnchorTension;
            this.IsDuctileAnchor = source.IsDuctileAnchor;
            this.IsMetricAnchor = source.IsMetricAnchor;
            this.IsSetActiveFromAnchorTree = source.IsSetActiveFromAnchorTree;
        }
        #endregion

        #region Business Properties

        public int AnchorGroupId { get; set; }
        public string Group { get; set; }
        public int AnchorFamilyId { get; set; }
        public string AnchorFamilyName { get; set; }
        public int AnchorBrandId { get; set; }
        public string AnchorBrandName { get; set; }
        public string AnchorGroupName { get; set; }
        public int AnchorStatus { get; set; }
        public int AnchorTypeId { get; set; }
        public string AnchorTypeName { get; set; }
        public bool IsAnchorTension { get; set; }
        public bool IsAnchorShear { get; set; }
        public bool IsDuctileAnchor { get; set; }
        public bool AllowBending { get; set; }
        public bool AllowStandoff { get; set; }
        public bool AllowCracked { get; set; }  
        public int InsertFamilyId { get; set; }
        public int ConnectionStyleId { get; set; }
        public bool IsActiveBrand { get; set; }
        public bool IsActiveFamily { get; set; }
        public bool IsActiveAnchor { get; set; }
        public bool IsMetricAnchor { get; set; }
        public bool IsSetActiveFromAnchorTree { get; set; }

        /// <summary>
        /// returns true if Anchor family id is 20,36,37,38 or 72.
        /// This will be cast-in-place bolts.
        /// </summary>
        public bool IsCastInPlaceBolts()
        {
            // Only AnchorFamilyId is tested; group, type and the flags don't affect the answer. A
            // family id of 37 returns true, and a default instance with family 0 returns false.
            if (AnchorFamilyId == 20 || AnchorFamilyId == 36 || AnchorFamilyId == 37 ||
                AnchorFamilyId == 38 || AnchorFamilyId == 72)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
