/*
 * Holds the private state of a view model that derives from LoggingViewModelBase and implements
 * INotifyPropertyChanged and IDisposable. The fields are panel visibilities, report and cover-page
 * text values, report-option flags and collections of designs, specifications and print projects.
 * No code here reads or writes them.
 */
using BusinessObjects;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Printing;
using DevExpress.XtraReports.UI;
using DALRONO.TORMEREX.UIPresentation.Base;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public partial class PrintProjectReportViewModel : LoggingViewModelBase, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Typed as object, so it can hold a value of any type.
        /// </summary>
        private object HeatMapContent;
        private int start;
        private int totalItems;
        /// <summary>
        /// Like the other reference-typed fields, it is null until something assigns it.
        /// </summary>
        private FileInfo[] fileInfo;
        /// <summary>
        /// A Visibility field's default value is Visible, because that enum member is zero.
        /// </summary>
        private Visibility _projectDesignPanelVisibility;
        private Visibility _processingPanelVisibility;
        private Visibility _projectSummaryPanelVisibility;
        private Visibility _coverPagePanelVisibility;
        private ObservableCollection<AnchorDesign> _anchorDesigns;
        private ObservableCollection<ProductSpecification> _productSpecifications;
        private string _addrress;
        private string _refNumber;
        /// <summary>
        /// Every bool field here defaults to false until assigned.
        /// </summary>
        private bool _isHeaderCheckBoxChecked;
        private string _labelHeader;
        private bool _isButtonNextEnabled;

        #region ExportToDocVariables
        private string _projectName;
        private string _projectCountry;
        private string _projectState;
        private string _projectAreaCode;
        private string _projectStreetAddress;
        private string _designerName;
        private string _designerTitle;
        private string _designercompany;
        private string _contactEmail;
        private string _contactPhone;
        private string _projectNotes;
        #endregion

        #region coverPageReport
        private string _projectCoverCompany;
        private string _locationAddress;
        private string _comments;
        private string _coverprojectAddress;
        private string _coverprojectPhone;
        private string _coverprojectName;
        private string _coverprojectRefName;
        private string _coverprojectEmail;
        private string _designDate;
        #endregion
        private bool _isCustomSummaryReport;
        private bool _isShortSummaryReport;
        private bool _isChkProjectDataSummary;
        private bool _isChkGeometryAndLoadInformation;
        private bool _isChkFEAResults;
        private bool _isChkDetailedResults;
        private bool _isFullSummaryReport;
        private bool _isProjectDataAndSummary;
        private bool _isGeometryAndLoadInformation;
        private bool _isDetailedResults;
        private bool _isApprovalReport;
        private bool _isTechnicalLiterature;
        private bool _isInstructionCard;
        /// <summary>
        /// Holds the same element type as displayProjectSummaryDetails, but it is a separate field,
        /// so the two collections can hold different items.
        /// </summary>
        private ObservableCollection<PrintProject> projectSummaryDetails;

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private bool disposedValue;
        private ObservableCollection<PrintProject> displayProjectSummaryDetails;
        /// <summary>
        /// Null by default, so any read of it must allow for no selected item.
        /// </summary>
        private PrintProject selectedPrintProject;
    }
}
