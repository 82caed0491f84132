using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
	/// <summary>
	/// The Anchor 
	/// </summary>
	[Serializable]
	public class AnchorModel : INotifyPropertyChanged
	{
		#region Private Fields

		private int _anchorFamilyID;
		private string _anchorFamilyName;
		private int _anchorTypeID;
		private string _anchorTypeName;
		private int _anchorBrandId;
		private string _anchorBrandName;
		private byte[] _image;
		private int _imageID;
		private double _volume;
		private string _labelVolume;
		private string _approval;
		private DateTime? _issuedDate;
		private DateTime? _validDate;
		private DateTime _approvalStartDate;
		private DateTime _approvalEndDate;
		private DateTime _approvalDateRevision;
		private int _anchorStatus;
		private DateTime _validRevisionDate;
		private string _validRevisionDateString;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the anchor family ID
		/// </summary>
		public int AnchorFamilyID
		{
			get => _anchorFamilyID;
			set
			{
				_anchorFamilyID = value;
				RaisePropertyChanged(nameof(AnchorFamilyID));
			}
		}

		/// <summary>
		/// Gets or sets the anchor family name
		/// </summary>
		public string AnchorFamilyName
		{
			get => _anchorFamilyName;
			set
			{
				_anchorFamilyName = value;
				RaisePropertyChanged(nameof(AnchorFamilyName));
			}
		}

		/// <summary>
		/// Gets or sets the anchor type ID
		/// </summary>
		public int AnchorTypeID
		{
			get => _anchorTypeID;
			set
			{
				_anchorTypeID = value;
				RaisePropertyChanged(nameof(AnchorTypeID));
			}
		}

		/// <summary>
		/// Gets or sets the english name for the anchor type
		/// </summary>
		public string AnchorTypeEnglishName { get; set; }

		/// <summary>
		/// Gets or sets the anchor type name
		/// </summary>
		public string AnchorTypeName
		{
			get => _anchorTypeName;
			set
			{
				_anchorTypeName = value;
				RaisePropertyChanged(nameof(AnchorTypeName));
			}
		}

		/// <summary>
		/// Gets or sets the anchor brand ID
		/// </summary>
		public int AnchorBrandId
		{
			get => _anchorBrandId;
			set
			{
				_anchorBrandId = value;
				RaisePropertyChanged(nameof(AnchorBrandId));
			}
		}

		/// <summary>
		/// Gets or sets the anchor brand name
		/// </summary>
		public string AnchorBrandName
		{
			get => _anchorBrandName;
			set
			{
				_anchorBrandName = value;
				RaisePropertyChanged(nameof(AnchorBrandName));
			}
		}

		/// <summary>
		/// Gets or sets the anchor image
		/// </summary>
		public byte[] Image
		{
			get => _image;
			set
			{
				_image = value;
				RaisePropertyChanged(nameof(Image));
			}
		}

		/// <summary>
		/// Gets or sets the image ID
		/// </summary>
		public int ImageID
		{
			get => _imageID;
			set
			{
				if (value != _imageID)
				{
					_imageID = value;
				}
				RaisePropertyChanged(nameof(ImageID));
			}
		}

		/// <summary>
		/// Gets or sets the volume
		/// </summary>
		public double Volume
		{
			get => _volume;
			set
			{
				if (value != _volume)
				{
					_volume = value;
				}
				RaisePropertyChanged(nameof(Volume));
				// LabelVolume depends on Volume, so both are raised together.
				RaisePropertyChanged(nameof(LabelVolume));
			}
		}

		/// <summary>
		/// Gets or sets the label volume
		/// </summary>
		public string LabelVolume
		{
			get
			{
				// Always built from Volume; a value set through LabelVolume is stored but never
				// read back.
				return "Volume: " + Volume.ToString();
			}
			set
			{
				if (value != _labelVolume)
				{
					_labelVolume = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the approval data
		/// </summary>
		public string Approval
		{
			get
			{
				// Derived from OrganizationAbbreviation and ApprovalReportNumber; the setter's
				// value is never returned. With "ETA" and "12/0345" the result is "ETA 12/0345".
				return OrganizationAbbreviation + " " + ApprovalReportNumber;
			}
			set
			{
				_approval = value;
				RaisePropertyChanged(nameof(Approval));
			}
		}
		
		/// <summary>
		/// Gets or sets the issued date
		/// </summary>
		public DateTime? IssuedDate
		{
			get => _issuedDate;
			set
			{
				if (value != _issuedDate)
				{
					_issuedDate = value;
				}
				RaisePropertyChanged(nameof(IssuedDate));
			}
		}

		/// <summary>
		/// Get or set the valid date
		/// </summary>
		public DateTime? ValidDate
		{
			// Reads from ApprovalEndDate, not from the stored field, so a set through ValidDate
			// does not change what it returns.
			get => ApprovalEndDate;
			set
			{
				if (value != _validDate)
				{
					_validDate = value;
				}
				RaisePropertyChanged(nameof(ValidDate));
			}
		}

		/// <summary>
		/// Gets or sets the approval ID
		/// </summary>
		public int ApprovalId { get; set; }

		/// <summary>
		/// Gets or sets the approval report number
		/// </summary>
		public string ApprovalReportNumber { get; set; }

		/// <summary>
		/// Gets or sets the approval report title
		/// </summary>
		public string ApprovalReportTitle { get; set; }

		/// <summary>
		/// Gets or sets the approval start date
		/// </summary>
		public DateTime ApprovalStartDate
		{
			get
			{
				return _approvalStartDate;
			}
			set
			{
				_approvalStartDate = value;
				// Setting the start date also updates IssuedDate and raises its change.
				IssuedDate = value;
			}
		}

		/// <summary>
		/// Gets or sets the approval end date
		/// </summary>
		public DateTime ApprovalEndDate
		{
			get
			{
				return _approvalEndDate;
			}
			set
			{
				_approvalEndDate = value;
				// Setting the end date also sets ValidDate and raises its change; the getter still
				// reflects this value.
				ValidDate = value;
			}
		}

		/// <summary>
		/// Gets or sets the approval date revision
		/// </summary>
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
				RaisePropertyChanged(nameof(ApprovalDateRevision));
			}
		}

		/// <summary>
		/// Gets or sets the organization abbreviation
		/// </summary>
		public string OrganizationAbbreviation { get; set; }

		/// <summary>
		/// Gets or sets the anchor status name
		/// </summary>
		public string AnchorStatusName { get; set; }

		/// <summary>
		/// Gets or sets the display order; this is used to sort the anchor types in a defined order
		/// </summary>
		public int DisplayOrder { get; set; }

		/// <summary>
		/// Gets or sets the anchor status
		/// </summary>
		public int AnchorStatus
		{
			get => _anchorStatus;
			set
			{
				_anchorStatus = value;
				RaisePropertyChanged(nameof(AnchorStatus));
			}
		}

		/// <summary>
		/// Gets or sets the valid revision date
		/// </summary>
		public DateTime ValidRevisionDate
		{
			get
			{
				// Always mirrors ApprovalDateRevision; the setter's value is never read.
				return ApprovalDateRevision;
			}
			set
			{
				if (value != _validRevisionDate)
				{
					_validRevisionDate = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the valid revision date string.
		/// </summary>
		public string ValidRevisionDateString
		{
			get
			{
				// The default DateTime means there is no revision date, shown as a dash.
				if (ValidRevisionDate == DateTime.MinValue)
				{
					return "-";
				}
				// Month and year only, e.g. "Mar,2021"; month names follow the current culture.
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

		#endregion

		#region Public Event
		
		/// <summary>
		/// Keeps subscribers out of binary serialization of the model.
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Public Method

		public void RaisePropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this,new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
