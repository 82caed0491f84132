/*
 * Holds the computed shear breakout values of an anchor check as one serializable record that
 * other code fills in and reads back. Most values are plain auto-properties, but several setters
 * round the incoming value as they store it. The number of decimals depends on
 * Globals.Default.CurrentDesignUnit, which is read on every set, so a value keeps the precision of
 * the unit that was current when it was assigned and is not re-rounded if the unit changes later.
 */
using System;

using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry
{
	[Serializable]
	public class Breakout
	{
		/// <summary>
		/// Backing fields hold the rounded value, so the getter returns what the setter kept rather
		/// than the raw input.
		/// </summary>
		private double avco;
		private double avc;
		public double Caone_Max_Prime { get; set; }
		public double Avco
		{
			get { return avco; }
			set
			{
				// Assigning a value equal to the stored one leaves the field untouched, so nothing
				// is rounded again.
				if (value != avco)
				{
					// With unit 2 the value is rounded to a whole number (1234.567 becomes 1235);
					// otherwise it keeps two decimals (1234.57). Math.Round rounds midpoints to
					// even, so 2.5 becomes 2.
					if (TORMEREX.Shared.Globals.Default.CurrentDesignUnit == 2)
					{
						avco = Math.Round(value, 0);
					}
					else
					{
						avco = Math.Round(value, 2);
					}

				}
			}
		}
		public double Avc
		{
			get { return avc; }
			set
			{
				if (value != avc)
				{
					if (TORMEREX.Shared.Globals.Default.CurrentDesignUnit == 2)
					{
						avc = Math.Round(value, 0);
					}
					else
					{
						avc = Math.Round(value, 2);
					}
				}
			}
		}
		
		private double vu;
		public double Vu
		{
			get { return vu; }
			set
			{
				// Vu reverses the Avco pattern: two decimals when the unit is 2 and a whole number
				// otherwise. PHI_Vcbg follows this same pattern.
				if (value != vu)
				{
					if (TORMEREX.Shared.Globals.Default.CurrentDesignUnit == 2)
					{
						vu = Math.Round(value, 2);
					}
					else
					{
						vu = Math.Round(value, 0);
					}
				}
			}
		}
		public double Vb { get; set; }
		public double PSI_EC_V { get; set; }
		public double PSI_ED_V { get; set; }
		public double PSI_C_V { get; set; }
		public double PSI_H_V { get; set; }
		public double Vcbg { get; set; }
		public double PHI_V_Breakout { get; set; }
		private double pHI_Vcbg;
		public double PHI_Vcbg
		{
			get { return pHI_Vcbg; }
			set
			{
				if (value != pHI_Vcbg)
				{
					if (TORMEREX.Shared.Globals.Default.CurrentDesignUnit == 2)
					{
						pHI_Vcbg = Math.Round(value, 2);
					}
					else
					{
						pHI_Vcbg = Math.Round(value, 0);
					}
				}
			}
		}
		public double DCR_V_Breakout { get; set; }
		public Int32 Critical_Edge { get; set; }
		public double A_Length_B { get; set; }
		public double Vb_Strength_1 { get; set; }
		private double caone_Min_Prime;
		/// <summary>
		/// Unlike Caone_Max_Prime and Caone_Min, which store values exactly as given, this setter
		/// rounds the same way as Avco.
		/// </summary>
		public double Caone_Min_Prime
		{
			get { return caone_Min_Prime; }
			set
			{
				if (value != caone_Min_Prime)
				{
					if (TORMEREX.Shared.Globals.Default.CurrentDesignUnit == 2)
					{
						caone_Min_Prime = Math.Round(value, 0);
					}
					else
					{
						caone_Min_Prime = Math.Round(value, 2);
					}

				}
			}
		}
		public double Caone_Min { get; set; }
		public Int32 Capacity_Factor { get; set; }
		public double PSI_S_V { get; set; }
		public double Gamma { get; set; }
		public double Alpha_EQ { get; set; }
		public double Alpha_Gap { get; set; }
		public double Disp_DLS_V { get; set; }
		public double Disp_DLS_V_Anc { get; set; }
		public double PSI_Alpha_V { get; set; }
		private double v_RD;
		private double v_ED;
		private double v_RK_F;
		private double v_RK;
		private double v_RK_0;
		public double V_RD
		{
			get { return v_RD; }
			set
			{
				// Both branches round to two decimals, so the value is the same whatever the unit.
				// V_ED, V_RK and V_RK_0 behave the same way.
				if (value != v_RD)
				{
					if (TORMEREX.Shared.Globals.Default.CurrentDesignUnit == 2)
					{
						v_RD = Math.Round(value, 2);
					}
					else
					{
						v_RD = Math.Round(value, 2);
					}
				}
			}
		}

		public double V_ED
		{
			get { return v_ED; }
			set
			{
				if (value != v_ED)
				{
					if (TORMEREX.Shared.Globals.Default.CurrentDesignUnit == 2)
					{
						v_ED = Math.Round(value, 2);
					}
					else
					{
						v_ED = Math.Round(value, 2);
					}
				}
			}
		}

		public double V_RK_F
		{
			get { return v_RK_F; }
			set
			{
				// V_RK_F is rounded to a whole number for unit 2 and to two decimals otherwise, as
				// Avco is.
				if (value != v_RK_F)
				{
					if (TORMEREX.Shared.Globals.Default.CurrentDesignUnit == 2)
					{
						v_RK_F = Math.Round(value, 0);
					}
					else
					{
						v_RK_F = Math.Round(value, 2);
					}
				}
			}
		}


		public double V_RK
		{
			get { return v_RK; }
			set
			{
				if (value != v_RK)
				{
					if (TORMEREX.Shared.Globals.Default.CurrentDesignUnit == 2)
					{
						v_RK = Math.Round(value, 2);
					}
					else
					{
						v_RK = Math.Round(value, 2);
					}
				}
			}
		}

		public double V_RK_0
		{
			get { return v_RK_0; }
			set
			{
				if (value != v_RK_0)
				{
					if (TORMEREX.Shared.Globals.Default.CurrentDesignUnit == 2)
					{
						v_RK_0 = Math.Round(value, 2);
					}
					else
					{
						v_RK_0 = Math.Round(value, 2);
					}
				}
			}
		}
		
		public double PSI_RE_Breakout { get; set; }
		public double Alpha_V_Breakout { get; set; }
		public double Beta_V_Breakout { get; set; }
		public double Gamma_Inv { get; set; }
		public double Gamma_Inst_Inv { get; set; }
		public double Gamma_C_Inv { get; set; }
    }
}
