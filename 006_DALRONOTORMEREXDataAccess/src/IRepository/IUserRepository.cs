/*
 * Declares five parameterless queries returning the title, country, secret question, profession
 * and language option lists.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.IRepository
{
    public interface IUserRepository
    {
        List<TitleView> LoadTitles();
        List<CountryView> LoadCountries();
        List<SecretQuestionView> LoadSecretQuestions();
        List<UserProfessionView> LoadUserProfession();
        List<LanguageSelectionView> LoadLanguageSelection();
    }
}
