/*
 * Computes a wind force coefficient by linear interpolation over the height-to-diameter ratio,
 * reads the specification text (material grade, family, display size, embedment) of the selected
 * anchor, marks which tension and shear check governs for the report, and broadcasts calculation
 * start and finish on a messenger. The methods share no instance state here; each reads or writes
 * only the AnchorForce passed to it or sends a message.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
	public partial class CommonCalculations
	{
		/// <summary>
		/// Interpolates Cf piecewise-linearly over H/D between breakpoints 1, 7 and 25, clamping
		/// below 1 and above 25. Each curve has its own Cf values at those three points, chosen by
		/// surface code and by the qz test. EQ_Diameter must be nonzero for the ratio to be finite.
		/// </summary>
		internal double CalcForceCoefficientRND(double EQ_Height, double EQ_Diameter, double Velocity_Pressure, int EQ_Surface, BusinessObjects.CBP.AnchorForce anchorForce)
		{
			double ratioHbyD = 0.0;
			ratioHbyD = EQ_Height / EQ_Diameter;
			//when qz(D/12) > 2.5 interpolate Cf value by curve. The two curves denote the max and Min Cf values for equipments
			if ((EQ_Diameter / 12 * Math.Sqrt(Velocity_Pressure)) > 2.5)
			{
				if (EQ_Surface == 1)//rough
				{
					if (ratioHbyD <= 1)
					{
						return 0.5;
					}
					else if (ratioHbyD >= 25)
					{
						return 0.7;
					}
					//for RatioHbyD 1-7 interpolate Cf value
					else if (ratioHbyD <= 7 && ratioHbyD > 1)
					{
						// Example: rough surface with H/D = 4 gives (3/6) * 0.1 + 0.5 = 0.55.
						return (((ratioHbyD - 1) / (7 - 1)) * (0.6 - 0.5) + 0.5);
					}
					//for RatioHbyD 7-25 interpolate Cf value
					else if (ratioHbyD <= 25 && ratioHbyD > 7)
					{
						// Example: rough surface with H/D = 16 gives (9/18) * 0.1 + 0.6 = 0.65.
						return (((ratioHbyD - 7) / (25 - 7)) * (0.7 - 0.6) + 0.6);
					}

				}
				else if (EQ_Surface == 2)//smooth
				{
					if (ratioHbyD <= 1)
					{
						return 0.7;
					}
					else if (ratioHbyD >= 25)
					{
						return 0.9;
					}
					else if (ratioHbyD <= 7 && ratioHbyD > 1)
					{
						return (((ratioHbyD - 1) / (7 - 1)) * (0.8 - 0.7) + 0.7);
					}
					else if (ratioHbyD <= 25 && ratioHbyD > 7)
					{
						return (((ratioHbyD - 7) / (25 - 7)) * (0.9 - 0.8) + 0.8);
					}
				}
				else if (EQ_Surface == 3)//lattice or open frame
				{
					if (ratioHbyD <= 1)
					{
						return 0.8;
					}
					else if (ratioHbyD >= 25)
					{
						return 1.2;
					}
					else if (ratioHbyD <= 7 && ratioHbyD > 1)
					{
						return (((ratioHbyD - 1) / (7 - 1)) * (1 - 0.8) + 0.8);
					}
					else if (ratioHbyD <= 25 && ratioHbyD > 7)
					{
						return (((ratioHbyD - 7) / (25 - 7)) * (1.2 - 1) + 1);
					}
				}
			}
			else
			{
				// At or below the qz threshold, one curve is used whatever EQ_Surface is.
				if (ratioHbyD <= 1)
				{
					return 0.7;
				}
				else if (ratioHbyD >= 25)
				{
					return 1.2;
				}
				else if (ratioHbyD <= 7 && ratioHbyD > 1)
				{
					return (((ratioHbyD - 1) / (7 - 1)) * (0.8 - 0.7) + 0.7);
				}
				else if (ratioHbyD <= 25 && ratioHbyD > 7)
				{
					// Example: H/D = 16 gives (9/18) * 0.4 + 0.8 = 1.0.
					return (((ratioHbyD - 7) / (25 - 7)) * (1.2 - 0.8) + 0.8);
				}
			}

			return ratioHbyD;
		}

		/// <summary>
		/// Outputs start empty, and hnom comes straight from SelectedHnom. The branch is chosen by
		/// anchor group, family ID and connection style, and each branch reads the grade from a
		/// different additional-properties object.
		/// </summary>
		internal void GetSpecText(AnchorForce anchorForce, out string insertMaterialGrade, out string insertFamily, out string anchorBrand, out double hnom, out string size)
		{
			insertMaterialGrade = "";
			insertFamily = "";
			anchorBrand = "";
			hnom = anchorForce.SelectedHnom;
			size = string.Empty;
			// Adhesive group 2, the welded or deformed-bar families, and any size with connection
			// style 2 take their family name from SelectedInsertFamilyType. All other anchors use
			// the mechanical-anchor properties and need SelectedAnchorSize to be non-null.
			if (anchorForce.SelectedAnchor.AnchorFamilyID == (int)CastInPlaceBoltMaterialType.WelderedHeadedStudWithWelderedScrap		//20
				|| anchorForce.SelectedAnchor.AnchorFamilyID == (int)CastInPlaceBoltMaterialType.DeformedBarAnchor						//36
				|| anchorForce.SelectedAnchor.AnchorFamilyID == (int)CastInPlaceBoltMaterialType.Welded_HeadedStudWith_TRA_SPLICE		//37
				|| anchorForce.SelectedAnchor.AnchorFamilyID == (int)CastInPlaceBoltMaterialType.Welded_TRA_SPLICE						//38
				|| anchorForce.SelectedAnchor.AnchorGroupId == 2
				|| (anchorForce.SelectedAnchorSize != null && anchorForce.SelectedAnchorSize.ConnectionStyleID == 2))
			{
				// Group 2 is tested first, so an adhesive anchor always takes the adhesive
				// properties even if its family ID is also in the cast-in list.
				if (anchorForce.SelectedAnchor.AnchorGroupId == 2)
				{
					insertMaterialGrade = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.MaterialGrade;
					insertFamily = anchorForce.SelectedInsertFamilyType.InsertFamilyName;
					size = anchorForce.SelectedInsertSize.DisplayNominalDiameter;
				}
				else if (anchorForce.SelectedAnchor.AnchorFamilyID == (int)CastInPlaceBoltMaterialType.WelderedHeadedStudWithWelderedScrap			//20
				|| anchorForce.SelectedAnchor.AnchorFamilyID == (int)CastInPlaceBoltMaterialType.DeformedBarAnchor								//36
				|| anchorForce.SelectedAnchor.AnchorFamilyID == (int)CastInPlaceBoltMaterialType.Welded_HeadedStudWith_TRA_SPLICE				//37
				|| anchorForce.SelectedAnchor.AnchorFamilyID == (int)CastInPlaceBoltMaterialType.Welded_TRA_SPLICE)								//38
				{

					insertMaterialGrade = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.MaterialGrade;
					insertFamily = anchorForce.SelectedInsertFamilyType.InsertFamilyName;
					size = anchorForce.SelectedInsertSize.DisplayNominalDiameter;
				}
				else if ((anchorForce.SelectedAnchor.AnchorGroupId == 1 && anchorForce.SelectedAnchorSize != null)
					&& (anchorForce.SelectedAnchorSize.ConnectionStyleID == 2))
				{
					insertMaterialGrade = anchorForce.SelectedInsertMaterialType.MaterialGrade;
					insertFamily = anchorForce.SelectedInsertFamilyType.InsertFamilyName;
					size = anchorForce.SelectedAnchorSize.AnchorDisplaySize;
				}
				else if ((anchorForce.SelectedAnchor.AnchorGroupId == 3 && anchorForce.SelectedAnchorSize != null)
					&& (anchorForce.SelectedAnchorSize.ConnectionStyleID == 2))
				{
					insertMaterialGrade = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.MaterialGrade;
					insertFamily = anchorForce.SelectedInsertFamilyType.InsertFamilyName;
					size = anchorForce.SelectedAnchorSize.AnchorDisplaySize;
				}

			}
			else
			{
				size = anchorForce.SelectedAnchorSize.AnchorDisplaySize;
				insertMaterialGrade = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.MaterialGrade ?? "";
			}
			// The inner branches assign the grade without a null fallback, so a null grade is
			// turned into an empty string here.
			insertMaterialGrade = insertMaterialGrade == null ? "" : insertMaterialGrade;
		}

		public void UtilizationForReport(AnchorForce anchorForce)
		{

			// The tension flag goes to the largest of the seven ratios. On a tie, only the first
			// match in the order listed is flagged. Flags are only ever set to true here, so flags
			// set by an earlier call on the same object remain. Example: steel 0.4 and breakout
			// 0.8, with the rest lower, flags concrete breakout.
			double DCRMax = (new List<double>() { anchorForce.DCR_Tension_Steel, anchorForce.DCR_N_Breakout, anchorForce.DCR_N_Steel_Mod, anchorForce.DCR_N_Pullout, anchorForce.DCR_N_Bond, anchorForce.DCR_N_Bond_Sustained, anchorForce.Final_DCR_N_Blowout }).Max();
			if (DCRMax == anchorForce.DCR_Tension_Steel)
			{
				anchorForce.TensionSteelStrengthControlsCheckforReport = true;
			}
			else if (DCRMax == anchorForce.DCR_N_Breakout)
			{
				anchorForce.TensionConcreteBreakoutControlsCheckforReport = true;
			}
			else if (DCRMax == anchorForce.DCR_N_Steel_Mod)
			{
				anchorForce.TensionSteelDuctilityControlsCheckforReport = true;
			}
			else if (DCRMax == anchorForce.DCR_N_Pullout)
			{
				anchorForce.TensionPulloutStrengthControlsCheckforReport = true;
			}
			else if (DCRMax == anchorForce.DCR_N_Bond)
			{
				anchorForce.TensionBondStrengthControlsCheckforReport = true;
			}
			else if (DCRMax == anchorForce.DCR_N_Bond_Sustained)
			{
				anchorForce.TensionSustainedLoadControlsCheckforReport = true;
			}
			else if (DCRMax == anchorForce.Final_DCR_N_Blowout)
			{
				anchorForce.TensionSideFaceBlowoutControlsCheckforReport = true;
			}
			// A missing DCR_V_Breakout_1 counts as 0. The comparison below uses the same fallback,
			// so it matches the value placed in the list.
			double DCRShearMax = (new List<double>() { anchorForce.DCR_Shear_Steel, anchorForce.DCR_V_Steel_Lever, anchorForce.DCR_V_Breakout_1?.DCR_V_Breakout ?? 0, anchorForce.DCR_V_Pryout }).Max();
			if (DCRShearMax == anchorForce.DCR_Shear_Steel)
			{
				anchorForce.ShearSteelStrengthControlsCheckforReport = true;
			}
			else if (DCRShearMax == anchorForce.DCR_V_Steel_Lever)
			{
				anchorForce.ShearSteelLeverArmControlsCheckforReport = true;

			}
			else if (DCRShearMax == (anchorForce.DCR_V_Breakout_1?.DCR_V_Breakout ?? 0))
			{
				anchorForce.ShearConcreteBreakoutControlsCheckforReport = true;

			}
			else if (DCRShearMax == anchorForce.DCR_V_Pryout)
			{
				anchorForce.ShearPrayoutControlsCheckforReport = true;

			}
		}


		public void CalculationsTriggered( bool canReportPreviewClose)
		{
			// Sends the flag under the "CalculationsCompleted" token, so only recipients
			// registered for that token receive it.
			Messenger.Default.Send(canReportPreviewClose, "CalculationsCompleted");
		}
		public void CalculationsStartTrigger(bool calcStarted = true)
		{
			// Sends under the "CalculationsStarted" token. Callers that omit the argument send
			// true.
			Messenger.Default.Send(calcStarted, "CalculationsStarted");
		}

		private struct point
		{
			public double pointX;
			public double pointY;
		}

	}
}
