/*
 * Holds one anchor's attribute values as settable properties: strengths, areas, diameters, edge
 * and spacing limits, factors and the selected size. The copy constructor copies every property
 * and builds a new AnchorSizeDTO for SelectedAnchorSize rather than sharing the source's.
 * CriticalEdge, DispDlsN and DispDlsV keep their values rounded to three decimals through their
 * setters, and this also applies while copying. GetDiameter picks between AnchorDiameter and
 * DiameterNominal by the anchor group id.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects.Product
{
    using System;
    using global::BusinessObjects;
    using DALRONO.TORMEREX.Shared;

    /// <summary>
    /// Data Transfer Object for AnchorAttributes
    /// </summary>
    public class AnchorAttributesDTO
    {
        /// <summary>
        /// Holds CriticalEdge already rounded to three decimals; only that property's setter writes
        /// it, and it starts at 0.
        /// </summary>
        private double _criticalEdge;
        /// <summary>
        /// Backing value for DispDlsN, written only by its rounding setter and starting at 0.
        /// </summary>
        private double dispDlsN;
        /// <summary>
        /// Backing value for DispDlsV, written only by its rounding setter and starting at 0.
        /// </summary>
        private double dispDlsV;

        /** Category 1 is Tension, 2 Shear, 3 Both **/
        public int Category { get; set; }

        /// <summary>
        /// StrengthSteelN, StrengthSteelVn and StrengthSteelVe are independent values; nothing in
        /// this class derives one from another or from the yield and ultimate strengths.
        /// </summary>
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

        /// <summary>
        /// Tau is not capped by TauLimit, ShortTermLimit or LongTermLimit anywhere in this class;
        /// all of them are plain stored values.
        /// </summary>
        public double Tau { get; set; }

        public double PhiBond { get; set; }

        /// <summary>Gets or sets CriticalEdge.</summary>
        [Quantity(QuantityAttribute.QuantityType.InchLength)]
        public double CriticalEdge
        {
            get { return this._criticalEdge; }
            set
            {
                // The setter writes only when the new value differs from the stored one, so
                // assigning the current value again does nothing.
                if (value != this._criticalEdge)
                {
                    // Rounds to three decimals before storing; for example, 4.56789 is stored as
                    // 4.568. A value that differs only past the third decimal still passes the
                    // check above but rounds back to the same stored value.
                    this._criticalEdge = Math.Round(value, 3);
                }
            }
        }

        /// <summary>
        /// EmbedmentEffective is not kept between EmbedmentEffectiveMin and EmbedmentEffectiveMax
        /// by this class; all three are set independently.
        /// </summary>
        public double EmbedmentEffective { get; set; }
        public double EmbedmentEffectiveMin { get; set; }
        public double EmbedmentEffectiveMax { get; set; }

        public double EmbedmentNominal { get; set; }

        public double MinThickness { get; set; }

        public double MinEdging { get; set; }

        /** This is an alpha block out **/
        public double AlphaSeismicV { get; set; }

        /** This is an alpha block out **/
        public double AlphaSeismicN { get; set; }

        public double LengthEffective { get; set; }

        public double Kuc { get; set; }
        public double Kcr { get; set; }

        public double PsiCN { get; set; }

        /// <summary>
        /// DisplaySize is null after the default constructor until it is set or copied.
        /// </summary>
        public string DisplaySize { get; set; }

        /// <summary>
        /// Leaves every double at 0, every bool false, and DisplaySize and SelectedAnchorSize null;
        /// MinSpacing keeps its 0 initializer.
        /// </summary>
        public AnchorAttributesDTO()
        {
        }

        /// <summary>
        /// The new object shares no mutable state with source. DisplaySize copies the string
        /// reference, and strings cannot be changed in place.
        /// </summary>
        public AnchorAttributesDTO(AnchorAttributesDTO source)
        {
            if (source is null)
            {
                // A null source throws before any property is touched.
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
            // Goes through the rounding setter. The new object's field is still 0, so any nonzero
            // value from source is stored, already rounded, unchanged.
            this.CriticalEdge = source.CriticalEdge;
            this.DiameterDisplay = source.DiameterDisplay;
            this.DiameterFixture = source.DiameterFixture;
            this.DiameterHole = source.DiameterHole;
            this.DiameterInsert = source.DiameterInsert;
            this.DiameterNominal = source.DiameterNominal;
            // DispDlsN and DispDlsV also pass through their rounding setters, with the same effect
            // as for CriticalEdge.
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
            // A fresh AnchorSizeDTO is built from the source's, so changing the copy's selected
            // size does not change the source.
            this.SelectedAnchorSize = new AnchorSizeDTO(source.SelectedAnchorSize);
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

        /// <summary>
        /// Returns AnchorDiameter for group 1 and DiameterNominal for every other group id, such as
        /// 2, 3, 0 or 9.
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
                    return this.DiameterNominal;
            }
        }

        /**
          * Return the washer od.
          */
        public double GetWasherDiameter()
        {
            // Returns the stored WasherOD as it is, with no unit conversion or rounding.
            return this.WasherOD;
        }

        /// <summary>
        /// Unlike the other numeric properties MinSpacing is nullable, so it can hold null, but it
        /// starts at 0.
        /// </summary>
        public double? MinSpacing { get; set; } = 0;

        /** This is the currently selected anchor size **/
        public AnchorSizeDTO SelectedAnchorSize { get; set; }

        /// <summary>
        /// AlphaSeismicVC2, StrengthSteelVeC2 and StrengthPulloutEQC2 are stored alongside
        /// AlphaSeismicV, StrengthSteelVe and StrengthPulloutEQ; nothing here links their values.
        /// </summary>
        public double AlphaSeismicVC2 { get; set; }

        public double StrengthSteelVeC2 { get; set; }

        public double StrengthPulloutEQC2 { get; set; }

        public double GammaMsN { get; set; }

        /// <summary>Gets or sets CcrN.</summary>
        public double CcrN { get; set; }

        /// <summary>Gets or sets ScrN.</summary>
        public double ScrN { get; set; }

        /// <summary>Gets or sets GammaInstMcUncr.</summary>
        public double GammaInstMcUncr { get; set; }

        /// <summary>Gets or sets GammaInstMcCr.</summary>
        public double GammaInstMcCr { get; set; }

        /// <summary>Gets or sets GammaInstNuncr.</summary>
        public double GammaInstNuncr { get; set; }

        /// <summary>Gets or sets GammaInstNcr.</summary>
        public double GammaInstNcr { get; set; }

        /// <summary>Gets or sets M0Rks.</summary>
        public double M0Rks { get; set; }

        /// <summary>Gets or sets GammaVSteel.</summary>
        public double GammaVSteel { get; set; }

        /// <summary>Gets or sets GammaMsV.</summary>
        public double GammaMsV { get; set; }

        /// <summary>Gets or sets FactorK7.</summary>
        public double FactorK7 { get; set; }

        /// <summary>Gets or sets GammaInstVconc.</summary>
        public double GammaInstVconc { get; set; }

        /// <summary>Gets or sets CcrSP.</summary>
        public double CcrSP { get; set; }

        /// <summary>Gets or sets ScrSP.</summary>
        public double ScrSP { get; set; }

        /// <summary>Gets or sets GammaInstMspUncr.</summary>
        public double GammaInstMspUncr { get; set; }

        /// <summary>Gets or sets GammaInstMspCr.</summary>
        public double GammaInstMspCr { get; set; }

        /// <summary>Gets or sets DispDlsN.</summary>
        public double DispDlsN
        {
            // Returns the value as stored, already rounded by the setter.
            get { return this.dispDlsN; }
            set
            {
                // Same change check as CriticalEdge: assigning the stored value again is ignored.
                if (value != this.dispDlsN)
                {
                    // Both design unit settings round to three decimals, so
                    // Globals.Default.ToCurrentDesignUnit does not change what is stored, though
                    // it is read on every changed assignment.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        this.dispDlsN = Math.Round(value, 3);
                    }
                    else
                    {
                        this.dispDlsN = Math.Round(value, 3);
                    }
                }
            }
        }

        public double DispRatioN { get; set; }

        public double TauS { get; set; }

        public double Cmin { get; set; }

        /// <summary>Gets or sets DispDlsV.</summary>
        public double DispDlsV
        {
            // Returns the value as stored, already rounded by the setter.
            get { return this.dispDlsV; }
            set
            {
                // Assigning the stored value again is ignored, as for DispDlsN.
                if (value != this.dispDlsV)
                {
                    // Either unit setting stores the value rounded to three decimals; for example,
                    // 0.12345 becomes 0.123.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        this.dispDlsV = Math.Round(value, 3);
                    }
                    else
                    {
                        this.dispDlsV = Math.Round(value, 3);
                    }
                }
            }
        }

        public double DispRatioV { get; set; }

        public double GammaInstMpUncr { get; set; }

        public double GammaInstMpCr { get; set; }

        public double MinEdgeFlute { get; set; }

        public double MaxEdgeFlute { get; set; }

        public double MinSpacingF { get; set; }

        /// <summary>
        /// False unless set directly or copied from another instance.
        /// </summary>
        public bool IsClampingRequired { get; set; }
    }
}
