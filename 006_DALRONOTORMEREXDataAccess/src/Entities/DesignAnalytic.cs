/*
 * Holds one stored design file with its owner, timestamps, read flag, analytics and compare
 * identifiers, and trigger point; Id is a long key by convention.
 */
using System;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	public class DesignAnalytic
	{
		public long Id { get; set; }

		public string UserId { get; set; }

		public string DesignFileId { get; set; }

		public string DesignFileName { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		/// <summary>
		/// Stored as a binary column and loaded with the rest of the row.
		/// </summary>
		public Byte[] DesignFile { get; set; }

		public int? IsRead { get; set; }

		public string FileAnalyticsID { get; set; }

		public bool IsTesting { get; set; }

		public string ApplicationName { get; set; }

		public string CompareID { get; set; }

		public int TriggerPoint { get; set; }

		public string DesignLanguage { get; set; }
	}
}
