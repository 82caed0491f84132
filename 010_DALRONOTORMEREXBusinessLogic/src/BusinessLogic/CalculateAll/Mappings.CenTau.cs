using AutoMapper;

using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;

using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalculateAll
{
	public partial class Mappings
	{
		private double CEN_Select_Tau(int L_State, string B_State, dynamic props, Design design)
		{
			var Tau_UC = 0.0;
			var i_T1 = design.Enviroment.TempShort;
			var i_T2 = design.Enviroment.TempLong;
			var i_T1C1 = (double)props.TauUnCrackedT1;
			var i_T1C2 = (double)props.TauUnCrackedT2;
			var i_T1C3 = (double)props.TauUnCrackedT3;
			var i_T1C4 = (double)props.TauUnCrackedT4;
			var i_T2C1 = (double)props.TauCrackedT1;
			var i_T2C2 = (double)props.TauCrackedT2;
			var i_T2C3 = (double)props.TauCrackedT3;
			var i_T2C4 = (double)props.TauCrackedT4;
			var i_S1T1C1 = (double)props.TauSeisT1C1;
			var i_S1T2C1 = (double)props.TauSeisT2C1;
			var i_S1T3C1 = (double)props.TauSeisT3C1;
			var i_S1T4C1 = (double)props.TauSeisT4C1;
			var i_S1T1C2 = (double)props.TauSeisT1C2;
			var i_S1T2C2 = (double)props.TauSeisT2C2;
			var i_S1T3C2 = (double)props.TauSeisT3C2;
			var i_S1T4C2 = (double)props.TauSeisT4C2;

			// InterpolationWithTemperature calculation UC
			double Tau_Temp_UC = this.CEN_Select_Tau_Temp(i_T1, i_T2, i_T1C1, i_T1C2, i_T1C3, i_T1C4, props);
			double Tau_Temp_C = this.CEN_Select_Tau_Temp(i_T1, i_T2, i_T2C1, i_T2C2, i_T2C3, i_T2C4, props);
			// Each name here takes the seismic C1 set, and the next line takes the C2 set.
			double Tau_Cr = this.CEN_Select_Tau_Temp(i_T1, i_T2, i_S1T1C1, i_S1T2C1, i_S1T3C1, i_S1T4C1, props);
			double Tau_Seis = this.CEN_Select_Tau_Temp(i_T1, i_T2, i_S1T1C2, i_S1T2C2, i_S1T3C2, i_S1T4C2, props);

			// The uncracked temperature value is stored for every load state, even when a cracked
			// or seismic value is returned.
			design.Anchor.Attributes.TauUC = Tau_Temp_UC;

			// Any load state other than 1, 2, 3, 9 or 10 leaves Tau_UC at zero, so the result is
			// zero whatever the member strength.
			switch (L_State)
			{
				//*** L1 Sustained Load Condition: ***
				case 1:
					{
						// Only the exact string "2" selects the uncracked values; every other
						// value, null included, falls to the cracked ones.
						if (B_State == "2")
						{
							Tau_UC = Tau_Temp_UC;
							design.Anchor.Attributes.NormalizationExponetUC = (double)props.nExpUncr;
						}
						else
						{
							Tau_UC = Tau_Temp_C;
							design.Anchor.Attributes.NormalizationExponetUC = (double)props.nExpCr;
						}

						break;
					}
				// *** L2 Intermittent Sustained Condition: ***
				case 2:
					{
						Tau_UC = Tau_Cr;
						design.Anchor.Attributes.NormalizationExponetUC = (double)props.nExpCr;
						break;
					}
				// *** L3 All Variable Conditions: ***
				case 3:
					{
						Tau_UC = Tau_Seis;
						design.Anchor.Attributes.NormalizationExponetUC = (double)props.nExpCr;
						break;
					}
				// *** L9 seismic category C1 (EN 1992-4 / AS 5216)
				case 9:
					{
						Tau_UC = Tau_Cr;
						design.Anchor.Attributes.NormalizationExponetUC = (double)props.nExpCr;
						break;
					}
				// *** L10 seismic category C2 (EN 1992-4 / AS 5216)
				case 10:
					{
						Tau_UC = Tau_Seis;
						design.Anchor.Attributes.NormalizationExponetUC = (double)props.nExpCr;
						break;
					}
			}

			// Scales the chosen strength by (member strength / 20)^n. With strength 30 and n = 0.5
			// the factor is 1.5^0.5 ≈ 1.22; strength 20 leaves it unchanged. The exponent is the
			// one written by the selected case, so any other load state uses whatever value the
			// anchor held before.
			// A design in US units (calculated as its metric twin) states fck in psi: 20 MPa = 2900.75 psi.
			Tau_UC = Tau_UC * Math.Pow(design.Member.Strength / (Shared.Globals.Default.ToCurrentDesignUnit == UnitMarker.US ? UnitsNet.Pressure.FromMegapascals(20).PoundsForcePerSquareInch : 20), design.Anchor.Attributes.NormalizationExponetUC);

			return Tau_UC;
		}
	}
}
