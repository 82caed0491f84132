/*
 * Loads the selectable base material states for display, each bound as a State with a name, a
 * value string and an optional image. GetStates reads the rows from the installations repository,
 * which the outer class holds in one static field shared by every State. That field is filled from
 * the service locator by a State's constructor or by the first GetStates call. Each row's name is
 * localized to the current culture and its image is loaded by id. Failures and a null result both
 * yield an empty collection, so callers never receive null.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry
{
    /// <summary>
    /// Class to store the possible existable states of concrete.
    /// Defines Name , Value and Image in any culture. 
    /// </summary>
    public class States
    {
        /// <summary>
        /// Static and shared: constructing any State overwrites it with a fresh resolve from the
        /// service locator, while GetStates resolves it only when it is still null.
        /// </summary>
        private static IInstallationsRepository _installationsRepository;

        public int Value { get; internal set; }


        /// <summary>
        /// Class to store the availble static states of concrete.
        /// </summary>
        [Serializable]
        public class State : INotifyPropertyChanged
        {
            private static IInstallationsRepository _installationLoadService;

            private string _name;

            private string _value;

            /// <summary>
            /// Every setter here raises PropertyChanged on each assignment, even when the value is
            /// unchanged.
            /// </summary>
            public string Value
            {
                get { return _value; }
                set
                {
                    _value = value;
                    this.RaisePropertyChanged(nameof(Value));
                }
            }

            public int ImageID
            {
                get => _imageID;
                set
                {
                    _imageID = value;
                    this.RaisePropertyChanged(nameof(ImageID));
                }
            }

            public string Name
            {
                get { return _name; }
                set
                {
                    _name = value;
                    this.RaisePropertyChanged(nameof(Name));
                }
            }

            private int _imageID;

            private byte[] _image;

            /// <summary>
            /// XmlIgnore keeps the byte array out of XML serialization; the setter raises
            /// PropertyChanged even when the same array is assigned again.
            /// </summary>
            [XmlIgnore]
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

                    this.RaisePropertyChanged(nameof(Image));
                }
            }

            public int Values { get; set; }

            public State()
            {
                _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
            }

            /// <summary>
            /// With isPIR true, which is the default, rows whose Value is "2" are removed; passing
            /// false keeps every row. For example, values 1, 2 and 3 give 1 and 3 by default.
            /// </summary>
            public static ObservableCollection<State> GetStates(bool isPIR = true)
            {
                try
                {
                    if (_installationsRepository == null)
                    {
                        _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                    }

                    // Times only the repository call and writes the elapsed milliseconds to the
                    // service layer log.
                    Stopwatch sw = Stopwatch.StartNew();
                    var baseMaterialStateView = _installationsRepository.GetStates();
                    sw.Stop();
                    Log.WriteLog($"DB call to GetStates took {sw.ElapsedMilliseconds} ms", LogType.ServiceLayer);

                    if (baseMaterialStateView == null)
                    {
                        return new ObservableCollection<State>();
                    }

                    // Value is the row's value turned into text, which is why the filter below
                    // compares against the string "2". An image is loaded only for a positive
                    // ImageID; other rows keep Image as null.
                    var States = new ObservableCollection<State>(baseMaterialStateView.Select(item => new State
                    {
                        Value = item.Value.ToString(),
                        Name = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                        Image = item.ImageID > 0 ? CommonDBHelper.LoadImageOnImageId(item.ImageID) : null
                    }));

                    if (isPIR)
                    {
                        States = new ObservableCollection<State>(States.Where(t => t.Value != "2")); //2 means PIR , so not selecting that state 
                    }

                    return States;
                }
                catch (Exception ex)
                {
                    // Any exception is logged as an error, and an empty collection is returned, so
                    // the caller gets no states instead of an exception.
                    Log.WriteLog($"Error in method GetStates", LogType.Error, ex);
                    return new ObservableCollection<State>();
                }

            }

            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;

            private void RaisePropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }
}
