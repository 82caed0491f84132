// The nested State is the state every caller means by the plain name State.
global using State = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Xml.Serialization;
    using DALRONO.TORMEREX.Core;
    using DALRONO.TORMEREX.DataAccess.Entities;
    using DALRONO.TORMEREX.DataAccess.Helper;
    using DALRONO.TORMEREX.DataAccess.IRepository;
    using DALRONO.TORMEREX.Logging;
    using DALRONO.TORMEREX.Shared;


    /// <summary>
    /// Outer container for the nested State type. Its static repository field is shared by the
    /// nested type's constructor and by GetStates.
    /// </summary>
    public class States
    {
        /// <summary>
        /// This one static reference is used by every State. It is filled either lazily in
        /// GetStates or again each time a State is constructed.
        /// </summary>
        private static IInstallationsRepository _installationsRepository;

        /// <summary>
        /// Can be set only from inside this assembly.
        /// </summary>
        public int Value { get; internal set; }

        /// <summary>
        /// A bindable state entry: Name, Value, ImageID and Image raise PropertyChanged on every
        /// set, so bound views refresh.
        /// </summary>
        [System.Serializable]
        public class State : INotifyPropertyChanged
        {
            private static IInstallationsRepository _installationLoadService;

            #region Properties

            private string _name;
            private string _value;
            private int _imageID;
            private byte[] _image;


            /// <summary>State code the approved catalogue rows are keyed on (see AnchorSizeAdditionalPropertiesForMechanicalAnchors.Sts).</summary>
            public int Sts { get; set; }

            /// <summary>
            /// Raises PropertyChanged on every assignment, even when the value is unchanged.
            /// </summary>
            public string Name
            {
                get { return _name; }
                set
                {
                    _name = value;
                    RaisePropertyChanged("Name");
                }
            }

            public string Value
            {
                get { return _value; }
                set
                {
                    _value = value;
                    RaisePropertyChanged("Value");
                }
            }
            public int ImageID
            {
                get { return _imageID; }
                set
                {
                    _imageID = value;
                    RaisePropertyChanged("ImageID");
                }
            }

            /// <summary>
            /// Left out of XML serialization, so an XML round trip brings Image back as null. The
            /// setter raises PropertyChanged even when the same array is assigned again.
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

                    RaisePropertyChanged("Image");
                }
            }

            /// <summary>
            /// A plain integer, separate from the string Value. It raises no change notification.
            /// </summary>
            public int Values { get; set ;} 
            #endregion Properties

            /// <summary>
            /// Each construction looks the repository up through the service locator again and
            /// overwrites the shared static field. GetStates builds one State per row, so that
            /// lookup runs once for every returned item.
            /// </summary>
            public State()
            {
                _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
            }

            /// <summary>
            /// Loads state rows, times and logs the database call, and turns each row into a State.
            /// A null result and any exception both come back as an empty collection, so a caller
            /// can't tell "no states" from a failure. The exception itself is logged.
            /// </summary>
            public static ObservableCollection<State> GetStates(bool isPIR = true)
            {
                try
                {
                    // The repository is resolved here only if no State has been constructed yet.
                    if (_installationsRepository == null)
                    {
                        _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                    }

                    Stopwatch dbCall = Stopwatch.StartNew();
                     List<BaseMaterialStateView> states = _installationsRepository.GetStates();
                    dbCall.Stop();
                    Log.WriteLog(string.Format("DB call to GetStates took {0} ms", dbCall.ElapsedMilliseconds), LogType.Debug);

                    // A null result from the repository gives an empty collection, not null.
                    if(states == null)
                    {
                        return new ObservableCollection<State>();
                    }

                    // Value becomes the row's value as a string, and Name is localized for the
                    // current culture. An image is loaded only for an ImageID above 0. The entry's
                    // own ImageID and Sts are not set here, so they stay 0.
                    var _result = new ObservableCollection<State>(states.Select( item => new State
                    {
                        Value = item.Value.ToString(),
                        Name = DataAccess.Helper.Utility.GetLocalizedName(item, DALRONO.TORMEREX.Shared.Globals.Default.CurrentCulture), 
                        Image = (item.ImageID > 0) ? CommonDBHelper.LoadImageOnImageId(item.ImageID) : null
                    })
                    );

                    // With the default isPIR = true, the entry whose Value is the string "2" is
                    // removed. For example, rows with values 1, 2 and 3 leave 1 and 3.
                    if (isPIR)
                        _result = new ObservableCollection<State>(_result.Where(t => t.Value != "2"));

                    return _result;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("Error in method GetStates", LogType.Error, ex);
                    return new ObservableCollection<State>();
                }
            }

            #region INotifyPropertyChanged

            // Standard handling of data bindings changes
            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// The null check lets a property be set safely before anything has subscribed.
            /// </summary>
            private void RaisePropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

            #endregion // INotifyPropertyChanged
        }
    }
}
