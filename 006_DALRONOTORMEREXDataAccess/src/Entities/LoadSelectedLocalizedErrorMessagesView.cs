/*
 * Maps rows of vw_LoadSelectedLocalizedErrorMessages, keyed by ErrorMessageName, each holding that
 * message's English, French, Spanish and German text.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace DALRONO.TORMEREX.DataAccess.Entities
{ 
	[Table("vw_LoadSelectedLocalizedErrorMessages")]
	public class LoadSelectedLocalizedErrorMessagesView
	{
		[Key]
		public string ErrorMessageName { get; set; }
		public string EnglishName { get; set; }
		public string FrenchName { get; set; }
		public string SpanishName { get; set; }
		public string GermanName { get; set; }
	}
}
