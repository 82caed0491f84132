/*
 * Maps a drill bit with its maximum, average and minimum diameters, nominal diameter, maximum
 * length and drilling method ID, plus navigation collections of related ACIChemical,
 * ACIChemicalPIR and ACIMechanical entities.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	public class DrillBit
	{
		/// <summary>
		/// Each collection starts as an empty HashSet so a new drill bit can take related items
		/// without null checks.
		/// </summary>
		public DrillBit()
		{
			this.ACIChemicals = new HashSet<ACIChemical>();
			this.ACIChemicalPIRs = new HashSet<ACIChemicalPIR>();
			this.ACIMechanicals = new HashSet<ACIMechanical>();
		}

		public int ID { get; set; }
		public string DrillBitName { get; set; }
		public Nullable<double> DrillBitDiameterMax { get; set; }
		public Nullable<double> DrillBitDiameterAvg { get; set; }
		public Nullable<double> DrillBitDiameterMin { get; set; }
		/// <summary>
		/// A plain ID with no navigation property, so the drilling method has to be looked up
		/// separately.
		/// </summary>
		public Nullable<int> DrillingMethodID { get; set; }
		public Nullable<double> NominalDiameter { get; set; }
		public Nullable<int> LengthMax { get; set; }

		public virtual ICollection<ACIChemical> ACIChemicals { get; set; }
		public virtual ICollection<ACIChemicalPIR> ACIChemicalPIRs { get; set; }
		public virtual ICollection<ACIMechanical> ACIMechanicals { get; set; }
	}
}
