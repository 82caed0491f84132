/*
 * Holds one anchor's identifiers, names, image, volume and approval data, and raises
 * INotifyPropertyChanged events so bound views refresh. Most setters store the value and then call
 * RaisePropertyChanged with the property's name as a literal string. Several getters ignore their
 * own backing field and derive a value from other members instead: LabelVolume from Volume,
 * Approval from the organization abbreviation and report number, ValidDate from ApprovalEndDate,
 * and ValidRevisionDate from ApprovalDateRevision. Setting ApprovalStartDate or ApprovalEndDate
 * forwards the value to IssuedDate or ValidDate, and those two setters raise the notification.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.PIR.LapSplice
{
    public class AnchorModelDTO : INotifyPropertyChanged
    {
        private int _anchorFamilyID;
        public int AnchorFamilyID
        {
            get
            {
                return _anchorFamilyID;
            }
            set
            {
                _anchorFamilyID = value;
                // Property names are passed as literal strings, so renaming a property without
                // updating its string leaves bound views listening for the old name.
                RaisePropertyChanged("AnchorFamilyID");
            }
        }

        private string _anchorFamilyName;
        public string AnchorFamilyName
        {
            get
            {
                return _anchorFamilyName;
            }
            set
            {
                _anchorFamilyName = value;
                RaisePropertyChanged("AnchorFamilyName");
            }
        }

        private int _anchorTypeID;
        public int AnchorTypeID
        {
            get
            {
                return _anchorTypeID;
            }
            set
            {
                _anchorTypeID = value;
                RaisePropertyChanged("AnchorTypeID");
            }
        }

        /// <summary>
        /// A plain auto-property, so assigning it raises no change notification, unlike
        /// AnchorTypeName next to it.
        /// </summary>
        public string AnchorTypeEnglishName { get; set; }

        private string _anchorTypeName;
        public string AnchorTypeName
        {
            get
            {
                return _anchorTypeName;
            }
            set
            {
                _anchorTypeName = value;
                RaisePropertyChanged("AnchorTypeName");
            }
        }

        private int _anchorBrandId;
        public int AnchorBrandId
        {
            get
            {
                return _anchorBrandId;
            }
            set
            {
                _anchorBrandId = value;
                RaisePropertyChanged("AnchorBrandId");
            }
        }

        private string _anchorBrandName;
        public string AnchorBrandName
        {
            get
            {
                return _anchorBrandName;
            }
            set
            {
                _anchorBrandName = value;
                RaisePropertyChanged("AnchorBrandName");
            }
        }

        private byte[] _image;
        public byte[] Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
                RaisePropertyChanged("Image");
            }
        }

        private int _imageID;
        public int ImageID
        {
            get
            {
                return _imageID;
            }
            set
            {
                // The notification is raised even when the value is unchanged, so assigning the
                // current ID still refreshes bindings; Volume, IssuedDate, ValidDate and
                // ApprovalDateRevision behave the same way.
                if (value != _imageID)
                {
                    _imageID = value;
                }

                RaisePropertyChanged("ImageID");
            }
        }

        private double _volume;
        public double Volume
        {
            get
            {
                return _volume;
            }
            set
            {
                if (value != _volume)
                {
                    _volume = value;
                }

                RaisePropertyChanged("Volume");
                // LabelVolume is computed from Volume, so its notification has to be raised here;
                // assigning LabelVolume directly raises nothing.
                RaisePropertyChanged("LabelVolume");
            }
        }

        private string _labelVolume;
        public string LabelVolume
        {
            get
            {
                // Built on each read using the current culture's number format; for example, a
                // Volume of 2.5 reads "Volume: 2.5" under en-US and "Volume: 2,5" under de-DE.
                return "Volume: " + Volume;
            }
            set
            {
                if (value != _labelVolume)
                {
                    _labelVolume = value;
                }
            }
        }

        private string _approval;
        public string Approval
        {
            get
            {
                // Joins the abbreviation and the report number with one space, so "X" and "100"
                // give "X 100". A null part counts as empty, so a missing abbreviation gives "
                // 100". Neither source property raises a notification, so bindings to Approval
                // refresh only when Approval's own setter runs.
                return OrganizationAbbreviation + " " + ApprovalReportNumber;
            }

            set
            {
                _approval = value;
                RaisePropertyChanged("Approval");
            }
        }

        private DateTime? _issuedDate;
        public DateTime? IssuedDate
        {
            get
            {
                return _issuedDate;
            }
            set
            {
                if (value != _issuedDate)
                {
                    _issuedDate = value;
                }

                RaisePropertyChanged("IssuedDate");
            }
        }

        private DateTime? _validDate;
        public DateTime? ValidDate
        {
            get
            {
                // Returns ApprovalEndDate converted to a nullable value, so the result is never
                // null; it reads as DateTime.MinValue until an end date is set.
                return ApprovalEndDate;
            }
            set
            {
                if (value != _validDate)
                {
                    _validDate = value;
                }

                RaisePropertyChanged("ValidDate");
            }
        }

        public int ApprovalId { get; set; }
        public string ApprovalReportNumber { get; set; }
        public string ApprovalReportTitle { get; set; }

        private DateTime _approvalStartDate;
        public DateTime ApprovalStartDate
        {
            get
            {
                return _approvalStartDate;
            }
            set
            {
                _approvalStartDate = value;
                // Hands the start date to IssuedDate, whose setter raises the IssuedDate
                // notification; ApprovalStartDate raises none of its own.
                IssuedDate = value;
            }
        }

        private DateTime _approvalEndDate;
        public DateTime ApprovalEndDate
        {
            get
            {
                return _approvalEndDate;
            }
            set
            {
                _approvalEndDate = value;
                // Same hand-off for the end date: ValidDate raises its notification, and the
                // ValidDate getter reads back this value.
                ValidDate = value;
            }
        }

        private DateTime _approvalDateRevision;
        public DateTime ApprovalDateRevision
        {
            get
            {
                return _approvalDateRevision;
            }
            set
            {
                if (value != _approvalDateRevision)
                {
                    _approvalDateRevision = value;
                }

                RaisePropertyChanged("ApprovalDateRevision");
            }
        }

        public string OrganizationAbbreviation { get; set; }
        public string AnchorStatusName { get; set; }
        public int DisplayOrder { get; set; }

        private int _anchorStatus;
        public int AnchorStatus
        {
            get
            {
                return _anchorStatus;
            }
            set
            {
                _anchorStatus = value;
                RaisePropertyChanged("AnchorStatus");
            }
        }

        private DateTime _validRevisionDate;
        public DateTime ValidRevisionDate
        {
            get
            {
                return this.ApprovalDateRevision;
            }
            set
            {
                if (value != _validRevisionDate)
                {
                    _validRevisionDate = value;
                }
            }
        }

        private string _validRevisionDateString;
        public string ValidRevisionDateString
        {
            get
            {
                // ValidRevisionDate reads ApprovalDateRevision, whose unset default is
                // DateTime.MinValue, so a missing revision shows as "-". Otherwise the result is
                // the current culture's abbreviated month name, a comma and the four-digit year.
                if (ValidRevisionDate == DateTime.MinValue)
                {
                    return "-";
                }

                return ValidRevisionDate.ToString("MMM,yyyy");
            }
            set
            {
                if (value != _validRevisionDateString)
                {
                    _validRevisionDateString = value;
                }
            }
        }

        /// <summary>
        /// The attribute applies to the field behind the event, so subscribed handlers are left out
        /// if the object is serialized.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so callers can raise a notification for any name; with no subscribers, the
        /// null-conditional call does nothing.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
