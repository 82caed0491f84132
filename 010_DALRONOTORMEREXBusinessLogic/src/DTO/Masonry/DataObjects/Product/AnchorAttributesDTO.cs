/*
 * Holds the numeric and flag attributes of one anchor size, mostly as plain double properties,
 * with a copy constructor that duplicates another instance property by property. Three properties,
 * CriticalEdge, DispDlsN and DispDlsV, keep private backing fields and round each new value to
 * three decimals, so copies and direct sets store the same rounded figures. GetDiameter picks
 * between two diameter properties by anchor group id. SelectedAnchorSize holds a nested
 * AnchorSizeDTO that the copy constructor rebuilds rather than shares.
 */
using System;
using BusinessObjects;
using DesignUnit = DALRONO.TORMEREX.BusinessLogic.Codes.DesignUnit;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects.Product
{
	public class AnchorAttributesDTO
	{
		/// <summary>
		/// Backing fields for CriticalEdge, DispDlsN and DispDlsV; they are written only through
		/// those setters, so each holds either its initial 0 or a value rounded to three decimals.
		/// </summary>
		private double _criticalEdge;
		private double dispDlsN;
		private double dispDlsV;

		/// <summary>
		/// Leaves every property at its default: 0 for the doubles, false for the flags, null for
		/// DisplaySize and SelectedAnchorSize, and 0 for the nullable MinSpacing through its
		/// initializer.
		/// </summary>
		public AnchorAttributesDTO()
		{
		}

		/// <summary>
		/// Makes a copy of the passed in Parameters object.  Throws error if Parameter is null
		/// </summary>
		/// <param name="source"></param>
		public AnchorAttributesDTO(AnchorAttributesDTO source)
		{
			if (source == null)
			{
				throw new System.ArgumentNullException("source");
			}

			// Each property is copied explicitly, so a property added to the class keeps its
			// default in copies until a line for it is added here. Values go through the setters,
			// so CriticalEdge, DispDlsN and DispDlsV are rounded again; a source value already
			// rounded, such as 2.125, is stored unchanged.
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
			// On the fresh object _criticalEdge is 0, so a source CriticalEdge of 0 skips the
			// assignment and any other value is stored rounded to three decimals.
			CriticalEdge = source.CriticalEdge;
			DiameterDisplay = source.DiameterDisplay;
			DiameterFixture = source.DiameterFixture;
			DiameterHole = source.DiameterHole;
			DiameterInsert = source.DiameterInsert;
			DiameterNominal = source.DiameterNominal;
			// Setting DispDlsN or DispDlsV reads Globals.Default.ToCurrentDesignUnit only when the
			// value differs from the field, so a source value of 0 does not touch that global.
			DispDlsN = source.DispDlsN;
			DispDlsV = source.DispDlsV;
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
			NutHeight = source.NutHeight;
			PhiBond = source.PhiBond;
			PsiCN = source.PsiCN;
			PsiCP = source.PsiCP;
			ScrN = source.ScrN;
			ScrSP = source.ScrSP;
			// SelectedAnchorSize is passed to the AnchorSizeDTO copy constructor, so the copy
			// holds its own AnchorSizeDTO object instead of the source's reference; how a null
			// source size is handled depends on that constructor.
			SelectedAnchorSize = new AnchorSizeDTO(source.SelectedAnchorSize);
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
			TauEQ = source.TauEQ;
			TauS = source.TauS;
			ThreadsPerInch = source.ThreadsPerInch;
			WasherOD = source.WasherOD;
			WasherThickness = source.WasherThickness;
			WidthAcrossCorners = source.WidthAcrossCorners;

		}

		public int Category { get; set; }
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

		public double DistanceEh { get; set; } // Distance embedment from edge to center

		public double DistanceC { get; set; }

		public double AreaBearing { get; set; }

		// Ties to Globals.Group = globals.group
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
		/// Reads and writes go through _criticalEdge, and the setter rounds, so callers never see
		/// more than three decimals.
		/// </summary>
		[Quantity(QuantityAttribute.QuantityType.Length, -1)]
		public double CriticalEdge
        {
            get { return _criticalEdge; }
            set
                {
                    // Compares the incoming raw value with the stored rounded one: setting 4.56789
                    // stores 4.568, setting 4.568 afterwards is skipped, and setting 4.56789 again
                    // passes the check but still stores 4.568.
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

		/// <summary>
		/// The only nullable numeric property here; it starts at 0, may be set to null, and the
		/// copy constructor carries null across unchanged.
		/// </summary>
		public double? MinSpacing { get; set; } = 0;

		public double AlphaSeismicV { get; set; }

		public double AlphaSeismicN { get; set; }

		public double LengthEffective { get; set; }

		// The inclined pullout factor
		public double Kuc { get; set; }

		public double Kcr { get; set; }

		public double PsiCN { get; set; }

		public string DisplaySize { get; set; }

		/// <summary>
		/// Chooses the diameter by group id alone: group 1 returns AnchorDiameter, while groups 2
		/// and 3 and any other id, including 0 or negative ones, fall through to DiameterNominal.
		/// For example, GetDiameter(1, 5) returns AnchorDiameter and GetDiameter(7, 5) returns
		/// DiameterNominal.
		/// </summary>
		public double GetDiameter(int AnchorGroupId, int AnchorFamilyId)
		{
			switch (AnchorGroupId)
			{
				// Group 1: Bolts & Set Screws
				case 1:
					return AnchorDiameter;
				//  Screws, Flooring Nails, Siding Nails
				case 2:
				//  Wire Nails, Stud Anchors
				case 3:
					return DiameterNominal;
				default:
					return DiameterNominal;
			}
		}

		// Washer diameter
		public double GetWasherDiameter()
		{
			// Returns WasherOD as stored, with no rounding or unit conversion.
			return WasherOD;
		}

		// Primarily to all the passing of data from one form to another only
		public AnchorSizeDTO SelectedAnchorSize { get; set; }

		// Seismic shear alpha value using C2 values
		public double AlphaSeismicVC2 { get; set; }

		// Steel shear strength using C2 values
		public double StrengthSteelVeC2 { get; set; }

		// Pullout using C2 values
		public double StrengthPulloutEQC2 { get; set; }

		// Anchorage Parameters: Material & Concrete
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
		/// <summary>
		/// Rounds a changed value to three decimals; the Imperial branch and the fall-through store
		/// the same rounded value, so the current design unit does not change the result, e.g.
		/// 0.12345 becomes 0.123 either way.
		/// </summary>
		public double DispDlsN {
			get 
			{
				return dispDlsN;
			}
			set
			{
				if (value != dispDlsN)
				{  
					 if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit
						== DesignUnit.Imperial) 
					{
						dispDlsN = Math.Round(value, 3);
						return;
					}
					dispDlsN = Math.Round(value, 3);
				}
			}
		}
		public double DispRatioN { get; set; }
		public double TauS { get; set; }
		public double Cmin { get; set; }
		/// <summary>
		/// Mirrors DispDlsN: a changed value is rounded to three decimals whatever the design unit,
		/// and an equal value returns without reading Globals.
		/// </summary>
		public double DispDlsV {
			get {
				return dispDlsV;
			}
			set
			{
				if (value != dispDlsV)
				{
					if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit
						== DesignUnit.Imperial) 
					{
						dispDlsV = Math.Round(value, 3);
						return;
					}
					dispDlsV = Math.Round(value, 3);
				}
			}
		}
		public double DispRatioV { get; set; }
		public double GammaInstMpUncr { get; set; }
		public double GammaInstMpCr { get; set; }

		public double MaxEdgeFlute { get; set; }
		public double MinEdgeFlute { get; set; }
		public double MinSpacingF { get; set; }
		public bool IsClampingRequired { get; set; }
	}
}
