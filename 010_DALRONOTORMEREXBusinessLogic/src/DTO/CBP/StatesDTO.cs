/*
 * Loads the list of states from the installations repository and turns each record into a bindable
 * State item, which raises PropertyChanged when its Name, Value, ImageID or Image is set. The
 * repository is held in a static field of the outer class and shared by every State and by the
 * static GetStates. It is resolved through ServiceLocator when a State is constructed, or lazily
 * on the first GetStates call. GetStates times the database call, localizes names for the current
 * culture, loads images by id and can filter one state out.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP
{
    public class StatesDTO
    {
        /// <summary>
        /// Because this field is static, one repository reference is shared process-wide. Each
        /// State constructor reassigns it, while GetStates resolves it only when it is still null.
        /// </summary>
        private static IInstallationsRepository _installationsRepository;


        public int Value { get; internal set; }

        public class State : INotifyPropertyChanged
        {
            private static IInstallationsRepository _installationLoadService;

            private string _name;
            private string _value;
            private int _imageID;
            private byte[] _image;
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
            public int ImageID
            {
                get
                {
                    return _imageID;
                }
                set
                {
                    _imageID = value;
                    RaisePropertyChanged(nameof(ImageID));
                }
            }
            /// <summary>
            /// Compares array references, not byte contents, and PropertyChanged fires on every
            /// set, even when the same array is assigned again.
            /// </summary>
            public byte[] Image
            {
                get
                {
                    return _image;
                }
                set
                {

                    if (value != _image)
                    {
                        _image = value;
                    }

                    RaisePropertyChanged("Image");

                }
            }
            public int Values { get; set; }
            public State()
            {
                _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
            }

            /// <summary>
            /// Logs the error and returns an empty collection when anything throws, and also
            /// returns an empty collection when the repository returns null, so every path yields a
            /// non-null collection.
            /// </summary>
            public static ObservableCollection<State> GetStates(bool isPIR = true)
            {
                try
                {
                    if (_installationsRepository == null)
                    {
                        _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                    }
                    var timer = Stopwatch.StartNew();
                    var states = _installationsRepository.GetStates();
                    timer.Stop();
                    Log.WriteLog($"DB call to GetStates took {timer.ElapsedMilliseconds} ms", LogType.InfoLog);

                    if (states == null)
                        return new ObservableCollection<State>();
                    // Each State built here also runs the constructor, which resolves the
                    // repository again. An ImageID above 0 loads the image bytes; otherwise Image
                    // stays null.
                    var list = new ObservableCollection<State>(states.Select(item => new State
                    {
                        Value = item.Value.ToString(),

                        Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                        Image = item.ImageID > 0 ? CommonDBHelper.LoadImageOnImageId(item.ImageID) : null
                    }));

                    // With isPIR left at its default of true, items whose Value is the string "2"
                    // are dropped; passing false keeps every record.
                    if (isPIR)
                        list = new ObservableCollection<State>(list.Where(t => t.Value != "2"));
                    return list;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("Error in method GetStates", LogType.ErrorLog, ex);
                    return new ObservableCollection<State>();
                }
            }
            /// <summary>
            /// Marks the event's backing field NonSerialized, so subscribers are not carried along
            /// when a State is serialized.
            /// </summary>
            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;
            private void RaisePropertyChanged(string propertyName)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
