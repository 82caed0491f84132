/*
 * Loads the list of material states from the installations repository and shapes it for binding.
 * GetStates times the database call and logs it. It then maps each row to a State with a localized
 * name and an optional image, and with isPIR set it drops the state whose value is "2". The
 * repository is held in a static field of the outer StatesDTO that is shared by all State
 * instances. That field is resolved through the service locator either in the State constructor or
 * lazily in GetStates.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    public class StatesDTO
    {
        public int Value { get; internal set; }
        /// <summary>
        /// Static and shared: the nested State class reads and writes it, so it is set once per
        /// process and then reused.
        /// </summary>
        private static IInstallationsRepository _installationsRepository;
        public StatesDTO()
        {

        }

        public class State : INotifyPropertyChanged
        {
            private string _name;
            private string _value;
            private static IInstallationsRepository _installationLoadService;
            public string Name
            {
                get
                {
                    return _name;
                }
                set
                {
                    _name = value;
                    RaisePropertyChanged("Name");
                }
            }

            public string Value
            {
                get
                {
                    return _value;
                }
                set
                {
                    _value = value;
                    RaisePropertyChanged("Value");
                }
            }

            private int _imageID;

            public int ImageID
            {
                get { return _imageID; }
                set
                {
                    _imageID = value;
                    RaisePropertyChanged("ImageID");
                }
            }

            private byte[] _image;
            /// <summary>
            /// Each State constructed, including every one GetStates builds from a repository row,
            /// resolves the repository again into the outer static field.
            /// </summary>
            public State()
            {
                _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
            }
            public byte[] Image
            {
                get { return _image; }
                set
                {
                    if (value != _image)
                        _image = value;
                    RaisePropertyChanged("Image");
                }
            }
            public int Values { get; set; }

            /// <summary>
            /// Any exception is logged and turns into an empty collection, and a null result from
            /// the repository also gives an empty collection. Callers therefore always get a
            /// non-null collection, but they cannot tell a failure from a list with no states.
            /// </summary>
            public static ObservableCollection<State> GetStates(bool isPIR = true)
            {
                try
                {
                    // The lazy resolve lets GetStates work as a static call before any State has
                    // been constructed.
                    if (_installationsRepository == null)
                    {
                        _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                    }
                    var timer = Stopwatch.StartNew();
                    var states = _installationsRepository.GetStates();
                    timer.Stop();
                    Log.WriteLog($"DB call to GetStates took {timer.ElapsedMilliseconds} ms", LogType.INFO);
                    if (states == null)
                        return new ObservableCollection<State>();
                    // Each row's numeric Value is stored as a string and its name is localized for
                    // the current culture. The image is loaded only when ImageID is greater than
                    // zero, so rows with an id of zero or below get a null Image.
                    var stateCollection = new ObservableCollection<State>(states.Select(item => new State
                    {
                        Value = item.Value.ToString(),
                        Name =
                            DataAccess.Helper.Utility.GetLocalizedName(item as BaseMaterialStateView,
                                Globals.Default.CurrentCulture),
                        Image = (item.ImageID > 0) ? CommonDBHelper.LoadImageOnImageId(item.ImageID) : null
                    }));
                    // The filter compares the string form, so a row whose value is 2 is removed.
                    // For example, values 1, 2 and 3 give 1 and 3 when isPIR is true, and all
                    // three when it is false.
                    if (isPIR) stateCollection = new ObservableCollection<State>(stateCollection.Where(t => t.Value != "2"));
                    return stateCollection;
                }
                catch (Exception e)
                {
                    Log.WriteLog("Error in method GetStates", LogType.ERROR, e);
                    return new ObservableCollection<State>();
                }
            }

            #region INotifyPropertyChanged implementation
            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;

            private void RaisePropertyChanged(string propertyName)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
            #endregion

        }
    }
}
