using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.Models.CBP
{
    /// <summary>
    /// This is Model for AnchorFamily complete hierarchy. 
    /// AnchorFamily->AnchorGroups->AnchorType
    /// </summary>
    [Serializable]
    public class AnchorFamily : INotifyPropertyChanged
    {
        #region declarations


        private int _anchorFamilyID;
        private string _anchorFamilyName;
        private int _anchorTypeID;
        private string _anchorTypeName;
        private string _anchorTypeEnglishName;
        private int _anchorGroupID;
        private string _anchorGroupName;
        private bool _isDuctile;
        /// <summary>
        /// Initial value of IsBending until it is set.
        /// </summary>
        private bool _isBending = true;
        private byte[] _image;
        private int _imageID;
        private bool _isBendingAllowed;
        private string _anchorStatusName;
        private int _anchorStatus;
        #endregion declarations

        #region public properties.

        /// <summary>
        /// Gets or Sets AnchorFamily ID.
        /// </summary>
        public int AnchorFamilyID
        {
            // Setters in this region raise the event on every assignment, without an equality
            // check.
            get => _anchorFamilyID;
            set
            {
                _anchorFamilyID = value;
                RaisePropertyChanged("AnchorFamilyID");
            }
        }
        /// <summary>
        /// Gets or Sets AnchorFamilyName.
        /// </summary>
        public string AnchorFamilyName
        {
            get => _anchorFamilyName;
            set
            {
                _anchorFamilyName = value;
                RaisePropertyChanged("AnchorFamilyName");
            }
        }

        /// <summary>
        /// Gets or Sets AnchorType ID.
        /// </summary>
        public int AnchorTypeID
        {
            get => _anchorTypeID;
            set
            {
                _anchorTypeID = value;
                RaisePropertyChanged("AnchorTypeID");
            }
        }

        /// <summary>
        /// Plain auto properties: changes to these never notify bound views.
        /// </summary>
        public string AnchorFamilyNameEnglish { get; set; }
        public string AnchorFamilyNameFrench { get; set; }
        public string AnchorFamilyNameSpanish { get; set; }
        public string AnchorFamilyNameGerman { get; set; }
        public string AnchorTypeFrenchName { get; set; }	
        public string AnchorTypeSpanishName { get; set; }	
        public string AnchorTypeGermanName { get; set; }
        public byte[] ImageForTS { get; set; }
        public int DisplayOrder { get; set; }
        public int SpecificationID { get; set; }
        public string AnchorBrandNameEnglish { get; set; }	
        public string AnchorBrandFrench { get; set; }	
        public string AnchorBrandSpanish { get; set; }
        public string AnchorBrandGerman { get; set; }

        /// <summary>
        /// Gets or Sets AnchorType Name.
        /// </summary>
        public string AnchorTypeName
        {
            get => _anchorTypeName;
            set
            {
                _anchorTypeName = value;
                RaisePropertyChanged("AnchorTypeName");
            }
        }
        /// <summary>
        /// Gets or Sets AnchorType English Name.
        /// </summary>
        public string AnchorTypeEnglishName
        {
            get => _anchorTypeEnglishName;
            set
            {
                _anchorTypeEnglishName = value;
                RaisePropertyChanged("AnchorTypeEnglishName");
            }
        }

        /// <summary>
        /// Gets or Sets AnchorGroup ID.
        /// </summary>
        public int AnchorGroupId
        {
            get => _anchorGroupID;
            set
            {
                // The event is raised even when the value is unchanged.
                if (value != _anchorGroupID)
                {
                    _anchorGroupID = value;
                }
                RaisePropertyChanged("AnchorGroupId");
            }
        }

        /// <summary>
        /// Gets or Sets AnchorGroup Name.
        /// </summary>
        public string AnchorGroupName
        {
            get => _anchorGroupName;
            set
            {
                if (value != _anchorGroupName)
                {
                    _anchorGroupName = value;
                }
                RaisePropertyChanged("AnchorGroupName");
            }
        }

        /// <summary>
        /// No change notification, so views bound to IsDuctile will not refresh when it is set.
        /// </summary>
        public bool IsDuctile
        {
            get => _isDuctile;
            set
            {
                if (value != _isDuctile)
                {
                    _isDuctile = value;
                }
            }
        }

        public bool IsBending
        {
            // Reading returns the value last set.
            get => _isBending;
            set
            {
                _isBending = value;
            }
        }
        public byte[] Image
        {
            get { return _image; }
            set
            {
                _image = value;
                RaisePropertyChanged("Image");
            }
        }

        #endregion public properties.



        public int ImageID
        {
            get { return _imageID; }
            set
            {
                if (value != _imageID)
                {
                    _imageID = value;
                }
                RaisePropertyChanged("ImageID");
            }
        }
        /// <summary>
        /// Gets or Sets IsBendingAllowed.
        /// </summary>
        public bool IsBendingAllowed
        {
            get => _isBendingAllowed;
            set
            {
                _isBendingAllowed = value;
                RaisePropertyChanged("IsBendingAllowed");
            }
        }


        /// <summary>
        /// Gets or Sets ApprovalId.
        /// </summary>
        public int ApprovalId
        {            
            get;
            set;
        }
        /// <summary>
        /// Gets or Sets ApprovalReportNumber.
        /// </summary>
        public string ApprovalReportNumber { get; set; }

        /// <summary>
        /// Gets or Sets ApprovalReportTitle.
        /// </summary>
        public string ApprovalReportTitle { get; set; }

        /// <summary>
        /// Gets or Sets ApprovalStartDate.
        /// </summary>
        public DateTime ApprovalStartDate { get; set; }

        /// <summary>
        /// Gets or Sets ApprovalEndDate.
        /// </summary>
        public DateTime ApprovalEndDate { get; set; }

        /// <summary>
        /// Gets or Sets ApprovalDateRevision.
        /// </summary>
        public DateTime ApprovalDateRevision { get; set; }

        /// <summary>
        /// Gets or Sets OrganizationAbbreviation.
        /// </summary>
        public string OrganizationAbbreviation { get; set; }

        /// <summary>
        /// Gets or Sets AnchorBrandId.
        /// </summary>
        public int AnchorBrandId { get; set; }

        /// <summary>
        /// Gets or Sets AnchorBrandName.
        /// </summary>
        public string AnchorBrandName { get; set; }

        /// <summary>
        /// Gets or Sets AnchorStatusName.
        /// </summary>
        public string AnchorStatusName
        {
            get { return _anchorStatusName; }
            set
                {
                // Unlike most setters here, this notifies only when the value actually changes.
                if (_anchorStatusName != value)
                {
                    _anchorStatusName = value;
                    RaisePropertyChanged(nameof(AnchorStatusName));
                   }
                }
        }
        /// <summary>
        /// Gets or Sets AnchorStatus.
        /// </summary>
        public int AnchorStatus
        {
            get { return _anchorStatus; }
            set { 
                _anchorStatus = value;
                RaisePropertyChanged(nameof(AnchorStatus));

            }
        }

        /// <summary>
        /// Gets or Sets ActiveAnchor,
        /// </summary>
        [XmlIgnore]
        public BusinessObjects.AnchorTree.AnchorSize ActiveAnchor
        {
            get;set;
        }

        /// <summary>
        /// This method checks IsSetActiveFromAnchorTree.
        /// </summary>
        [XmlIgnore]
        public bool IsSetActiveFromAnchorTree { get; set; } = false;



        #region PropertyChanged & InotifyPropertyChanged.

        /// <summary>
        /// Excludes subscribers from binary serialization; the empty delegate is lost when
        /// deserialized, which the null-conditional invoke below tolerates.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// This method raises custom PropertyChanged event.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion PropertyChanged & InotifyPropertyChanged.
    }
}
