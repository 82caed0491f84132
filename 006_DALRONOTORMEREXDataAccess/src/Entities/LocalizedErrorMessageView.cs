/*
 * Maps rows of vw_GetLocalizedErrorMessages, keyed by ErrorMessageName, with ErrorMessageLocalName
 * plus French, Spanish and German texts.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace DALRONO.TORMEREX.DataAccess.Entities
{
	[Table("vw_GetLocalizedErrorMessages")]
	public class LocalizedErrorMessageView
	{
		[Key]
		public string ErrorMessageName { get; set; }
		public string ErrorMessageLocalName { get; set; }
		public string French { get; set; }
		public string Spanish { get; set; }
		public string German { get; set; }
	}
}
