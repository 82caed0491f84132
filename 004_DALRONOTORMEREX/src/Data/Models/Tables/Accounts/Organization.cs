/*
 * Holds an organization's abbreviation, type, name, address and website, each starting as an empty
 * string rather than null.
 */
namespace DALRONO.TORMEREX.Data.Models.Tables.Accounts
{
	public class Organization
	{
		public string Abbrev { get; set; } = string.Empty;
		public string Type { get; set; } = string.Empty;
		public string Name { get; set; } = string.Empty;
		public string Address { get; set; } = string.Empty;
		public string Website { get; set; } = string.Empty;

	}
}
