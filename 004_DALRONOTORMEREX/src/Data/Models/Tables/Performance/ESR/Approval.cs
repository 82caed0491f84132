/*
 * Records an approval document: its organization, title and number, and its approval, revision and
 * renewal dates. Organization starts non-null, and the dates start at DateTime's default.
 */
using DALRONO.TORMEREX.Data.Models.Tables.Accounts;
using System;

namespace DALRONO.TORMEREX.Data.Models.Tables.Performance.ESR
{
	public class Approval
	{
		public Organization Organization { get; set; } = new Organization();
		public string DocumentTitle { get; set; } = string.Empty;
		public string DocumentNumber { get; set; } = string.Empty;
		public DateTime DateApproved { get; set; }
		public DateTime DateRevised { get; set; }
		public DateTime DateRenewal { get; set; }
	}
}
