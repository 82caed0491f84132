/*
 * Maps four read-only database views that list titles, countries, secret questions and user
 * professions, each row being a key plus an English name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// Read-only lists of the user profile form, shaped like LanguageSelectionView.
    /// </summary>
    [Table("vw_LoadTitles")]
    public class TitleView
    {
        [Key]
        public int ID { get; set; }
        public string EngName { get; set; }
    }

    [Table("vw_LoadCountries")]
    public class CountryView
    {
        /// <summary>
        /// CountryView's key is CountryID, while the other three views use ID.
        /// </summary>
        [Key]
        public int CountryID { get; set; }
        public string EngName { get; set; }
    }

    [Table("vw_LoadSecretQuestions")]
    public class SecretQuestionView
    {
        [Key]
        public int ID { get; set; }
        public string EngName { get; set; }
    }

    [Table("vw_LoadUserProfession")]
    public class UserProfessionView
    {
        [Key]
        public int ID { get; set; }
        public string EngName { get; set; }
    }
}
