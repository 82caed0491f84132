/*
 * A bindable row for lookup lists, with names, values, images, material and flute dimensions, and
 * member names, each exposed through a property that raises `PropertyChanged`. Every setter raises
 * the event, even when the value did not change, so bound views refresh on any assignment.
 * `StrengthMinimum` and `StrengthMaximum` do not keep assigned values: both compute constants from
 * `Globals.Default.ToCurrentDesignUnit` and, for the minimum, `Globals.Default.DesignType`, and
 * the getters repeat that computation on every read.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.Shared;
using System.ComponentModel;

namespace DALRONO.TORMEREX.DataAccess.Model
{
    public class ResponseModel : INotifyPropertyChanged
    {
        #region RawData
        private string _name;
        private int _value;
        private string _engname;


        private int _selecteddesigntype;

        /// <summary>
        /// The event implements INotifyPropertyChanged, so binding code picks up changes
        /// through the interface.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // The comparison only guards the assignment; the event below is raised either way.
                if (value != _name)
                {
                    _name = value;
                }
                RaisePropertyChanged("Name");
            }
        }

        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                if (value != _value)
                {
                    _value = value;
                }
                RaisePropertyChanged("Value");
            }
        }

        /// <summary>
        /// Assigns and notifies with no equality check, which is the same outcome as the guarded
        /// setters above.
        /// </summary>
        public string EngName
        {
            get { return _engname; }
            set { _engname = value; RaisePropertyChanged("EngName"); }
        }

        public int SelectedDesignType
        {
            get { return _selecteddesigntype; }
            set { _selecteddesigntype = value; RaisePropertyChanged("SelectedDesignType"); }
        }
        private int _imageID;
        public int ImageID
        {
            get { return _imageID; }
            set { _imageID = value; RaisePropertyChanged("ImageID"); }
        }
        private byte[] _image;
        public byte[] Image
        {
            get { return _image; }
            set
            {
                // Arrays compare by reference, so a new array with the same bytes still counts as
                // a change and is stored.
                if (value != _image)
                {
                    _image = value;
                }
                RaisePropertyChanged("Image");
            }
        }

        private double _coverBase;
        public double CoverBase
        {
            set { _coverBase = value; RaisePropertyChanged("CoverBase"); }
            get
            {
                return _coverBase;
            }
        }

        private double _coverEdge;
        public double CoverEdge
        {
            set { _coverEdge = value; RaisePropertyChanged("CoverEdge"); }
            get
            {
                return _coverEdge;
            }
        }

        private double _strengthMinimum;
        /// <summary>
        /// The incoming value never becomes the stored value; it only decides whether to recompute.
        /// For example, with ToCurrentDesignUnit 1 and DesignType 4, assigning 5000 stores 3000;
        /// with ToCurrentDesignUnit 2 and DesignType 3, it stores 17.24.
        /// </summary>
        public double StrengthMinimum
        {
            set
            {
                if (value != _strengthMinimum)
                {
                    // Unit 1 uses the 3000/2500 pair. Every other unit value uses 20.68/17.24.
                    // DesignType 4 selects the first number of each pair.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        if (Globals.Default.DesignType == 4)
                        {
                            _strengthMinimum = 3000;
                        }
                        else
                        {
                            _strengthMinimum = 2500;
                        }
                    }
                    else
                    {
                        if (Globals.Default.DesignType == 4)
                        {
                            _strengthMinimum = 20.68;
                        }
                        else
                        {
                            _strengthMinimum = 17.24;
                        }
                    }
                }
                RaisePropertyChanged("StrengthMinimum");
            }
            get
            {
                // The field is overwritten on every read, so the result follows the current
                // globals even if they changed after the last assignment, and whatever the setter
                // stored is discarded.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (Globals.Default.DesignType == 4)
                    {
                        _strengthMinimum = 3000;
                    }
                    else
                    {
                        _strengthMinimum = 2500;
                    }
                }
                else
                {
                    if (Globals.Default.DesignType == 4)
                    {
                        _strengthMinimum = 20.68;
                    }
                    else
                    {
                        _strengthMinimum = 17.24;
                    }
                }


                return _strengthMinimum;
            }
        }

        private double _strengthMaximum;
        public double StrengthMaximum
        {
            set
            {
                // As with the minimum, the assigned number is ignored. Unit 1 yields 10000 and any
                // other unit 68.95.
                if (value != _strengthMaximum)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        _strengthMaximum = 10000;
                    }
                    else
                    {
                        _strengthMaximum = 68.95;
                    }
                }
                RaisePropertyChanged("StrengthMaximum");
            }
            get
            {
                // Recomputed on each read, so the value always matches the current unit setting.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    _strengthMaximum = 10000;
                }
                else
                {
                    _strengthMaximum = 68.95;
                }

                return _strengthMaximum;
            }
        }

        /// <summary>
        /// Declared as a double, unlike the int `ImageID`; the two are stored and notified
        /// independently.
        /// </summary>
        private double _id;
        public double Id
        {
            set { _id = value; RaisePropertyChanged("Id"); }
            get
            {
                return _id;
            }
        }

        private double _plateMaterialId;
        public double PlateMaterialId
        {
            set { _plateMaterialId = value; RaisePropertyChanged("PlateMaterialId"); }
            get
            {
                return _plateMaterialId;
            }
        }

        private double _yieldStrength;
        public double YieldStrength
        {
            set { _yieldStrength = value; RaisePropertyChanged("YieldStrength"); }
            get
            {
                return _yieldStrength;
            }
        }

        private double _elasticModulus;
        public double ElasticModulus
        {
            set { _elasticModulus = value; RaisePropertyChanged("ElasticModulus"); }
            get
            {
                return _elasticModulus;
            }
        }

        private double _safetyFactor;
        public double SafetyFactor
        {
            set { _safetyFactor = value; RaisePropertyChanged("SafetyFactor"); }
            get
            {
                return _safetyFactor;
            }
        }
        private double _poissonsRatio;
        public double PoissonsRatio
        {
            set { _poissonsRatio = value; RaisePropertyChanged("PoissonsRatio"); }
            get
            {
                return _poissonsRatio;
            }
        }

        private string _feaprofile;

        public string FEAProfileName
        {
            get { return _feaprofile; }
            set { _feaprofile = value; RaisePropertyChanged("FEAProfileName"); }
        }


        private string _description;
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (value != _description)
                {
                    _description = value;
                }
                RaisePropertyChanged("Description");
            }
        }


        private int _anchorCount;
        public int AnchorCount
        {
            get
            {
                return _anchorCount;
            }
            set
            {
                if (value != _anchorCount)
                {
                    _anchorCount = value;
                }
                RaisePropertyChanged("AnchorCount");
            }
        }

        private double _defaultSize;
        public double DefaultSize
        {
            get
            {
                return _defaultSize;
            }
            set
            {
                if (value != _defaultSize)
                {
                    _defaultSize = value;
                }
                RaisePropertyChanged("DefaultSize");
            }
        }

        /// <summary>
        /// The four flute dimensions are stored exactly as assigned, with no unit handling, unlike
        /// the strength properties.
        /// </summary>
        private double _fluteWidthUpper;
        public double FluteWidthUpper
        {
            get { return _fluteWidthUpper; }
            set { _fluteWidthUpper = value; RaisePropertyChanged("FluteWidthUpper"); }
        }

        private double _fluteWidthLower;
        public double FluteWidthLower
        {
            get { return _fluteWidthLower; }
            set { _fluteWidthLower = value; RaisePropertyChanged("FluteWidthLower"); }
        }

        private double _fluteDepth;
        public double FluteDepth
        {
            get { return _fluteDepth; }
            set { _fluteDepth = value; RaisePropertyChanged("FluteDepth"); }
        }

        private double _fluteSpan;
        public double FluteSpan
        {
            get { return _fluteSpan; }
            set { _fluteSpan = value; RaisePropertyChanged("FluteSpan"); }
        }

        private string _memberNameImperial;

        /// <summary>
        /// Imperial and metric names are stored separately; nothing here chooses between them by
        /// unit.
        /// </summary>
        public string MemberNameImperial
        {
            get { return _memberNameImperial; }
            set { _memberNameImperial = value; RaisePropertyChanged("MemberNameImperial"); }
        }

        private string _memberNameMetric;
        public string MemberNameMetric
        {
            get { return _memberNameMetric; }
            set { _memberNameMetric = value; RaisePropertyChanged("MemberNameMetric"); }
        }

        private int _selecteddesignpresetenum;
        /// <summary>
        /// Holds a preset enum value as a plain int, mirroring the nullable field of the same name
        /// in `DesignPreset`.
        /// </summary>
        public int SelectedDesignPresetEnum
        {
            get { return _selecteddesignpresetenum; }
            set { _selecteddesignpresetenum = value; RaisePropertyChanged("SelectedDesignPresetEnum"); }
        }
        #endregion
    }
}
