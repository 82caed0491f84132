/*
 * Collects the loads, base condition, anchor choice, design settings and project details of a CMU
 * wall design, and builds the text a report shows from them. Most setters store a new value only
 * when it differs from the backing field. The load setters, SelectedBaseCondition, GroutStrength
 * and IsTrilinearInteraction also pass the property name and value to TriggerCalculation on every
 * assignment. Read-only report properties are computed on each read from the selected anchor,
 * insert and material DTOs, from Globals.Default and from the MasonryCMUWall singleton. The label
 * properties at the end read LocalizedText each time they are read.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP.LoadWizard;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.MasonryLogic;
using DALRONO.TORMEREX.Shared;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;
using UnitsNet.Units;
using DesignMethod = DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    public partial class CMUWallBusinessObjectDTO
    {
        /// <summary>
        /// These group ids are compared with SelectedAnchor.AnchorGroupId in
        /// AnchorMaterialforReport to choose how the material string is built: 1 picks the
        /// cast-in-place branch and 2 the epoxy adhesive branch.
        /// </summary>
        private const int CastInPlaceAnchorGroupId = 1;
        private const int EpoxyAdhesiveAnchorGroupId = 2;

        #region Load Input fields

        /// <summary>
        /// Load - Compression Force
        /// </summary>
        public double LoadFy
        {
            get { return _loadFy; }
            // The field is written only when the value differs. TriggerCalculation sits outside
            // that check, so it runs on every assignment, even when the same number is set again.
            // It gets the property name as text and the value read back through the getter.
            set
            {
                if (value != _loadFy)
                {
                    _loadFy = value;
                }

                TriggerCalculation("LoadFy", LoadFy);
            }
        }

        /// <summary>
        /// Load - Torsional Moment
        /// </summary>
        public double LoadMz
        {
            get { return _loadMz; }
            // Follows the LoadFy pattern: the value is stored only if it changed, and a
            // calculation is triggered on every assignment.
            set
            {
                if (value != _loadMz)
                {
                    _loadMz = value;
                }

                TriggerCalculation("LoadMz", LoadMz);
            }
        }

        /// <summary>
        /// Load - Bending Moment About X-Axis
        /// </summary>
        public double LoadMx
        {
            get { return _loadMx; }
            // Same store-then-trigger pattern. Assigning the current value again still calls
            // TriggerCalculation with "LoadMx".
            set
            {
                if (value != _loadMx)
                {
                    _loadMx = value;
                }

                TriggerCalculation("LoadMx", LoadMx);
            }
        }

        /// <summary>
        /// Load - Bending Moment About Y-Axis
        /// </summary>
        public double LoadMy
        {
            get { return _loadMy; }
            // Same store-then-trigger pattern, keyed by the text "LoadMy".
            set
            {
                if (value != _loadMy)
                {
                    _loadMy = value;
                }

                TriggerCalculation("LoadMy", LoadMy);
            }
        }

        /// <summary>
        /// Load - Linear Shear Force
        /// </summary>
        public double LoadFyLinear
        {
            get { return _loadFyLinear; }
            // The linear shear force uses the same store-then-trigger pattern as the point loads
            // above.
            set
            {
                if (value != _loadFyLinear)
                {
                    _loadFyLinear = value;
                }

                TriggerCalculation("LoadFyLinear", LoadFyLinear);
            }
        }

        /// <summary>
        /// Load - Reversal Y (N)
        /// </summary>
        public double LoadReversalY
        {
            get { return _loadReversalY; }
            // Unlike the other load setters, this one only stores the value and calls
            // TriggerCalculation nowhere, so setting it alone starts no calculation.
            set
            {
                if (value != _loadReversalY)
                {
                    _loadReversalY = value;
                }
            }
        }

        /// <summary>
        /// Load - Sustained Load
        /// </summary>
        public double SustainedLoadN
        {
            get { return _sustainedLoadN; }
            // The sustained load uses the trigger pattern, so a recalculation follows every
            // assignment, including one with an unchanged value.
            set
            {
                if (value != _sustainedLoadN)
                {
                    _sustainedLoadN = value;
                }

                TriggerCalculation("SustainedLoadN", SustainedLoadN);
            }
        }

        /// <summary>
        /// Load - Short Term Loading
        /// </summary>
        public bool IsShorttermLoading
        {
            get { return _isShorttermLoading; }
            // The flag is stored only if it changed, and TriggerCalculation runs on every
            // assignment with the bool value.
            set
            {
                if (value != _isShorttermLoading)
                {
                    _isShorttermLoading = value;
                }

                TriggerCalculation("IsShorttermLoading", IsShorttermLoading);
            }
        }

        /// <summary>
        /// Load - Torqued Anchor
        /// </summary>
        public bool IsTorquedAnchor
        {
            get { return _isTorquedAnchor; }
            // Same pattern as IsShorttermLoading, keyed by "IsTorquedAnchor".
            set
            {
                if (value != _isTorquedAnchor)
                {
                    _isTorquedAnchor = value;
                }

                TriggerCalculation("IsTorquedAnchor", IsTorquedAnchor);
            }
        }

        #endregion Load Input fields

        #region Base Condition Input Fields

        /// <summary>
        /// Base Condition - Base Condition
        /// </summary>
        public BaseConditionDTO SelectedBaseCondition
        {
            get { return _selectedBaseCondition; }
            // The != check compares the DTO by whatever equality BaseConditionDTO defines. The
            // calculation trigger runs after every assignment, including null.
            set
            {
                if (value != _selectedBaseCondition)
                {
                    _selectedBaseCondition = value;
                }

                TriggerCalculation("SelectedBaseCondition", SelectedBaseCondition);
            }
        }

        /// <summary>
        /// Base Condition - Cover Base
        /// </summary>
        public double CoverBase
        {
            get { return _coverBase; }
            // From here to IsFilledHoles the setters only store the value and trigger no
            // calculation.
            set
            {
                if (value != _coverBase)
                {
                    _coverBase = value;
                }
            }
        }

        /// <summary>
        /// Base Condition - Cover Edge
        /// </summary>
        public double CoverEdge
        {
            get { return _coverEdge; }
            set
            {
                if (value != _coverEdge)
                {
                    _coverEdge = value;
                }
            }
        }

        /// <summary>
        /// Base Condition - C/L Omega
        /// </summary>
        public string CLOmega
        {
            get { return _cLOmega; }
            // C/L Omega is held as a string, not a number, and is stored as given with no parsing.
            set
            {
                if (value != _cLOmega)
                {
                    _cLOmega = value;
                }
            }
        }

        /// <summary>
        /// Base Condition - DisplacementN
        /// </summary>
        public double DisplacementN
        {
            get { return _displacementN; }
            set
            {
                if (value != _displacementN)
                {
                    _displacementN = value;
                }
            }
        }

        /// <summary>
        /// Base Condition - DisplacementV
        /// </summary>
        public double DisplacementV
        {
            get { return _displacementV; }
            set
            {
                if (value != _displacementV)
                {
                    _displacementV = value;
                }
            }
        }

        /// <summary>
        /// Base Condition - Is Filled Holes
        /// </summary>
        public bool IsFilledHoles
        {
            get { return _isFilledHoles; }
            set
            {
                if (value != _isFilledHoles)
                {
                    _isFilledHoles = value;
                }
            }
        }

        /// <summary>
        /// Base Condition - Yes Label
        /// </summary>
        public string YesLabel
        {
            // Returns a fixed literal rather than going through LocalizedText like the labels
            // further down, so it does not follow the design language.
            get { return "Yes"; }
        }

        /// <summary>
        /// Base Condition - No Label
        /// </summary>
        public string NoLabel
        {
            // Fixed literal counterpart of YesLabel, likewise not localized.
            get { return "No"; }
        }

        #endregion Base Condition Input Fields

        #region Anchor Input Fields

        /// <summary>
        /// Anchor - Selected Anchor
        /// </summary>
        public AnchorFamilyDTO SelectedAnchor
        {
            get { return _selectedAnchor; }
            // Assigned with no equality check and no calculation trigger. Approval, the Valid*Date
            // properties, CIPBoltSelectedAnchor and AnchorMaterialforReport all read this field,
            // so their output changes as soon as it is set.
            set
            {
                _selectedAnchor = value;
            }
        }

        /// <summary>
        /// Anchor - Insert Size
        /// </summary>
        public InsertSizeDTO SelectedInsertSize
        {
            get { return _selectedInsertSize; }
            set
            {
                // Only the value is stored. Both AnchorMaterialforReport and
                // AnchorDisplaysizeforReport give the insert size priority over the anchor size
                // when it is non-null.
                if (_selectedInsertSize != value)
                {
                    _selectedInsertSize = value;
                }
            }
        }

        /// <summary>
        /// Anchor - SelectedAnchorMaterial
        /// </summary>
        public AnchorMaterialDTO SelectedAnchorMaterial
        {
            get
            {
                return _selectedAnchorMaterial;
            }
            set
            {
                // The anchor material is read by AnchorMaterialforReport only together with a
                // non-null anchor size, for its type, grade and class name.
                if (value != _selectedAnchorMaterial)
                {
                    _selectedAnchorMaterial = value;
                }
            }
        }


        /// <summary>
        /// Anchor - Anchor Size
        /// </summary>
        public AnchorSizeDTO SelectedAnchorSize
        {
            get { return _selectedAnchorSize; }
            set
            {
                if (value != _selectedAnchorSize)
                {
                    _selectedAnchorSize = value;
                }
            }
        }

        /// <summary>
        /// The insert family type supplies the family name in CIPBoltSelectedAnchor and
        /// AnchorMaterialforReport, and is only stored here.
        /// </summary>
        public InsertFamilyTypeDTO SelectedInsertFamilyType
        {
            get { return _selectedInsertFamilyType; }
            set
            {
                if (value != _selectedInsertFamilyType)
                {
                    _selectedInsertFamilyType = value;
                }
            }
        }


        /// <summary>
        /// Anchor - InsertMaterial
        /// </summary>
        public InsertMaterialTypeDTO SelectedInsertMaterialType
        {
            get
            {
                return _selectedInsertMaterialType;
            }
            set
            {
                // The insert material type supplies ProductMaterial, the last word of the
                // insert-based material strings in AnchorMaterialforReport.
                if (value != _selectedInsertMaterialType)
                {
                    _selectedInsertMaterialType = value;
                }
            }
        }

        /// <summary>
        /// The value is left out of XML serialization and recomputed from the calculation result
        /// each time it is read.
        /// </summary>
        [XmlIgnore]
        public double CNaReportValue
        {
            get
            {
                // The null-conditional chain yields null if result or any nested step is missing,
                // so reading this before a calculation has produced a bond result returns 0.0
                // instead of throwing.
                var CNa = result?.crResult?.Tension?.Bond?.Result?.CNa;
                if (CNa != null)
                {
                    // The length is given in inches when the global design unit is Imperial, and
                    // in millimeters for any other unit.
                    if (Shared.Globals.Default.CurrentDesignUnit == Codes.DesignUnit.Imperial)
                        return CNa.Value.Inches;
                    else
                        return CNa.Value.Millimeters;
                }
                // A missing CNa is reported as 0.0, which the caller cannot tell apart from a real
                // zero.
                return 0.0;
            }
        }
        public double? A_Cmin
        {
            get
            {
                return a_Cmin;
            }
            set
            {
                // Copies the new and old nullable values so they can be compared by value and
                // presence together.
                var x = value;
                var y = a_Cmin;
                // Both conditions must match for the values to count as equal. Null against null
                // is equal, while 0.0 against null is not, because GetValueOrDefault gives 0.0 for
                // both but HasValue differs. In that case the field is updated.
                if (!(x.GetValueOrDefault() == y.GetValueOrDefault() & x.HasValue == y.HasValue))
                {
                    a_Cmin = value;
                }
            }
        }

        public double? A_Smin
        {
            get
            {
                return a_Smin;
            }
            set
            {
                var x = value;
                var y = a_Smin;
                // Uses the same nullable comparison as A_Cmin: the field changes unless both
                // values are null, or both have the same number.
                if (!(x.GetValueOrDefault() == y.GetValueOrDefault() & x.HasValue == y.HasValue))
                {
                    a_Smin = value;
                }
            }
        }

        #endregion Anchor Input Fields

        #region Design Fields

        /// <summary>
        /// Stored only. This file does not read it for the Embedment text, which uses Hef.
        /// </summary>
        public double InitialEmbedment
        {
            get { return _initialEmbedment; }
            set
            {
                if (value != _initialEmbedment)
                {
                    _initialEmbedment = value;
                }
            }
        }
        /// <summary>
        /// Anchor - SelectedDesignType
        /// </summary>
        public DesignPresets SelectedDesignPreset
        {
            get
            {
                return _selectedDesignPreset;
            }
            set
            {
                // DesignPresets is an enum, so this is a plain value comparison.
                // SelectedDesignPresets below exposes the same value as its enum name.
                if (value != _selectedDesignPreset)
                {
                    _selectedDesignPreset = value;
                }
            }
        }

        /// <summary>
        /// Analysis - Max Yield Stress
        /// </summary>
        public double MaxYieldStress
        {
            get { return _maxYieldStress; }
            set
            {
                // Stored only, with no calculation trigger.
                if (value != _maxYieldStress)
                {
                    _maxYieldStress = value;
                }
            }
        }

        /// <summary>
        /// Analysis - BasePlateUtilizationValue
        /// </summary>
        public double BasePlateUtilizationValue
        {
            get { return _basePlateUtilizationValue; }
            set
            {
                // Stored only, with no calculation trigger.
                if (value != _basePlateUtilizationValue)
                {
                    _basePlateUtilizationValue = value;
                }
            }
        }

        /// <summary>
        /// Anchor - FEASelectionCount
        /// </summary>
        public FEAAnalyticsDTO FEASelectionCount
        {
            get { return _fEASelectionCount; }
            set
            {
                // Stored only. The != check on the DTO compares by whatever equality
                // FEAAnalyticsDTO defines.
                if (value != _fEASelectionCount)
                {
                    _fEASelectionCount = value;
                }
            }
        }

        /// <summary>
        /// Gives the enum member name as text, for example "CMUWall" when the preset is that
        /// member.
        /// </summary>
        public string SelectedDesignPresets => SelectedDesignPreset.ToString();

        /// <summary>
        /// DesignNotes - DesignNotes
        /// </summary>
        public string DesignNotes
        {
            get { return _designNotes; }
            set
            {
                // AdditionalComments falls back to the DesignNotes of the shared CMU wall business
                // object, not to this instance's value.
                if (value != _designNotes)
                {
                    _designNotes = value;
                }
            }
        }

        /// <summary>
        /// Design Methods 
        /// </summary>
        public DesignMethodDTO SelectedDesignMethod
        {
            get { return _selectedDesignMethod; }
            set
            {
                // Stored only. Approval reads the design method from Globals.Default instead of
                // this property.
                if (value != _selectedDesignMethod)
                {
                    _selectedDesignMethod = value;
                }
            }
        }

        /// <summary>
        /// Design Project Details - Design Name
        /// </summary>
        public string DesignName { get; set; }

        /// <summary>
        /// Design Project Details - Design Date
        /// </summary>
        public string DesignDate
        {
            // Holds the last date that parsed, already written in the current culture's short date
            // form.
            get { return _designDate; }
            set
            {
                // Parsing tries the current culture and then every known culture in turn, so an
                // ambiguous input like "03/04/2021" is read as the current culture writes it.
                foreach (CultureInfo info in CultureInfo.GetCultures(CultureTypes.AllCultures).Prepend(CultureInfo.CurrentCulture))
                {
                    // If no culture can parse the value, including a null or empty string, the
                    // loop ends without a write and the earlier date stays.
                    DateTime convertedDate;
                    if (!DateTime.TryParse(value,
                        info, DateTimeStyles.None,
                        out convertedDate)) continue;
                    // The date is written back with the "d" short date pattern of the current
                    // culture. A date read in another culture's order is therefore shown in local
                    // order from then on.
                    _designDate = convertedDate.ToString("d", CultureInfo.CurrentCulture);
                    break;
                }
            }
        }


        /// <summary>
        /// Design Project Details - Design Type
        /// </summary>
        public string DesignType { get; set; }

        /// <summary>
        /// Design Project Details - Application Version
        /// </summary>
        public string ApplicationVersion { get; set; }

        /// <summary>
        /// Written out with ToString in the current culture as the hef part of the Embedment text.
        /// </summary>
        public double Hef { get; set; }

        /// <summary>
        /// Anchor - SelectedHnom
        /// </summary>
        public HnomDTO SelectedHnom
        {
            get
            {
                return _selectedHNOM;
            }
            set
            {
                // Assigned with no equality check. Embedment reads its Name.
                _selectedHNOM = value;
            }
        }

        /// <summary>
        /// Stored only, with no equality check or trigger.
        /// </summary>
        public double Hmin { get; set; }



        public string ProductVersion
        {
            get
            {
                // This default is returned when the global application version is null, empty or
                // whitespace.
                var baseAppVersion = "1.0.0.0";
                if (!string.IsNullOrWhiteSpace(Globals.Default.ApplicationVersion))
                {
                    // The version must have at least four dot-separated parts, because elements 0
                    // to 3 are indexed directly.
                    var arrVersion = Globals.Default.ApplicationVersion.Split('.');
                    baseAppVersion = arrVersion[0] + "." + arrVersion[1] + "." + arrVersion[2] + "." + arrVersion[3];
                }

                return baseAppVersion;
            }
        }

        #endregion Design Fields

        #region Project Details Fields

        /// <summary>
        /// Project - Project Name
        /// </summary>
        public string ProjectName
        {
            get { return _projectName; }
            set
            {
                // From here to ProjectAddress the project detail setters only store the value when
                // it differs, and trigger no calculation.
                if (value != _projectName)
                {
                    _projectName = value;
                }
            }
        }

        /// <summary>
        /// Project - Company
        /// </summary>
        public string Company
        {
            get { return _company; }
            set
            {
                if (value != _company)
                {
                    _company = value;
                }
            }
        }


        /// <summary>
        /// Project - Project Engineer
        /// </summary>
        public string ProjectEngineer
        {
            get { return _projectEngineer; }
            set
            {
                if (value != _projectEngineer)
                {
                    _projectEngineer = value;
                }
            }
        }

        /// <summary>
        /// Project - Address
        /// </summary>
        public string Address
        {
            get { return _address; }
            set
            {
                if (value != _address)
                {
                    _address = value;
                }
            }
        }

        /// <summary>
        /// Project - Phone
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set
            {
                if (value != _phone)
                {
                    _phone = value;
                }
            }
        }

        /// <summary>
        /// Project - Email
        /// </summary>
        public string Email
        {
            get { return _email; }
            set
            {
                if (value != _email)
                {
                    _email = value;
                }
            }
        }

        /// <summary>
        /// Project - ProjectAddress
        /// </summary>
        public string ProjectAddress
        {
            get { return _projectAddress; }
            set
            {
                if (value != _projectAddress)
                {
                    _projectAddress = value;
                }
            }
        }

        /// <summary>
        /// Project - AdditionalComments
        /// </summary>
        public string AdditionalComments
        {
            get
            {
                // The fallback applies only when the stored comments are null, empty or
                // whitespace. Any other text is returned as stored.
                if (string.IsNullOrWhiteSpace(_additionalComments))
                {
                    // With the CMU wall preset active globally, empty comments are replaced by the
                    // DesignNotes of the MasonryCMUWall singleton's business object. That value is
                    // null if the object does not exist. Under any other preset the stored empty
                    // or null value is returned.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall)
                        return MasonryCMUWall.Instance._CMUWallBusinessObject?.DesignNotes;
                    else return _additionalComments;
                }

                return _additionalComments;
            }
            set
            {
                if (value != _additionalComments)
                {
                    _additionalComments = value;
                }
            }
        }

        public string Embedment
        {
            get
            {
                // Hef uses the current culture, so the decimal separator follows the user's
                // settings.
                var hefString = Hef.ToString();
                // Without a selected hnom, that part of the text is empty instead of throwing.
                var hnomString = SelectedHnom == null ? string.Empty : SelectedHnom.Name.ToString();
                // The unit word is always "inch", whatever the design unit. For example Hef 3.25
                // with an hnom named "4" gives "hef= 3.25 inch / hnom= 4 inch".
                return "hef= " + hefString + " inch / hnom= " + hnomString + " inch";
            }
        }

        public string Approval
        {
            get
            {
                // Without a selected anchor the approval text is empty.
                if (SelectedAnchor != null)
                {
                    // Both comparisons are false when Globals.Default has no design method
                    // selected, so that case takes the else branch with the organization prefix.
                    if ((Globals.Default.SelectedDesignMethod?.Value == (int)DesignMethod.ACI || Globals.Default.SelectedDesignMethod?.Value == (int)DesignMethod.Building) == true)
                    {
                        // Under the ACI or Building method only the report number is shown, with
                        // no organization prefix.
                        return SelectedAnchor.ApprovalReportNumber;
                    }
                    else
                    {
                        if (SelectedAnchor.OrganizationAbbreviation != null)
                        {
                            // Tab characters are removed from the abbreviation before it is joined
                            // to the report number with a single space. For example "ORG\t" and
                            // "1234" give "ORG 1234".
                            var approval = SelectedAnchor.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + SelectedAnchor.ApprovalReportNumber;
                            return approval;
                        }
                        else
                        {
                            // Here the abbreviation is null and concatenation treats it as empty,
                            // so the result is a leading space followed by the report number.
                            return SelectedAnchor.OrganizationAbbreviation + " " + SelectedAnchor.ApprovalReportNumber;
                        }
                    }
                }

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

        #region  Date Change

        public DateTime ValidFromDate
        {
            get
            {
                // Read from the selected anchor on every access. DateTime.MinValue marks "no
                // anchor", which the string property below turns into "-".
                return SelectedAnchor != null ? SelectedAnchor.ApprovalStartDate : DateTime.MinValue;
            }

            set
            {
                if (value != _validFromDate)
                {
                    _validFromDate = value;
                }
            }
        }

        public string ValidFromDateString
        {
            get
            {
                // DateTime.MinValue, set when no anchor is selected or carried by the anchor
                // itself, is shown as "-". Any other date appears as the abbreviated month name, a
                // comma and the four-digit year, in the current culture.
                if (ValidFromDate == DateTime.MinValue)
                    return "-";
                else
                    return ValidFromDate.ToString("MMM,yyyy");
            }

            set
            {
                if (value != _validFromDateString)
                {
                    _validFromDateString = value;
                }
            }
        }

        public DateTime ValidToDate
        {
            get
            {
                // Taken from the selected anchor's approval end date, with DateTime.MinValue
                // standing for no anchor.
                return SelectedAnchor != null ? SelectedAnchor.ApprovalEndDate : DateTime.MinValue;
            }
            set
            {
                if (value != _validToDate)
                {
                    _validToDate = value;
                }
            }
        }

        public string ValidToDateString
        {
            get
            {
                // Uses the same "-" rule and "MMM,yyyy" format as ValidFromDateString, applied to
                // the end date.
                if (ValidToDate == DateTime.MinValue)
                    return "-";
                else
                    return ValidToDate.ToString("MMM,yyyy");
            }
            set
            {
                if (value != _validFromDateString)
                {
                    _validFromDateString = value;
                }
            }
        }

        public DateTime ValidRevisionDate
        {
            get
            {
                // Taken from the selected anchor's approval revision date, with DateTime.MinValue
                // standing for no anchor.
                return SelectedAnchor != null ? SelectedAnchor.ApprovalDateRevision : DateTime.MinValue;
            }

            set
            {
                if (value != _validRevisionDate)
                {
                    _validRevisionDate = value;
                }
            }
        }

        public string ValidRevisionDateString
        {
            get
            {
                // Uses the same "-" rule and month-comma-year format, applied to the revision
                // date.
                if (ValidRevisionDate == DateTime.MinValue)
                    return "-";
                else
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
        #endregion Date Change


        /// <summary>
        /// Unit labels are looked up from LocalizedText on every read rather than cached.
        /// </summary>
        public string LabelPSI => LocalizedText.PSI;
        public string LabelInch => LocalizedText.InchMeasurement;
        public string PostInstalledConnectionType => MasonryCMUWall.Instance._CMUWallBusinessObject?.SelectedDesignPreset.ToString() == DesignPresets.CMUWall.ToString() ? "CMU Wall" : "CMU Wall";

        /// <summary>
        /// VisualImage - VisualImage
        /// </summary>
        public byte[] VisualImage { get; set; }

        /// <summary>
        /// Anchor - SelectedAnchorImage
        /// </summary>
        public byte[] SelectedAnchorImage { get; set; }

        /// <summary>
        /// DesignLanguage
        /// </summary>
        public string DesignLanguage { get; set; }

        /// <summary>
        /// Report - Watermark
        /// </summary>
        public string Watermark
        {
            get
            {
                // Which watermark text is shown depends only on whether the profile's license key
                // is non-empty.
                if (!string.IsNullOrEmpty(DALRONO.TORMEREX.Shared.Globals.Default.ProfileInformation.LicenseKey))
                {
                    return "BRATERIO Design Assist";
                }

                // This text is returned when the license key is null or empty.
                return "Trail Version";
            }
        }


        /// <summary>
        /// SpecText - SpecText
        /// </summary>
        public string SpecText { get; set; }

        public double GroutStrength
        {
            get { return _groutStrength; }
            set
            {
                // The grout strength setter uses the store-then-trigger pattern of the load
                // inputs, so every assignment calls TriggerCalculation.
                if (value != _groutStrength)
                {
                    _groutStrength = value;
                }

                TriggerCalculation("GroutStrength", GroutStrength);
            }
        }

        public string CIPBoltSelectedAnchor
        {
            get
            {
                // Builds the most detailed description the selections allow, joining anchor family
                // name, insert nominal diameter and insert family name with spaces.
                if (SelectedAnchor != null && SelectedInsertSize != null && SelectedInsertFamilyType != null)
                {
                    return SelectedAnchor.AnchorFamilyName + " " + SelectedInsertSize.DisplayNominalDiameter + " " + SelectedInsertFamilyType.InsertFamilyName; ;
                }
                else if (SelectedAnchor != null && SelectedInsertSize != null)
                {
                    // Without an insert family type the text stops at the nominal diameter. A
                    // family type without an insert size is ignored and the next branch is
                    // reached.
                    return SelectedAnchor.AnchorFamilyName + " " + SelectedInsertSize.DisplayNominalDiameter;
                }
                else if (SelectedAnchor != null)
                {
                    // With only an anchor selected, just the family name is returned. Without an
                    // anchor the result is empty, whatever else is set.
                    return SelectedAnchor.AnchorFamilyName;
                }
                else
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

        public string AnchorMaterialforReport
        {
            get
            {
                // With no selected anchor, nothing is recomputed and the last stored value is
                // returned. That is either the result of an earlier read or whatever the setter
                // stored.
                if (_selectedAnchor != null)
                {
                    // The first block handles any non-cast-in-place group, and cast-in-place
                    // anchors when a design exists and its anchor is classified active. Other
                    // cast-in-place cases fall through to the second block below, which builds the
                    // same text, so for group 1 the result does not depend on the active
                    // classification.
                    if ((design != null && design.Anchor.Classification.IsActiveAnchor) || _selectedAnchor.AnchorGroupId != CastInPlaceAnchorGroupId)
                    {
                        // Cast-in-place needs both anchor size and anchor material before the
                        // anchor-based text can be used. Otherwise it falls back to the insert
                        // selections.
                        if (_selectedAnchor.AnchorGroupId == CastInPlaceAnchorGroupId)
                        {
                            if (_selectedAnchorSize != null && _selectedAnchorMaterial != null)
                            {
                                if (_selectedInsertSize != null && _selectedInsertFamilyType != null && _selectedInsertMaterialType != null)
                                {
                                    // Text is built as size, " Ø ", family or material type, then
                                    // material details. For example insert diameter "1/2\"",
                                    // family "Coupler" and material "Zinc" give "1/2\" Ø Coupler
                                    // Zinc".
                                    var material1 = _selectedInsertMaterialType.ProductMaterial;
                                    // The insert's diameter is preferred. If both it and the
                                    // anchor display size are null, neither assignment runs and
                                    // the previous value stays in the field.
                                    if (_selectedInsertSize.DisplayNominalDiameter != null)
                                    {
                                        _anchorMaterialforReport = _selectedInsertSize.DisplayNominalDiameter + " Ø " + _selectedInsertFamilyType.InsertFamilyName + " " + material1;
                                    }
                                    else if (_selectedAnchorSize.AnchorDisplaySize != null)
                                    {
                                        // Falls back to the anchor's display size with material
                                        // type, grade and class name.
                                        _anchorMaterialforReport = _selectedAnchorSize.AnchorDisplaySize + " Ø " + _selectedAnchorMaterial.MaterialType + " " + _selectedAnchorMaterial.MaterialGrade + " " + _selectedAnchorMaterial.MaterialClassName;
                                    }
                                }
                                else
                                {
                                    // Without a full insert selection, a cast-in-place anchor is
                                    // described by its own size and material.
                                    _anchorMaterialforReport = _selectedAnchorSize.AnchorDisplaySize + " Ø " + _selectedAnchorMaterial.MaterialType + " " + _selectedAnchorMaterial.MaterialGrade + " " + _selectedAnchorMaterial.MaterialClassName;
                                }
                            }
                            else if (_selectedInsertSize != null && _selectedInsertFamilyType != null && _selectedInsertMaterialType != null)
                            {
                                // With no anchor size or material, the insert selections alone
                                // describe the anchor.
                                var material2 = _selectedInsertMaterialType.ProductMaterial;
                                _anchorMaterialforReport = _selectedInsertSize.DisplayNominalDiameter + " Ø " + _selectedInsertFamilyType.InsertFamilyName + " " + material2;
                            }
                            else
                            {
                                // With neither a complete anchor pair nor a complete insert
                                // triple, the result is cleared to empty.
                                _anchorMaterialforReport = string.Empty;
                            }
                        }
                        else if (_selectedAnchor.AnchorGroupId == EpoxyAdhesiveAnchorGroupId)
                        {
                            // Epoxy adhesive anchors are described only through the insert
                            // selections. Anchor size and material are not consulted.
                            if (_selectedInsertSize != null && _selectedInsertFamilyType != null && _selectedInsertMaterialType != null)
                            {
                                var material3 = _selectedInsertMaterialType.ProductMaterial;
                                _anchorMaterialforReport = _selectedInsertSize.DisplayNominalDiameter + " Ø " + _selectedInsertFamilyType.InsertFamilyName + " " + material3;
                            }
                            else
                            {
                                _anchorMaterialforReport = string.Empty;
                            }
                        }
                        else
                        {
                            // For other groups the anchor size combined with the insert family and
                            // insert material comes first. Next is the full insert triple, then
                            // the anchor size and material pair. If none is complete the text is
                            // empty.
                            if (_selectedAnchorSize != null && _selectedInsertFamilyType != null && _selectedInsertMaterialType != null)
                            {
                                var material4 = _selectedInsertMaterialType.ProductMaterial;
                                _anchorMaterialforReport = _selectedAnchorSize.AnchorDisplaySize + " Ø " + _selectedInsertFamilyType.InsertFamilyName + " " + material4;
                            }
                            else if (_selectedInsertSize != null && _selectedInsertFamilyType != null && _selectedInsertMaterialType != null)
                            {
                                var material5 = _selectedInsertMaterialType.ProductMaterial;
                                _anchorMaterialforReport = _selectedInsertSize.DisplayNominalDiameter + " Ø " + _selectedInsertFamilyType.InsertFamilyName + " " + material5;
                            }
                            else if (_selectedAnchorSize != null && _selectedAnchorMaterial != null)
                            {
                                _anchorMaterialforReport = _selectedAnchorSize.AnchorDisplaySize + " Ø " + _selectedAnchorMaterial.MaterialType + " " + _selectedAnchorMaterial.MaterialGrade + " " + _selectedAnchorMaterial.MaterialClassName;
                            }
                            else
                            {
                                _anchorMaterialforReport = string.Empty;
                            }
                        }
                        // Each path in the first block writes the field before this return, so the
                        // stored value always matches the current selections here.
                        return _anchorMaterialforReport;
                    }
                    // Only reached for cast-in-place anchors whose design is absent or not
                    // classified active. Other group ids in this situation skip to the final
                    // return unchanged.
                    if (_selectedAnchor.AnchorGroupId == CastInPlaceAnchorGroupId)
                    {
                        // Mirrors the cast-in-place logic of the first block: anchor size and
                        // material first, then the insert triple, then empty.
                        if (_selectedAnchorSize != null && _selectedAnchorMaterial != null)
                        {
                            if (_selectedInsertSize != null && _selectedInsertFamilyType != null && _selectedInsertMaterialType != null)
                            {
                                var material1 = _selectedInsertMaterialType.ProductMaterial;
                                if (_selectedInsertSize.DisplayNominalDiameter != null)
                                {
                                    _anchorMaterialforReport = _selectedInsertSize.DisplayNominalDiameter + " Ø " + _selectedInsertFamilyType.InsertFamilyName + " " + material1;
                                }
                                else if (_selectedAnchorSize.AnchorDisplaySize != null)
                                {
                                    _anchorMaterialforReport = _selectedAnchorSize.AnchorDisplaySize + " Ø " + _selectedAnchorMaterial.MaterialType + " " + _selectedAnchorMaterial.MaterialGrade + " " + _selectedAnchorMaterial.MaterialClassName;
                                }
                            }
                            else
                            {
                                _anchorMaterialforReport = _selectedAnchorSize.AnchorDisplaySize + " Ø " + _selectedAnchorMaterial.MaterialType + " " + _selectedAnchorMaterial.MaterialGrade + " " + _selectedAnchorMaterial.MaterialClassName;
                            }
                        }
                        else if (_selectedInsertSize != null && _selectedInsertFamilyType != null && _selectedInsertMaterialType != null)
                        {
                            var material2 = _selectedInsertMaterialType.ProductMaterial;
                            _anchorMaterialforReport = _selectedInsertSize.DisplayNominalDiameter + " Ø " + _selectedInsertFamilyType.InsertFamilyName + " " + material2;
                        }
                        else
                        {
                            _anchorMaterialforReport = string.Empty;
                        }
                    }
                }
                // Returns whatever the field now holds. If no branch above assigned it, that is
                // the earlier value.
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

        public string AnchorMaterialforReport1
        {
            get
            {
                // A plain stored value. Unlike AnchorMaterialforReport, nothing is computed on
                // read.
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

        public string AnchorDisplaysizeforReport
        {
            get
            {
                // The insert size comes first. Its NominalDiameter is written with its own
                // ToString, not with the display form used elsewhere.
                if (_selectedInsertSize != null)
                {
                    return _selectedInsertSize.NominalDiameter.ToString();

                }
                else if (_selectedAnchorSize != null)
                {
                    // Without an insert, the anchor display size is used with every double-quote
                    // character removed. For example "5/8\"" becomes "5/8".
                    return _selectedAnchorSize.AnchorDisplaySize.Replace("\"", string.Empty);
                }
                else
                    return string.Empty;
            }
            // The setter stores into a field the getter never reads, so assigning does not change
            // what the getter returns.
            set
            {
                if (value != _anchorDisplaysizeforReport)
                {
                    _anchorDisplaysizeforReport = value;
                }
            }
        }



        /// <summary>
        /// Property to get Warnings and Remarks - WarningsandRemarksforreport
        /// </summary>
        public List<WarningsforReport> WarningsandRemarksforReport { get; set; }

        /// <summary>
        /// Property to get Load Combination - ListLoadwizardDataCollectionfromBO 
        /// </summary>
        public List<LoadWizardDataCollection> ListLoadwizardDataCollectionfromBO { get; set; }

        /// <summary>
        /// A plain auto-property. CustomAnchorFileName below keeps its own field and is not tied to
        /// this flag here.
        /// </summary>
        public bool IsCustomAnchor { get; set; }
        public string CustomAnchorFileName
        {
            get { return _customAnchorFileName; }
            set
            {
                if (value != _customAnchorFileName)
                {
                    _customAnchorFileName = value;
                }
            }
        }

        /// <summary>
        /// Interaction Type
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
                // Always triggers after assignment, passing the backing field's value rather than
                // reading through the getter as the load setters do.
                TriggerCalculation("IsTrilinearInteraction", _isTrilinearInteraction);
            }
        }

        #endregion Project Details Fields
        /// <summary>
        /// From here to the end each label returns the matching LocalizedText entry, looked up on
        /// every read.
        /// </summary>
        public string Masonry { get { return LocalizedText.Masonry; } }

        public string Ledger { get { return LocalizedText.Ledger; } }

        public string SteelProfile { get { return LocalizedText.SteelProfile; } }

        public string MasonryStructure { get { return LocalizedText.MasonryStructure; } }

        public string MasonryCondition { get { return LocalizedText.MasonryCondition; } }

        public string UnitType { get { return LocalizedText.UnitType; } }

        public string UnitState { get { return LocalizedText.UnitState; } }

        public string TensionProof { get { return LocalizedText.TensionProof; } }

        public string ShearProof { get { return LocalizedText.ShearProof; } }

        public string GeometricConstraints { get { return LocalizedText.GeometricConstraints; } }

        public string Sustained { get { return LocalizedText.Sustained; } }

        public string Wall { get { return LocalizedText.Wall; } }

        public string Resultant { get { return LocalizedText.Resultant; } }

        public string SteelBasePlate { get { return LocalizedText.SteelBasePlate; } }
        public string Cracked { get { return LocalizedText.Cracked; } }
        public string Grouted { get { return LocalizedText.Grouted; } }
        public string MasonryUnitForm { get { return LocalizedText.MasonryUnitForm; } }

        public string MasonryUnitSize { get { return LocalizedText.MasonryUnitSize; } }

        public string MasonryStrength { get { return LocalizedText.MasonryStrength; } }

        public string MasonryGrouting { get { return LocalizedText.MasonryGrouting; } }

        public string MasonryCracking { get { return LocalizedText.MasonryCracking; } }

        public string AnchorageStrength { get { return LocalizedText.AnchorageStrength; } }

        public string LedgerStrength { get { return LocalizedText.LedgerStrength; } }

        public string Fixture { get { return LocalizedText.Fixture; } }

        public string FixtureLocation { get { return LocalizedText.FixtureLocation; } }

        public string FixtureType { get { return LocalizedText.FixtureType; } }

        public string ReportFixtureType { get { return LocalizedText.ReportFixtureType; } }

        public string ReportFixtureLocation { get { return LocalizedText.ReportFixtureLocation; } }

        public string LedgerSize { get { return LocalizedText.LedgerSize; } }

        public string NormalWeight { get { return LocalizedText.NormalWeight; } }

        public string FixThickness { get { return LocalizedText.FixThickness; } }

        public string LedgerOrientation { get { return LocalizedText.LedgerOrientation; } }
        public string FixtureMaterial { get { return LocalizedText.FixtureMaterial; } }


        /// <summary>
        /// The edge labels read LocalizedText entries whose names lack the "Label" suffix these
        /// properties carry.
        /// </summary>
        public string FixtureEdgeXMLabel { get { return LocalizedText.FixtureEdgeXM; } }
        public string FixtureEdgeXPLabel { get { return LocalizedText.FixtureEdgeXP; } }
        public string FixtureEdgeYMLabel { get { return LocalizedText.FixtureEdgeYM; } }
        public string FixtureEdgeYPLabel { get { return LocalizedText.FixtureEdgeYP; } }

        public string Attachment { get { return LocalizedText.Attachment; } }
        public string AttachmentType { get { return LocalizedText.AttachmentType; } }
        public string AttachmentSize { get { return LocalizedText.AttachmentSize; } }

        /// <summary>
        /// The property name is spelled as its LocalizedText entry is, so the two names must stay
        /// in step.
        /// </summary>
        public string AttacPosition { get { return LocalizedText.AttacPosition; } }

        public string AttachmentMaterial { get { return LocalizedText.AttachmentMaterial; } }

        public string Installation { get { return LocalizedText.Installation; } }

        public string Layout { get { return LocalizedText.Layout; } }

        public string EditLayout { get { return LocalizedText.EditLayout; } }


        public string BoreholeMoistureLevel { get { return LocalizedText.BoreholeMoistureLevel; } }

        public string TemperatureServiceRange { get { return LocalizedText.TemperatureServiceRange; } }

        public string TemperatureRange { get { return LocalizedText.TemperatureRange; } }

        public string Temperature { get { return LocalizedText.Temperature; } }

        /// <summary>
        /// The force and moment component labels, Fx through Mz and FyLinear, each map one-to-one
        /// to a LocalizedText entry of the same name.
        /// </summary>
        public string Fx { get { return LocalizedText.Fx; } }

        public string Fy { get { return LocalizedText.Fy; } }

        public string Fz { get { return LocalizedText.Fz; } }

        public string Mx { get { return LocalizedText.Mx; } }

        public string My { get { return LocalizedText.My; } }

        public string Mz { get { return LocalizedText.Mz; } }

        public string FyLinear { get { return LocalizedText.FyLinear; } }

        public string Considerations { get { return LocalizedText.Considerations; } }
        /// <summary>
        /// InchMetric reads the short inch text, unlike LabelInch, which reads InchMeasurement.
        /// </summary>
        public string InchMetric { get { return LocalizedText.ShortInchMeasurement; } }
    }


}
