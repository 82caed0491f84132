/*
 * Static factories that each return a new Remark pairing a statement with an ACI 318-19 chapter 26
 * reference. They cover the design information items 26.7.1a through l and the inspection of
 * anchor installation. No state is kept between calls.
 */
using DALRONO.TORMEREX.Data.Models.Messages;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters
{
    public static class ACI31819CH26
    {
		#region Drawings
		/// <summary>
		/// The lettered methods differ only in the clause letter of Reference, so each letter from
		/// a to l maps to exactly one method.
		/// </summary>
		public static Remark RemarkOnDesignInformationA()
		{
			return new Remark
			{
				Statement = "...",
				Reference = "ACI 318:19 26.7.1a"
			};
		}

		public static Remark RemarkOnDesignInformationB()
		{
			return new Remark
			{
				Statement = "...",
				Reference = "ACI 318:19 26.7.1b"
			};
		}

		public static Remark RemarkOnDesignInformationC()
		{
			return new Remark
			{
				Statement = "...",
				Reference = "ACI 318:19 26.7.1c"
			};
		}

		public static Remark RemarkOnDesignInformationD()
		{
			return new Remark
			{
				Statement = "...",
				Reference = "ACI 318:19 26.7.1d"
			};
		}

		public static Remark RemarkOnDesignInformationE()
		{
			return new Remark
			{
				Statement = "...",
				Reference = "ACI 318:19 26.7.1e"
			};
		}

		public static Remark RemarkOnDesignInformationF()
		{
			return new Remark
			{
				Statement = "...",
				Reference = "ACI 318:19 26.7.1f"
			};
		}

		public static Remark RemarkOnDesignInformationG()
		{
			return new Remark
			{
				Statement = "...",
				Reference = "ACI 318:19 26.7.1g"
			};
		}

		public static Remark RemarkOnDesignInformationH()
		{
			return new Remark
			{
				Statement = "...",
				Reference = "ACI 318:19 26.7.1h"
			};
		}
		public static Remark RemarkOnDesignInformationI()
		{
			return new Remark
			{
				Statement = "...",
				Reference = "ACI 318:19 26.7.1i"
			};
		}

		public static Remark RemarkOnDesignInformationJ()
		{
			return new Remark
			{
				Statement = "...",
				Reference = "ACI 318:19 26.7.1j"
			};
		}

		public static Remark RemarkOnDesignInformationK()
		{
			return new Remark
			{
				Statement = "...",
				Reference = "ACI 318:19 26.7.1k"
			};
		}

		public static Remark RemarkOnDesignInformationL()
		{
			return new Remark
			{
				Statement = "...",
				Reference = "ACI 318:19 26.7.1l"
			};
		}
		#endregion

		#region Quality Assurance
		public static Remark RemarkOnInstallationConformanceInspection()
		{
			return new Remark
			{
				Statement = "...",
				Reference = "ACI 318:19 26.13.2.5"
			};
		}

		public static Remark RemarkForPostInstalledAnchorInstallationInspection()
		{
			return new Remark
			{
				Statement = "The Post-installed anchor installation requires verification and continuous inspection per condition of the anchor assessment.",
				Reference = "ACI 318:19 26.13.3.2e"
			};
		}

		public static Remark RemarkForUpwardlyInclinedAdhesiveInstallation()
		{
			return new Remark
			{
				Statement = "The horizontal or upwardly inclined adhesive anchor installation requires verification and continuous inspection.",
				Reference = "ACI 318:19 26.13.3.2e"
			};
		}
		#endregion
	}
}
