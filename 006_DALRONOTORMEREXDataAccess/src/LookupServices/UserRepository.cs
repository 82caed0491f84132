/*
 * Each Load method runs one query over a view set of AppDbContext and reads every row into a new
 * list with ToList, so the whole view is fetched on every call and nothing is cached. AsNoTracking
 * means the context does not track the returned entities, so edits to them are never saved through
 * it.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Model;

namespace DALRONO.TORMEREX.DataAccess.LookupServices
{
    /// <summary>
    /// Unfiltered lists of the user profile form; each instance owns its own context.
    /// </summary>
    public class UserRepository : IUserRepository
    {
        private readonly AppDbContext _context;
        public UserRepository()
        {
            // The connection string is read from CommonDBHelper.ConnString once, when the
            // repository is constructed.
            _context = new AppDbContext(CommonDBHelper.ConnString);
        }

        public List<TitleView> LoadTitles()
        {
            return _context.TitleViews.AsNoTracking().ToList();
        }

        public List<CountryView> LoadCountries()
        {
            return _context.CountryViews.AsNoTracking().ToList();
        }

        public List<SecretQuestionView> LoadSecretQuestions()
        {
            return _context.SecretQuestionViews.AsNoTracking().ToList();
        }

        public List<UserProfessionView> LoadUserProfession()
        {
            return _context.UserProfessionViews.AsNoTracking().ToList();
        }

        public List<LanguageSelectionView> LoadLanguageSelection()
        {
            return _context.LanguageSelections.AsNoTracking().ToList();
        }
    }
}
