using System;
using System.Collections.ObjectModel;
using System.Linq;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.IRepository;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    /// <summary>
    /// A profession the user picks in the profile; ID 1 stands for no choice.
    /// </summary>
    [Serializable]
    public class UserProfession
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string EngName { get; set; }

        public override string ToString() => Name;

        /// <summary>
        /// The professions Lookups.db lists, for the profile screen; they are named in English only.
        /// </summary>
        public static ObservableCollection<UserProfession> GetUserProfession()
        {
            IUserRepository userRepository = ServiceLocator.GetRequiredService<IUserRepository>();
            return new ObservableCollection<UserProfession>(userRepository.LoadUserProfession().Select(item => new UserProfession { ID = item.ID, EngName = item.EngName, Name = item.EngName }));
        }
    }
}
