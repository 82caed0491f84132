/*
 * Supplies the application type choices from the open library repository as bindable value/name
 * pairs headed by an "ALL" entry. GetApplicationTypes resolves the shared repository if it is
 * still unset. It copies each row's Name and Value without localization and inserts "ALL" with
 * Value 0 at the top. A null or empty result, or any exception, produces an empty collection
 * without that entry. The setters assign and notify only when the new value differs from the
 * stored one.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;


namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class Usage : System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties

        private int _value;
        private string _name;
        /// <summary>
        /// Shared among all instances. Each constructor call resolves and overwrites it, so the
        /// loader's null check only applies before any Usage exists.
        /// </summary>
        private static IOpenLibraryRepository _openLibraryRepository;

        public int Value
        {
            get => _value;
            set => RaisePropertyChanged(value, ref _value);
        }
        public string Name
        {
            get => _name;
            set => RaisePropertyChanged(value, ref _name);
        }

        #endregion Properties

        #region Constructor

        public Usage()
        {
            _openLibraryRepository = ServiceLocator.GetRequiredService<IOpenLibraryRepository>();
        }

        #endregion Constructor

        #region Private Members

        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #endregion Private Members

        #region static/public functions

        public static ObservableCollection<Usage> GetApplicationTypes()
        {
            try
            {
                if (_openLibraryRepository == null)
                {
                    _openLibraryRepository = ServiceLocator.GetRequiredService<IOpenLibraryRepository>();
                }

                var applicationTypes = _openLibraryRepository.LoadApplicationTypes();
                // Any() enumerates the result once to test for rows, and the Select below
                // enumerates it a second time.
                if (applicationTypes == null || !applicationTypes.Any())
                {
                    return new ObservableCollection<Usage>();
                }

                var allapplicationTypes = new ObservableCollection<Usage>(
                    applicationTypes.Select(item =>
                        new Usage()
                        {
                            Name = item.Name,
                            Value = item.Value
                        }
                    ));

                // Example: two application types returned give a collection of three, with "ALL"
                // first and Value 0.
                allapplicationTypes.Insert(0, new Usage() { Name = "ALL", Value = 0 });

                return allapplicationTypes;
            }
            catch (Exception exception)
            {
                // Logged and swallowed, so callers get an empty list and cannot tell it apart from
                // a table with no rows.
                applicationLogger.ErrorAsync("Error while loading - GetApplicationTypes()", exception);
                return new ObservableCollection<Usage>();
            }
        }
        #endregion static/public functions

        #region Property Changed

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The property name comes from CallerMemberName, so each setter reports its own name
        /// without a string literal.
        /// </summary>
        private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName] string propertyName = "")
        {
            if (!object.Equals(value, field))
            {
                field = value;
                PropertyChanged?.Invoke(this,
                    new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion Property Changed
    }
}
