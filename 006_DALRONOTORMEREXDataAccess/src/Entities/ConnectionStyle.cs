/*
 * Maps a connection style name to its integer ID, the key by convention.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
	public class ConnectionStyle
	{
		public int ID { get; set; }
		public string ConnectionStyleName { get; set; }
	}
}
