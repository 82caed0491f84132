/*
 * Serializable bag of anchor product values, nearly all plain double, int, bool or string
 * properties with no checks, plus a copy constructor that takes every value from a source
 * instance. Only three setters do work: CriticalEdge, DispDlsN and DispDlsV round to three
 * decimals and skip the store when the new value equals the old one. GetDiameter picks one of two
 * stored diameters by anchor group id, and GetWasherDiameter returns WasherOD.
 */
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Shared;
using BusinessObjects;
using System;
using System.Linq;


namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Product
{
    /// <summary>
    /// Derived from AnchorDAL class
    /// Additional display properties and limited variable list for display
    /// </summary>
    [Serializable]
    public class AnchorAttributes
    {

        /// <summary>
        /// Leaves every numeric property at 0, every bool false and DisplaySize null. Later values
        /// arrive through the setters, so the three rounding setters apply from the first
        /// assignment.
        /// </summary>
        public AnchorAttributes()
        {
        }

        /// <summary>
        /// Copy constructor. SelectedAnchorSize is rebuilt through its own copy constructor, so a
        /// null source size is not guarded here. NormalizationExponetCR, NormalizationExponetEQ and
        /// TauEQ are copied like the other values.
        /// </summary>
        public AnchorAttributes(AnchorAttributes source)
        {
            // A null source throws before any property is read.
            if (source == null) throw new ArgumentNullException("source");

            // Values go through the properties, so the CriticalEdge, DispDlsN and DispDlsV setters
            // run again on the copy. Source values are already rounded, so they come across
            // unchanged.
            AlphaSeismicN = source.AlphaSeismicN;
            AlphaSeismicV = source.AlphaSeismicV;
            AlphaSeismicVC2 = source.AlphaSeismicVC2;
            AnchorDiameter = source.AnchorDiameter;
            AreaBearing = source.AreaBearing;
            AreaSteelN = source.AreaSteelN;
            AreaSteelV = source.AreaSteelV;
            Category = source.Category;
            CcrN = source.CcrN;
            CcrSP = source.CcrSP;
            Cmin = source.Cmin;
            CriticalEdge = source.CriticalEdge;
            DiameterDisplay = source.DiameterDisplay;
            DiameterFixture = source.DiameterFixture;
            DiameterHole = source.DiameterHole;
            DiameterInsert = source.DiameterInsert;
            DiameterNominal = source.DiameterNominal;
            DispDlsN = source.DispDlsN;
            DispDlsV = source.DispDlsV;
            // DisplaySize copies the string reference; strings cannot change in place, so the two
            // objects still vary independently.
            DisplaySize = source.DisplaySize;
            DispRatioN = source.DispRatioN;
            DispRatioV = source.DispRatioV;
            DistanceC = source.DistanceC;
            DistanceEh = source.DistanceEh;
            EffectiveSteelArea = source.EffectiveSteelArea;
            EmbedmentEffective = source.EmbedmentEffective;
            EmbedmentEffectiveMax = source.EmbedmentEffectiveMax;
            EmbedmentEffectiveMin = source.EmbedmentEffectiveMin;
            EmbedmentNominal = source.EmbedmentNominal;
            FactorK7 = source.FactorK7;
            GammaInstMcCr = source.GammaInstMcCr;
            GammaInstMcUncr = source.GammaInstMcUncr;
            GammaInstMpCr = source.GammaInstMpCr;
            GammaInstMpUncr = source.GammaInstMpUncr;
            GammaInstMspCr = source.GammaInstMspCr;
            GammaInstMspUncr = source.GammaInstMspUncr;
            GammaInstNcr = source.GammaInstNcr;
            GammaInstNuncr = source.GammaInstNuncr;
            GammaInstVconc = source.GammaInstVconc;
            GammaMsN = source.GammaMsN;
            GammaMsV = source.GammaMsV;
            GammaVSteel = source.GammaVSteel;
            IsBrittle = source.IsBrittle;
            IsClampingRequired = source.IsClampingRequired;
            Kcr = source.Kcr;
            Kuc = source.Kuc;
            LengthEffective = source.LengthEffective;
            LongTermLimit = source.LongTermLimit;
            M0Rks = source.M0Rks;
            MaterialUltimate = source.MaterialUltimate;
            MaterialYield = source.MaterialYield;
            MaxEdgeFlute = source.MaxEdgeFlute;
            MinEdgeFlute = source.MinEdgeFlute;
            MinEdging = source.MinEdging;
            MinSpacing = source.MinSpacing;
            MinSpacingF = source.MinSpacingF;
            MinThickness = source.MinThickness;
            NormalizationExponetUC = source.NormalizationExponetUC;
            NormalizationExponetCR = source.NormalizationExponetCR;
            NormalizationExponetEQ = source.NormalizationExponetEQ;
            TauEQ = source.TauEQ;
            NutHeight = source.NutHeight;
            PhiBond = source.PhiBond;
            PsiCN = source.PsiCN;
            PsiCP = source.PsiCP;
            ScrN = source.ScrN;
            ScrSP = source.ScrSP;
            SelectedAnchorSize = new Models.CBP.AnchorSize(source.SelectedAnchorSize);
            ShortTermFactor = source.ShortTermFactor;
            ShortTermLimit = source.ShortTermLimit;
            StrengthPulloutCR = source.StrengthPulloutCR;
            StrengthPulloutEQ = source.StrengthPulloutEQ;
            StrengthPulloutEQC2 = source.StrengthPulloutEQC2;
            StrengthPulloutUC = source.StrengthPulloutUC;
            StrengthSteelN = source.StrengthSteelN;
            StrengthSteelVe = source.StrengthSteelVe;
            StrengthSteelVeC2 = source.StrengthSteelVeC2;
            StrengthSteelVn = source.StrengthSteelVn;
            StrengthTested = source.StrengthTested;
            StrengthUltimateN = source.StrengthUltimateN;
            StrengthUltimateV = source.StrengthUltimateV;
            StrengthYieldN = source.StrengthYieldN;
            StrengthYieldV = source.StrengthYieldV;
            Tau = source.Tau;
            TauLimit = source.TauLimit;
            TauUC = source.TauUC;
            TauCR = source.TauCR;
            TauS = source.TauS;
            ThreadsPerInch = source.ThreadsPerInch;
            WasherOD = source.WasherOD;
            WasherThickness = source.WasherThickness;
            WidthAcrossCorners = source.WidthAcrossCorners;
        }


        // ORIGINAL PROPERTIES FROM THE ANCHOR DAL CLASS
        public int Category { get; set; }
        /// <summary>
        /// Like most members below, this is a plain auto-property: any value, negative or NaN
        /// included, is stored as given and reads 0 until set.
        /// </summary>
        public double StrengthSteelN
        {
            get;
            set;
        }
        public double StrengthSteelVn
        {
            get;
            set;
        }
        public double StrengthSteelVe
        {
            get;
            set;
        }
        public double AreaSteelN
        {
            get;
            set;
        }
        public double AreaSteelV
        {
            get;
            set;
        }
        public double StrengthYieldN
        {
            get;
            set;
        }
        public double StrengthYieldV
        {
            get;
            set;
        }
        public double StrengthUltimateN
        {
            get;
            set;
        }
        public double StrengthUltimateV
        {
            get;
            set;
        }
        public double PsiCP
        {
            get;
            set;
        }
        public double EffectiveSteelArea
        {
            get;
            set;
        }
        public double MaterialYield
        {
            get;
            set;
        }
        public double MaterialUltimate
        {
            get;
            set;
        }
        public double ThreadsPerInch
        {
            get;
            set;
        }
        public double DiameterNominal
        {
            get;
            set;
        }
        public double AnchorDiameter
        {
            get;
            set;
        }
        public double WasherOD
        {
            get;
            set;
        }
        public double WidthAcrossCorners
        {
            get;
            set;
        }
        public double NutHeight
        {
            get;
            set;
        }
        public double WasherThickness //t
        {
            get;
            set;
        }
        public double DiameterDisplay
        {
            get;
            set;
        }
        public double DiameterInsert
        {
            get;
            set;
        }
        public double DiameterFixture
        {
            get;
            set;
        }
        public double DiameterHole
        {
            get;
            set;
        }
        public double DistanceEh
        {
            get;
            set;
        }
        public double DistanceC
        {
            get;
            set;
        }
        public double AreaBearing
        {
            get;
            set;
        }
        public bool IsBrittle
        {
            get;
            set;
        }
        public double StrengthPulloutEQ
        {
            get;
            set;
        }
        public double StrengthPulloutUC
        {
            get;
            set;
        }
        public double StrengthPulloutCR
        {
            get;
            set;
        }
        public double StrengthTested
        {
            get;
            set;
        }
        public double NormalizationExponetUC
        {
            get;
            set;
        }
        public double NormalizationExponetCR
        {
            get;
            set;
        }
        public double NormalizationExponetEQ
        {
            get;
            set;
        }
        public double TauUC
        {
            get;
            set;
        }
        public double TauCR
        {
            get;
            set;
        }
        public double TauEQ
        {
            get;
            set;
        }
        public double ShortTermFactor
        {
            get;
            set;
        }
        public double ShortTermLimit
        {
            get;
            set;
        }
        public double LongTermLimit
        {
            get;
            set;
        }
        public double TauLimit
        {
            get;
            set;
        }
        public double Tau
        {
            get;
            set;
        }
        public double PhiBond
        {
            get;
            set;
        }

        /// <summary>
        /// Backing store for CriticalEdge, holding only values already rounded to three decimals.
        /// </summary>
        private double _criticalEdge;

        /// <summary>
        /// Tags the value with the Length quantity type from QuantityAttribute; nothing in this
        /// class reads the tag.
        /// </summary>
        [Quantity(global::BusinessObjects.QuantityAttribute.QuantityType.Length)]
        public double CriticalEdge
        {
            get => _criticalEdge;
            set
            {
                // Assigning the value already stored does nothing, and any other value is rounded
                // to three decimals, so 1.23456 is kept as 1.235. Assigning 1.23456 again compares
                // it against 1.235, finds a difference and stores the same 1.235.
                if (value != _criticalEdge)
                {
                    _criticalEdge = Math.Round(value, 3);
                }
            }
        }

        public double EmbedmentEffective
        {
            get;
            set;
        }
        public double EmbedmentEffectiveMin
        {
            get;
            set;
        }
        public double EmbedmentEffectiveMax
        {
            get;
            set;
        }
        public double EmbedmentNominal
        {
            get;
            set;
        }
        public double MinThickness
        {
            get;
            set;
        }
        /// <summary>
        /// The only nullable member: it starts at 0, accepts null, and the copy constructor carries
        /// a null across.
        /// </summary>
        public double? MinSpacing { get; set; } = 0;
        public double MinEdging
        {
            get;
            set;
        }
        public double AlphaSeismicV
        {
            get;
            set;
        }
        public double AlphaSeismicN
        {
            get;
            set;
        }
        public double LengthEffective
        {
            get;
            set;
        }
        public double Kuc
        {
            get;
            set;
        }
        public double Kcr
        {
            get;
            set;
        }
        public double PsiCN //=psi_P_N 
        {
            get;
            set;
        }
        /// <summary>
        /// The only string member; it stays null until set.
        /// </summary>
        public string DisplaySize
        {
            get;
            set;
        }

        public double MinEdgeFlute
        {
            get;
            set;
        }

        public double MaxEdgeFlute
        {
            get;
            set;
        }

        public double MinSpacingF
        {
            get;
            set;
        }

        public bool IsClampingRequired
        {
            get;
            set;
        }

        /// <summary>
        /// Group 1 returns AnchorDiameter, while groups 2 and 3 and every other id return
        /// DiameterNominal, so only id 1 changes the result. Example: group 2 with DiameterNominal
        /// 0.5 returns 0.5 whatever AnchorDiameter holds.
        /// </summary>
        public double GetDiameter(int AnchorGroupId, int AnchorFamilyId)
        {
            switch (AnchorGroupId)
            {
                case 1:
                    return this.AnchorDiameter;
                case 2:
                case 3:
                    return this.DiameterNominal;
                default:
                    {
                        return this.DiameterNominal;
                    }
            }
        }

        /// <summary>
        /// Returns WasherOD unchanged, with no unit conversion or rounding.
        /// </summary>
        public double GetWasherDiameter()
        {
            return WasherOD;
        }




        public AnchorSize SelectedAnchorSize
        {
            get;
            set;
        }

        // NEW ADDITIONS FOR CALCULATIONS
        public double AlphaSeismicVC2 { get; set; }
        public double StrengthSteelVeC2 { get; set; }
        public double StrengthPulloutEQC2 { get; set; }
        public double GammaMsN { get; set; }
        public double CcrN { get; set; }
        public double ScrN { get; set; }
        public double GammaInstMcUncr { get; set; }
        public double GammaInstMcCr { get; set; }
        public double GammaInstNuncr { get; set; }
        public double GammaInstNcr { get; set; }
        public double M0Rks { get; set; }
        public double GammaVSteel { get; set; }
        public double GammaMsV { get; set; }
        public double FactorK7 { get; set; }
        public double GammaInstVconc { get; set; }
        public double CcrSP { get; set; }
        public double ScrSP { get; set; }
        public double GammaInstMspUncr { get; set; }
        public double GammaInstMspCr { get; set; }
        private double dispDlsN;
        public double DispDlsN
        {
            get
            {
                return dispDlsN;
            }
            set
            {
                // An equal value skips the store. Any other value is rounded to three decimals
                // under either result of the Globals.Default.ToCurrentDesignUnit test, so 0.12345
                // becomes 0.123 whatever the design unit is.
                if (value != dispDlsN)
                {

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
        public double Cmin { get; set; }
        private double dispDlsV;
        public double DispDlsV
        {
            get
            {
                return dispDlsV;
            }
            set
            {
                // Same rule as DispDlsN: a changed value is stored rounded to three decimals for
                // any design unit setting, so 0.98765 becomes 0.988.
                if (value != dispDlsV)
                {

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
    }
}
