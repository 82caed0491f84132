/*
 * Exposes the rectangular slab design's project details, anchor approval data, report text and
 * unit labels as properties, mostly thin wrappers over backing fields. Many getters compute their
 * result from other state rather than from their own field: the selected anchor, insert and
 * material selections, the process-wide Globals.Default settings (design method, preset,
 * application version, license key) and the business object held by the RectangularSlab singleton.
 * Report getters switch on Globals.Default.SelectedDesignMethod, so changing that global changes
 * their text without touching this object. Setting GroutStrength or IsTrilinearInteraction also
 * calls TriggerCalculation.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP.LoadWizard;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using AnchorGroup = DALRONO.TORMEREX.BusinessLogic.Codes.AnchorGroup;
namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP
{
    public partial class RectangularSlabBusinessObject
    {
        /// <summary>
        /// Nullable value kept in a_Cmin. The setter stores only when the incoming value differs,
        /// and null compares unequal to any number, so assigning null clears a stored value.
        /// </summary>
        public double? A_Cmin
        {
            get
            {
                return a_Cmin;
            }
            set
            {
                if (value != a_Cmin)
                {
                    a_Cmin = value;
                }
            }
        }
        /// <summary>
        /// Same pattern as A_Cmin over a_Smin: nullable, stored only on change, and null stays
        /// distinct from zero.
        /// </summary>
        public double? A_Smin
        {
            get
            {
                return a_Smin;
            }
            set
            {
                if (value != a_Smin)
                {
                    a_Smin = value;
                }
            }
        }
        /// <summary>
        /// Plain double over _initialEmbedment. Because NaN never equals itself, assigning NaN
        /// passes the != check on every assignment; that only rewrites the same field.
        /// </summary>
        public double InitialEmbedment
        {
            get
            {
                return _initialEmbedment;
            }
            set
            {
                if (value != _initialEmbedment)
                {
                    _initialEmbedment = value;
                }
            }
        }
        /// <summary>
        /// Flag over _isFEAStatusValid. Nothing in this file reads it together with FEAStatus, so
        /// keeping the two consistent is up to the caller.
        /// </summary>
        public bool IsFEAStatusValid
        {
            get
            {
                return _isFEAStatusValid;
            }
            set
            {
                if (value != _isFEAStatusValid)
                {
                    _isFEAStatusValid = value;
                }
            }
        }
        public FEAStatus FEAStatus
        {
            get
            {
                return _FEAStatus;
            }
            set
            {
                if (value != _FEAStatus)
                {
                    _FEAStatus = value;
                }
            }
        }
        /// <summary>
        /// Declared dynamic, so the != in the setter is resolved at run time against the actual
        /// types of the stored and incoming objects. For reference types without an overloaded
        /// operator this is a reference comparison.
        /// </summary>
        public dynamic FEAOutput
        {
            get
            {
                return _FEAOutput;
            }
            set
            {
                if (value != _FEAOutput)
                {
                    _FEAOutput = value;
                }
            }
        }
        public bool PrintDesignFEA
        {
            get
            {
                return _printdesignFEA;
            }
            set
            {
                if (value != _printdesignFEA)
                {
                    _printdesignFEA = value;
                }
            }
        }
        public bool CompareReportFEA
        {
            get
            {
                return _compareReportFEA;
            }
            set
            {
                if (value != _compareReportFEA)
                {
                    _compareReportFEA = value;
                }
            }
        }
        /// <summary>
        /// Backing value for SelectedDesignPresets below. It is separate from
        /// Globals.Default.SelectedDesignPreset, which is what AdditionalComments checks.
        /// </summary>
        public DesignPresets SelectedDesignPreset
        {
            get
            {
                return _selectedDesignPreset;
            }
            set
            {
                if (value != _selectedDesignPreset)
                {
                    _selectedDesignPreset = value;
                }
            }
        }
        public double MaxYieldStress
        {
            get
            {
                return _maxYieldStress;
            }
            set
            {
                if (value != _maxYieldStress)
                {
                    _maxYieldStress = value;
                }
            }
        }
        public double BasePlateUtilizationValue
        {
            get
            {
                return _basePlateUtilizationValue;
            }
            set
            {
                if (value != _basePlateUtilizationValue)
                {
                    _basePlateUtilizationValue = value;
                }
            }
        }
        /// <summary>
        /// Holds an FEAAnalytics instance and replaces it only when the new reference (or value)
        /// differs.
        /// </summary>
        public FEAAnalytics FEASelectionCount
        {
            get
            {
                return _fEASelectionCount;
            }
            set
            {
                if (value != _fEASelectionCount)
                {
                    _fEASelectionCount = value;
                }
            }
        }
        /// <summary>
        /// Read-only text of SelectedDesignPreset from the enum's ToString. It gives the member
        /// name, or the number when the stored value matches no named member.
        /// </summary>
        public string SelectedDesignPresets
        {
            get
            {
                return SelectedDesignPreset.ToString();
            }
        }
        /// <summary>
        /// Free text notes. AdditionalComments reads this property from the singleton's business
        /// object, which may not be this instance.
        /// </summary>
        public string DesignNotes
        {
            get
            {
                return _designNotes;
            }
            set
            {
                if (value != _designNotes)
                {
                    _designNotes = value;
                }
            }
        }
        /// <summary>
        /// Design method held on this object. The report getters further down do not read it; they
        /// read Globals.Default.SelectedDesignMethod.
        /// </summary>
        public BusinessObject.DesignMethod SelectedDesignMethod
        {
            get
            {
                return _selectedDesignMethod;
            }
            set
            {
                if (value != _selectedDesignMethod)
                {
                    _selectedDesignMethod = value;
                }
            }
        }
        public string DesignName { get; set; }
        /// <summary>
        /// Normalises dates to the current culture's short date pattern. Blank input and input that
        /// does not parse are kept exactly as given, so the field can hold free text.
        /// </summary>
        public string DesignDate
        {
            get
            {
                return _designDate;
            }
            set
            {
                // Null, empty and whitespace-only values skip parsing and are stored unchanged.
                if (string.IsNullOrWhiteSpace(value))
                {
                    _designDate = value;

                }
                else
                {
                    // TryParse without a culture argument uses the current culture. A value
                    // written under one culture may therefore parse differently, or fail, under
                    // another.
                    if (DateTime.TryParse(value, out DateTime result))
                    {
                        // The "d" pattern keeps only the date part. A parsed time of day is
                        // dropped from the stored string.
                        _designDate = result.ToString("d", System.Globalization.CultureInfo.CurrentCulture);
                    }
                    else
                    {
                        // An unparseable value is stored verbatim rather than rejected.
                        _designDate = value;
                    }
                }
            }
        }
        public string DesignType { get; set; }
        public string ApplicationVersion { get; set; }
        public double Hef { get; set; }
        /// <summary>
        /// Unlike its neighbours, this setter assigns without an equality check. Embedment reads
        /// the Name of the stored value.
        /// </summary>
        public Hnom SelectedHnom
        {
            get
            {
                return _selectedHNOM;
            }
            set
            {
                _selectedHNOM = value;
            }
        }
        public double Hmin { get; set; }
        public AnchorForce CalculationResult { get; set; }
        /// <summary>
        /// Builds a four-part version string from Globals.Default.ApplicationVersion. A value with
        /// more than four dot-separated parts keeps only the first four; the indexing expects at
        /// least four parts.
        /// </summary>
        public string ProductVersion
        {
            get
            {
                // Returned as is when the global version is null, empty or whitespace.
                var version = "1.0.0.0";

                if (!string.IsNullOrWhiteSpace(Globals.Default.ApplicationVersion))
                {
                    var versionDetails = Globals.Default.ApplicationVersion.Split(new[] { '.' });
                    // Rejoins the first four parts with dots. Anything after the fourth dot is
                    // discarded.
                    version = versionDetails[0] + "." + versionDetails[1] + "." + versionDetails[2] + "." + versionDetails[3];
                }
                return version;
            }
        }
        public string ProjectName
        {
            get
            {
                return _projectName;
            }
            set
            {
                if (value != _projectName)
                {
                    _projectName = value;
                }
            }
        }
        public string Company
        {
            get
            {
                return _company;
            }
            set
            {
                if (value != _company)
                {
                    _company = value;
                }
            }
        }
        public string ProjectEngineer
        {
            get
            {
                return _projectEngineer;
            }
            set
            {
                if (value != _projectEngineer)
                {
                    _projectEngineer = value;
                }
            }
        }
        public string Address
        {
            get
            {
                return _address;
            }
            set
            {
                if (value != _address)
                {
                    _address = value;
                }
            }
        }
        public string Phone
        {
            get
            {
                return _phone;
            }
            set
            {
                if (value != _phone)
                {
                    _phone = value;
                }
            }
        }
        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                if (value != _email)
                {
                    _email = value;
                }
            }
        }
        public string ProjectAddress
        {
            get
            {
                return _projectAddress;
            }
            set
            {
                if (value != _projectAddress)
                {
                    _projectAddress = value;
                }
            }
        }
        /// <summary>
        /// When this object's own comment text is blank and the global preset is either rectangular
        /// slab preset, the getter returns the DesignNotes of the singleton's business object. For
        /// any other preset it returns the blank value. Text assigned through the setter wins
        /// whenever it is not blank.
        /// </summary>
        public string AdditionalComments
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_additionalComments))
                {
                    switch (Globals.Default.SelectedDesignPreset)
                    {
                        case DesignPresets.RectangularSlab:
                        case DesignPresets.RectangularSlabCSA:
                            // The null-conditional operator makes this null when the singleton
                            // holds no business object. That instance may differ from this one.
                            return RectangularSlab.Instance._rectangularSlabBusinessObject?.DesignNotes;
                        default:
                            return _additionalComments;
                    }
                }
                else
                {
                    return _additionalComments;
                }
            }
            set
            {
                if (value != _additionalComments)
                {
                    _additionalComments = value;
                }
            }
        }
        /// <summary>
        /// Builds the embedment text from Hef and the selected hnom name. Hef is formatted with the
        /// current culture. For example, Hef 3.5 and hnom name "4" give "hef= 3.5 inch / hnom= 4
        /// inch". With no hnom selected the result is "hef= 3.5 inch / hnom=  inch", with two
        /// spaces.
        /// </summary>
        public string Embedment
        {
            get
            {
                var hef = Hef.ToString();
                var hnom = SelectedHnom == null ? string.Empty : SelectedHnom.Name.ToString();
                return ("hef= " + hef + " inch /" + " hnom= " + hnom + " inch");
            }
        }

        /// <summary>
        /// Localised label fetched on every read, so a change of UI language shows up without
        /// resetting this object.
        /// </summary>
        public string LabelPSI
        {
            get
            {
                return DataAccess.Helper.LocalizedTexts.LocalizedText.PSI;
            }
        }
        public string LabelInch
        {
            get
            {
                return DataAccess.Helper.LocalizedTexts.LocalizedText.InchMeasurement;
            }
        }
        /// <summary>
        /// The getter recomputes the approval text from SelectedAnchor and the global design method
        /// on every read. It does not read _approval, so a value assigned through the setter is not
        /// what the getter returns.
        /// </summary>
        public string Approval
        {
            get
            {
                if (SelectedAnchor != null)
                {
                    // Global design method values 3 and 38 show the bare approval report number;
                    // every other value prefixes the organisation abbreviation.
                    var designMethod = Globals.Default.SelectedDesignMethod.Value;
                    if (designMethod == 3 || designMethod == 38)
                    {
                        return SelectedAnchor.ApprovalReportNumber;
                    }
                    else
                    {
                        // Tabs are stripped from the abbreviation before joining. For example,
                        // "AB\t" with report "123" gives "AB 123".
                        if (SelectedAnchor.OrganizationAbbreviation != null)
                        {
                            return (SelectedAnchor.OrganizationAbbreviation.Replace("\t", string.Empty) + " "
                            + SelectedAnchor.ApprovalReportNumber);
                        }
                        else
                        {
                            // A null abbreviation concatenates as empty text, so the result is a
                            // space followed by the report number, for example " 123".
                            return (SelectedAnchor.OrganizationAbbreviation + " "
                            + SelectedAnchor.ApprovalReportNumber);
                        }
                    }
                }
                // With no anchor selected there is no approval text.
                return string.Empty;
            }
            set
            {
                if (value != _approval)
                {
                    _approval = value;
                }
            }
        }
        /// <summary>
        /// Approval start date of the selected anchor. DateTime.MinValue is the "no anchor" value
        /// that ValidFromDateString tests for. The setter's field is not read by the getter.
        /// </summary>
        public DateTime ValidFromDate
        {
            get
            {
                if (SelectedAnchor != null)
                {
                    return SelectedAnchor.ApprovalStartDate;
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
            set
            {
                if (value != _validFromDate)
                {
                    _validFromDate = value;
                }
            }
        }
        /// <summary>
        /// Formats ValidFromDate as the current culture's abbreviated month, a comma and the
        /// four-digit year, with no space after the comma. MinValue prints "-", so an anchor whose
        /// start date is itself MinValue also prints "-".
        /// </summary>
        public string ValidFromDateString
        {
            get
            {
                if (ValidFromDate == DateTime.MinValue)
                {
                    return "-";
                }
                else
                {
                    return ValidFromDate.ToString("MMM,yyyy");
                }
            }
            set
            {
                if (value != _validFromDateString)
                {
                    _validFromDateString = value;
                }
            }
        }
        /// <summary>
        /// Approval end date of the selected anchor, with DateTime.MinValue when no anchor is
        /// selected.
        /// </summary>
        public DateTime ValidToDate
        {
            get
            {
                if (SelectedAnchor != null)
                {
                    return SelectedAnchor.ApprovalEndDate;
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
            set
            {
                if (value != _validToDate)
                {
                    _validToDate = value;
                }
            }
        }
        /// <summary>
        /// Same formatting as ValidFromDateString, applied to ValidToDate: "-" for MinValue,
        /// otherwise abbreviated month, comma and year.
        /// </summary>
        public string ValidToDateString
        {
            get
            {
                if (ValidToDate == DateTime.MinValue)
                {
                    return "-";
                }
                else
                {
                    return ValidToDate.ToString("MMM,yyyy");
                }
            }
            set
            {
                if (value != _validFromDateString)
                {
                    _validFromDateString = value;
                }
            }
        }
        /// <summary>
        /// Revision date of the selected anchor's approval, with DateTime.MinValue standing for "no
        /// anchor" as in the other date getters.
        /// </summary>
        public DateTime ValidRevisionDate
        {
            get
            {
                if (SelectedAnchor != null)
                {
                    return SelectedAnchor.ApprovalDateRevision;
                }
                else
                {
                    return DateTime.MinValue;
                }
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
        /// "-" when ValidRevisionDate is MinValue; otherwise the same month-comma-year format as
        /// the other approval dates.
        /// </summary>
        public string ValidRevisionDateString
        {
            get
            {
                if (ValidRevisionDate == DateTime.MinValue)
                {
                    return "-";
                }
                else
                {
                    return ValidRevisionDate.ToString("MMM,yyyy");
                }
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
        /// Fixed, non-localised connection type text for the report.
        /// </summary>
        public string PostInstalledConnectionType
        {
            get
            {
                return "Rectangular Slab";
            }
        }
        /// <summary>
        /// Reads the base material code from the singleton's business object, not from this
        /// instance. Codes 1, 2 and 3 map to the three concrete texts, and any other code falls
        /// back to normal weight concrete. The own field is returned only when the singleton's
        /// object or its code is null.
        /// </summary>
        public string BaseMaterialType
        {
            get
            {
                if (RectangularSlab.Instance._rectangularSlabBusinessObject?.SelectedBaseMaterialType != null)
                {
                    switch (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedBaseMaterialType.Value)
                    {
                        case 1:
                            return LocalizedText.NormalWeightConcrete;
                        case 2:
                            return LocalizedText.SandLightWeightConcrete;
                        case 3:
                            return LocalizedText.AllLightWeightConcrete;
                        default:
                            return LocalizedText.NormalWeightConcrete;
                    }
                }
                else
                {
                    return _baseMaterialType;
                }
            }
            set
            {
                if (value != _baseMaterialType)
                {
                    _baseMaterialType = value;
                }
            }
        }

        public byte[] VisualImage { get; set; }

        public byte[] VisualFEAImage { get; set; }

        public byte[] SelectedAnchorImage { get; set; }

        public string DesignLanguage { get; set; }
        /// <summary>
        /// Picks one of two fixed texts based only on whether the profile's license key is null or
        /// empty. IsNullOrEmpty is used, so a whitespace-only key counts as present.
        /// </summary>
        public string Watermark
        {
            get
            {
                var licenseKey = Globals.Default.ProfileInformation.LicenseKey;
                if (!string.IsNullOrEmpty(licenseKey))
                {
                    return "BRATERIO Design Assist";
                }
                return "Trail Version";
            }
        }

        public string SpecText { get; set; }
        /// <summary>
        /// The setter calls TriggerCalculation on every assignment, including when the value is
        /// unchanged, because the call sits outside the change check.
        /// </summary>
        public double GroutStrength
        {
            get
            {
                return _groutStrength;
            }
            set
            {
                if (value != _groutStrength)
                {
                    _groutStrength = value;
                }

                // Passes the value read back through the getter, which after the assignment above
                // equals the stored grout strength.
                TriggerCalculation(nameof(GroutStrength), GroutStrength);
            }
        }
        /// <summary>
        /// Describes the selection from most to least specific: family, then nominal diameter, then
        /// insert family name, joined by single spaces. For example, family "F", diameter "1/2" and
        /// insert "I" give "F 1/2 I". Without a selected anchor the result is empty, whatever the
        /// insert selections are. The getter does not read _cipBoltSelectedAnchor.
        /// </summary>
        public string CIPBoltSelectedAnchor
        {
            get
            {
                if (SelectedAnchor != null && SelectedInsertSize != null && SelectedInsertFamilyType != null)
                {
                    return SelectedAnchor.AnchorFamilyName + " " + SelectedInsertSize.DisplayNominalDiameter + " " + SelectedInsertFamilyType.InsertFamilyName;
                }
                if (SelectedAnchor != null && SelectedInsertSize != null)
                {
                    return SelectedAnchor.AnchorFamilyName + " " + SelectedInsertSize.DisplayNominalDiameter;
                }
                if (SelectedAnchor != null)
                {
                    return SelectedAnchor.AnchorFamilyName;
                }
                return string.Empty;
            }
            set
            {
                if (value != _cipBoltSelectedAnchor)
                {
                    _cipBoltSelectedAnchor = value;
                }
            }
        }
        /// <summary>
        /// Builds the report's anchor material text in the form "size Ø name material" and stores
        /// it in _anchorMaterialforReport before returning the field. Branches that assign nothing
        /// leave the previous text in place. With no anchor selected, the getter returns whatever
        /// was last computed or assigned through the setter.
        /// </summary>
        public string AnchorMaterialforReport
        {
            get
            {
                if (SelectedAnchor != null)
                {
                    // The first block is taken when the design's anchor is classified active, or
                    // when the anchor group is not carbon steel. An inactive carbon steel anchor,
                    // or one with no design, goes to the else-if below, which builds the same
                    // carbon steel text.
                    if ((design != null && design.Anchor.Classification.IsActiveAnchor == true)
                        || (SelectedAnchor.AnchorGroupId != (int)AnchorGroup.CarbonSteel))
                    {
                        // Carbon steel with both an anchor size and a material: an insert
                        // description is preferred when all three insert selections exist;
                        // otherwise the anchor's size and material text is used.
                        if (SelectedAnchor.AnchorGroupId == (int)AnchorGroup.CarbonSteel)
                        {
                            if (SelectedAnchorSize != null && SelectedAnchorMaterial != null)
                            {
                                if (SelectedInsertSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)
                                {
                                    var insertMaterial = SelectedInsertMaterialType.ProductMaterial;
                                    // If the insert has no nominal diameter, the anchor display
                                    // size is used instead. If both are null, neither branch runs
                                    // and the field keeps its earlier text.
                                    if (SelectedInsertSize.DisplayNominalDiameter != null)
                                    {
                                        // For example, diameter "1/2", insert family "X" and
                                        // material "M" give "1/2 Ø X M".
                                        _anchorMaterialforReport = SelectedInsertSize.DisplayNominalDiameter + " Ø " + SelectedInsertFamilyType.InsertFamilyName + " " + insertMaterial;
                                    }
                                    else if (SelectedAnchorSize.AnchorDisplaySize != null)
                                    {
                                        _anchorMaterialforReport = SelectedAnchorSize.AnchorDisplaySize + " Ø " + SelectedAnchorMaterial.MaterialType + " " + SelectedAnchorMaterial.MaterialGrade + " " + SelectedAnchorMaterial.MaterialClassName;
                                    }
                                }
                                else
                                {
                                    // The anchor form joins display size, material type, grade and
                                    // class name, each separated by a space.
                                    _anchorMaterialforReport = SelectedAnchorSize.AnchorDisplaySize + " Ø " + SelectedAnchorMaterial.MaterialType + " " + SelectedAnchorMaterial.MaterialGrade + " " + SelectedAnchorMaterial.MaterialClassName;
                                }
                            }
                            else
                            {
                                // Carbon steel without an anchor size or material can still be
                                // described from a complete insert selection; otherwise the text
                                // is cleared.
                                if (SelectedInsertSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)
                                {
                                    var insertMaterial = SelectedInsertMaterialType.ProductMaterial;
                                    _anchorMaterialforReport = SelectedInsertSize.DisplayNominalDiameter + " Ø " + SelectedInsertFamilyType.InsertFamilyName + " " + insertMaterial;
                                }
                                else
                                {
                                    _anchorMaterialforReport = string.Empty;
                                }
                            }
                        }
                        else if (SelectedAnchor.AnchorGroupId == (int)AnchorGroup.StainlessSteel)
                        {
                            // Stainless steel anchors are described only through a complete insert
                            // selection. Anchor size and material alone produce an empty text.
                            if (SelectedInsertSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)
                            {
                                var insertMaterial = SelectedInsertMaterialType.ProductMaterial;
                                _anchorMaterialforReport = SelectedInsertSize.DisplayNominalDiameter + " Ø " + SelectedInsertFamilyType.InsertFamilyName + " " + insertMaterial;
                            }
                            else
                            {
                                _anchorMaterialforReport = string.Empty;
                            }
                        }
                        else
                        {
                            // For other groups the fallbacks are tried in order: anchor size with
                            // insert family and material, then insert size with insert family and
                            // material, then anchor size with anchor material, and finally empty.
                            if (SelectedAnchorSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)
                            {
                                var insertMaterial = SelectedInsertMaterialType.ProductMaterial;
                                _anchorMaterialforReport = SelectedAnchorSize.AnchorDisplaySize + " Ø " + SelectedInsertFamilyType.InsertFamilyName + " " + insertMaterial;
                            }
                            else if (SelectedInsertSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)
                            {
                                var insertMaterial = SelectedInsertMaterialType.ProductMaterial;
                                _anchorMaterialforReport = SelectedInsertSize.DisplayNominalDiameter + " Ø " + SelectedInsertFamilyType.InsertFamilyName + " " + insertMaterial;
                            }
                            else if (SelectedAnchorSize != null && SelectedAnchorMaterial != null)
                            {
                                _anchorMaterialforReport = SelectedAnchorSize.AnchorDisplaySize + " Ø " + SelectedAnchorMaterial.MaterialType + " " + SelectedAnchorMaterial.MaterialGrade + " " + SelectedAnchorMaterial.MaterialClassName;
                            }
                            else
                            {
                                _anchorMaterialforReport = string.Empty;
                            }
                        }
                    }
                    else if (SelectedAnchor.AnchorGroupId == (int)AnchorGroup.CarbonSteel)
                    {
                        // Reached only for carbon steel anchors that are not classified active (or
                        // have no design). It builds exactly the same text as the carbon steel
                        // branch inside the first block.
                        if (SelectedAnchorSize != null && SelectedAnchorMaterial != null)
                        {
                            if (SelectedInsertSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)
                            {
                                var insertMaterial = SelectedInsertMaterialType.ProductMaterial;
                                if (SelectedInsertSize.DisplayNominalDiameter != null)
                                {
                                    _anchorMaterialforReport = SelectedInsertSize.DisplayNominalDiameter + " Ø " + SelectedInsertFamilyType.InsertFamilyName + " " + insertMaterial;
                                }
                                else if (SelectedAnchorSize.AnchorDisplaySize != null)
                                {
                                    _anchorMaterialforReport = SelectedAnchorSize.AnchorDisplaySize + " Ø " + SelectedAnchorMaterial.MaterialType + " " + SelectedAnchorMaterial.MaterialGrade + " " + SelectedAnchorMaterial.MaterialClassName;
                                }
                            }
                            else
                            {
                                _anchorMaterialforReport = SelectedAnchorSize.AnchorDisplaySize + " Ø " + SelectedAnchorMaterial.MaterialType + " " + SelectedAnchorMaterial.MaterialGrade + " " + SelectedAnchorMaterial.MaterialClassName;
                            }
                        }
                        else
                        {
                            if (SelectedInsertSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)
                            {
                                var insertMaterial = SelectedInsertMaterialType.ProductMaterial;
                                _anchorMaterialforReport = SelectedInsertSize.DisplayNominalDiameter + " Ø " + SelectedInsertFamilyType.InsertFamilyName + " " + insertMaterial;
                            }
                            else
                            {
                                _anchorMaterialforReport = string.Empty;
                            }
                        }
                    }


                }
                // Returns the stored field, so the value persists between reads and can be
                // replaced through the setter until the next computation.
                return _anchorMaterialforReport;
            }
            set
            {
                if (value != _anchorMaterialforReport)
                {
                    _anchorMaterialforReport = value;
                }
            }
        }
        /// <summary>
        /// Plain text field with no derivation, unlike AnchorMaterialforReport.
        /// </summary>
        public string AnchorMaterialforReport1
        {
            get
            {
                return _anchorMaterialforReport1;
            }
            set
            {
                if (value != _anchorMaterialforReport1)
                {
                    _anchorMaterialforReport1 = value;
                }
            }
        }
        /// <summary>
        /// Size text for the report. The insert's nominal diameter wins over the anchor size. The
        /// anchor display size has its double-quote marks removed, so 1/2 followed by an inch mark
        /// becomes "1/2". The getter does not read _anchorDisplaysizeforReport.
        /// </summary>
        public string AnchorDisplaysizeforReport
        {
            get
            {
                if (SelectedInsertSize != null)
                {
                    return SelectedInsertSize.NominalDiameter.ToString();
                }
                else if (SelectedAnchorSize != null)
                {
                    return SelectedAnchorSize.AnchorDisplaySize.Replace("\"", string.Empty);
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (value != _anchorDisplaysizeforReport)
                {
                    _anchorDisplaysizeforReport = value;
                }
            }
        }
        public List<WarningsforReport> WarningsandRemarksforReport { get; set; }
        public List<LoadWizardDataCollection> ListLoadwizardDataCollectionfromBO { get; set; }

        public bool IsCustomAnchor { get; set; }
        public string CustomAnchorFileName
        {
            get
            {
                return _customAnchorFileName;
            }
            set
            {
                if (value != _customAnchorFileName)
                {
                    _customAnchorFileName = value;
                }
            }
        }
        /// <summary>
        /// Like GroutStrength, every assignment triggers a calculation, even when the flag does not
        /// change.
        /// </summary>
        public bool IsTrilinearInteraction
        {
            get
            {
                return _isTrilinearInteraction;
            }
            set
            {
                if (value != _isTrilinearInteraction)
                {
                    _isTrilinearInteraction = value;
                }

                TriggerCalculation(nameof(IsTrilinearInteraction), _isTrilinearInteraction);
            }
        }
        /// <summary>
        /// Unit labels used by report layouts. Each one is read from the localised texts on every
        /// access, and the InBrace variants return the bracketed form of the same unit.
        /// </summary>
        public string InchMetric
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.ShortInchMeasurement; }
        }
        public string InchMetricInBrace
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.ShortInchMeasurementinBrace; }
        }
        public string InchSquareMetric
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.InchSquareMesurement; }
        }
        public string InchSquareMetricInBrace
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.InchSquareMesurementInBrace; }
        }
        public string InchCubeMeasurementInBrace
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.InchCubeMesurementInBrace; }
        }
        public string PsiMetric
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.PSI; }
        }
        public string PsiMetricInBrace
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.PSIInBrace; }
        }
        public string PsiNMetric
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.UnitPSI; }
        }
        public string PsiNMetricInBrace
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.UnitPSIInBrace; }
        }
        public string LbMetric
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.Unitlb; }
        }
        public string LbMetricInBrace
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.UnitlbInBrace; }
        }
        public string InlbMetric
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.Unitftlb; }
        }
        public string InlbMetricInBrace
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.UnitftlbInBrace; }
        }
        public string Farenheit
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.Farenheit; }
        }
        /// <summary>
        /// The only unit label here that is a fixed literal rather than localised text.
        /// </summary>
        public string mm3Label
        {
            get { return "(mm^{3})"; }
        }
        /// <summary>
        /// True for either of the two CSA design method values in Globals.Default and false for
        /// every other value.
        /// </summary>
        public bool IsCSADesignMethod
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA
                    || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA_2019)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// The label choices below split report text by design method: the two CSA values get the
        /// CSA symbols, and every other method gets the alternative label.
        /// </summary>
        public string Nsar_Report_Tension_SteelStrength
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA
                    || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA_2019)
                {
                    return NsarLabel;
                }
                else
                {
                    return φNsaLabel;
                }
            }
        }
        public string Nfa_Report_Tension_SteelStrength
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA
                    || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA_2019)
                {
                    return NfaLabel;
                }
                else
                {
                    return NuaLabel;
                }
            }
        }
        public string Phis_Report_Tension_SteelStrength
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA
                    || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA_2019)
                {
                    return ΦsLabel;
                }
                else
                {
                    return "φ";
                }
            }
        }
        /// <summary>
        /// Equation reference text: both CSA values share one text, ACI_2011 and ACI_2019 each have
        /// their own, and every other method value falls through to the final default.
        /// </summary>
        public string D1_Report_Tension_SteelStrength_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA
                    || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA_2019)
                {
                    return "Table D.1";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.ACI_2011)
                {
                    return "Table D.4.1.1";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.ACI_2019)
                {
                    return "Table 17.5.2";
                }
                return "Table 17.3.1.1";
            }
        }
        /// <summary>
        /// Unlike the table reference above, this text tells the two CSA methods apart. Any method
        /// value not listed gets the last text.
        /// </summary>
        public string Report_Tension_SteelStrength_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA)
                {
                    return "CSA A23.3-14 D.6.1";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA_2019)
                {
                    return "CSA A23.3-19 D.6.1";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.ACI_2011)
                {
                    return "ACI 318-11 D.5.1";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.ACI_2019)
                {
                    return "ACI 318-19 17.6.1";
                }
                return "ACI 318-14 17.4.1";
            }
        }
        /// <summary>
        /// Steel strength factor for the report. CSA methods use the fixed 0.85. Other methods read
        /// PhiSteel from the calculation result, and return 0 when no result has been computed yet.
        /// </summary>
        public double PhiS_Tension_SteelStrength_Value
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA
                    || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA_2019)
                {
                    return 0.85;
                }
                else
                {
                    if (result != null)
                    {
                        return result.Tension.Steel.PhiSteel;
                    }
                    return 0;
                }

            }
        }
        /// <summary>
        /// Concrete breakout clause text, chosen with the same five-way split as the steel strength
        /// clause text.
        /// </summary>
        public string Report_Tension_ConcreteBreakout_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA)
                {
                    return "CSA A23.3-14 D.6.2";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA_2019)
                {
                    return "CSA A23.3-19 D.6.2";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.ACI_2011)
                {
                    return "ACI 318-11 D.5.2";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.ACI_2019)
                {
                    return "ACI 318-19 17.6.2";
                }
                return "ACI 318-14 17.4.2";
            }
        }
        /// <summary>
        /// Equation labels for concrete breakout. CSA uses dotted numbering, ACI_2011 uses
        /// hyphenated numbering, ACI_2019 has its own numbering, and any other value gets the
        /// default text.
        /// </summary>
        public string D3_Report_Tension_ConcreteBreakout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA
                    || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA_2019)
                {
                    return "Eqn. D.3";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.ACI_2011)
                {
                    return "Eqn. D-3";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.ACI_2019)
                {
                    return "Eqn. 17.6.2.1a";
                }
                return "Eqn. 17.4.2.1a";
            }
        }
        public string D4_Report_Tension_ConcreteBreakout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA
                    || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA_2019)
                {
                    return "Eqn. D.4";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.ACI_2011)
                {
                    return "Eqn. D-4";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.ACI_2019)
                {
                    return "Eqn. 17.6.2.1b";
                }
                return "Eqn. 17.4.2.1b";
            }
        }
        public string D6_Report_Tension_ConcreteBreakout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA
                    || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA_2019)
                {
                    return "Eqn. D.6";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.ACI_2011)
                {
                    return "Eqn. D-6";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.ACI_2019)
                {
                    return "Eqn. 17.6.2.2.1";
                }
                return "Eqn. 17.4.2.2a";
            }
        }
        public string D7_Report_Tension_ConcreteBreakout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA
                    || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA_2019)
                {
                    return "Eqn. D.7";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.ACI_2011)
                {
                    return "Eqn. D-7";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.ACI_2019)
                {
                    return "Eqn. 17.6.2.2.3";
                }
                return "Eqn. 17.4.2.2b";
            }
        }
        /// <summary>
        /// Excluded from XML serialisation because it returns a bitmap. Each read loads a new Image
        /// from disk that the caller owns and should dispose, because GDI+ keeps the file open
        /// while the image is alive. A missing file makes Image.FromFile throw.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_ConcreteBreakout_Equation1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA
                    || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.CSA_2019)
                {
                    // The file path is built from the path field plus a relative location; CSA
                    // methods load the CSA equation image.
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_ConcreteBreakout_Eq1.png");
                }
                return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportTensionCalcEquation3.png");
            }
        }
    }
}
