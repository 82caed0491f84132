/*
 * Reads the secret questions from the user repository and returns them as bindable items that keep
 * both the English text and a name localized for the current culture. GetSecretQuestion resolves
 * the shared repository before its try block, so a failure there reaches the caller. Failures
 * while loading or mapping are logged instead, and the method returns whatever items were already
 * added. The setters raise PropertyChanged on every assignment.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class SecretQuestion : INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// Shared static repository. Each SecretQuestion constructor resolves and overwrites it,
        /// including the constructors run inside the loop below.
        /// </summary>
        private static IUserRepository _userRepository;

        private string _name;
        private string _engname;

        public string Name
        {
            get => _name;

            set
            {
                if (value != _name)
                {
                    _name = value;
                }
                RaisePropertyChanged("Name");
            }
        }

        public string EngName
        {
            get => _engname;

            set
            {
                if (value != _engname)
                {
                    _engname = value;
                }
                RaisePropertyChanged("EngName");
            }
        }

        #endregion Properties

        #region Constructor

        public SecretQuestion()
        {
            _userRepository = ServiceLocator.GetRequiredService<IUserRepository>();
        }

        #endregion Constructor

        #region Private Members

        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #endregion Private Members

        #region static/public functions

        /// <summary>
        /// Items are appended one by one. Unlike the other loaders, an exception midway through the
        /// loop returns the questions added before it.
        /// </summary>
        public static ObservableCollection<SecretQuestion> GetSecretQuestion()
        {
            if (_userRepository == null)
            {
                _userRepository = ServiceLocator.GetRequiredService<IUserRepository>();
            }

            ObservableCollection<SecretQuestion> secretQuestionCollection = new ObservableCollection<SecretQuestion>();
            try {
                var dtSecretQuestionsView = _userRepository.LoadSecretQuestions();
                // A null result is skipped, and the empty collection is returned with no log
                // entry.
                if (dtSecretQuestionsView != null)
                {
                    foreach (var item in dtSecretQuestionsView)
                    {
                        SecretQuestion secretQuestionModel = new SecretQuestion
                        {
                            EngName = item.EngName,
                            Name = DataAccess.Helper.Utility.GetLocalizedName(item, Shared.Globals.Default.CurrentCulture)
                        };
                        secretQuestionCollection.Add(secretQuestionModel);
                    }
                }
            }
            catch (Exception exception)
            {
                applicationLogger.ErrorAsync("Error while getting SecretQuestion", exception);
            }

            return secretQuestionCollection;
        }

        #endregion static/public functions

        #region Property Changed

        /// <summary>
        /// The empty delegate gives a freshly constructed instance a handler from the start.
        /// </summary>
        [field: NonSerializedAttribute()]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged =
            delegate { };

        private void RaisePropertyChanged(string propertyName)
        {
            // Invoke is called directly, relying on the handler that the event initializer sets.
            PropertyChanged.Invoke(this,
                new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion Property Changed
    }
}
