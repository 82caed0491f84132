/*
 * Builds a report-ready slab business object for one anchor row chosen in the calculate-all view.
 * It clones the business object held by the RectangularSlab singleton and passes the clone to
 * Get3DModelforReports. It then branches on the row's anchor group: 1 reads mechanical properties,
 * 2 reads adhesive properties, and 3 reads one of two cast-in-place property sets. Each branch
 * fills embedment depth, minimum thickness, minimum edge and spacing distances, approval text and
 * dates, and the selected family, material, size and insert objects. Within this method the
 * singleton is only read, and all writes go to the clone. Any exception is logged and turned into
 * a null result.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using DevExpress.Data.Filtering;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Grid;
using DevExpress.XtraRichEdit.Commands;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.DataAccess;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using Design = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Design;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using System.Windows;
using DevExpress.Xpf.Bars;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View;
using System.Configuration;
using DevExpress.Xpo.DB;
using static DevExpress.Dialogs.Core.View.LookUp;
using DevExpress.Mvvm.DataAnnotations;
using BusinessObjects.BusinessObjects;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel;
using Utility = global::DALRONO.TORMEREX.DataAccess.Helper.Utility;

using RectangularSlab = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
{

    #region Methods

    /// <summary>
    /// Returns a RectangularSlabBusinessObject describing selectedAnchorData for an attached
    /// report, or null if any step throws. The clone keeps every value from the current slab design
    /// that the branch for this anchor group does not overwrite. When AnchorGroupId is anything
    /// other than 1, 2 or 3, the result is the clone with only the 3D-model refresh applied.
    /// </summary>
    private RectangularSlabBusinessObject GetBusinessObjectforAttahedReport(AnchorData selectedAnchorData)
    {
        // All parsing, indexing and property access below can throw, for example when Embedment is
        // not a number or when a property record is null. The catch at the end turns every such
        // failure into a logged error and a null result.
        try
        {
            // The report is built on the copy that ObjectCopier.Clone returns, not on the
            // singleton's object. Every later assignment in this method targets that copy.
            RectangularSlabBusinessObject _rectangularSlabBusinessObject = ObjectCopier.Clone(RectangularSlab.Instance._rectangularSlabBusinessObject);
            // The 3D model is prepared on the copy before any anchor-specific values are written
            // to it, so whatever it sets may later be overwritten by the branches below.
            Get3DModelforReports(_rectangularSlabBusinessObject);
            // Group 1 takes its values from MechanicalAdditionalProperties and picks one row from
            // MechanicalAdditionalPropertiesList to supply Hmin and the edge and spacing minimums.
            if (selectedAnchorData.AnchorGroupId == 1)
            {
                if (selectedAnchorData != null && selectedAnchorData.MechanicalAdditionalProperties != null)
                {
                    // Hef is copied as is for mechanical anchors. Group 3 computes it instead.
                    _rectangularSlabBusinessObject.Hef = selectedAnchorData.Hef;

                    // When the list is empty, none of the Hmin, A_Cmin or A_Smin assignments below
                    // run, so the clone keeps the slab design's current values for all three.
                    if (selectedAnchorData.MechanicalAdditionalPropertiesList.Count > 0)
                    {
                        // First pass looks for a row whose nominal embedment equals the parsed
                        // Embedment string and whose Hmin exactly equals the slab's base material
                        // thickness. With NumberStyles.AllowDecimalPoint only digits and the
                        // current culture's decimal separator are accepted, so a sign or a
                        // thousands separator makes the parse throw.
                        var anchor = selectedAnchorData.MechanicalAdditionalPropertiesList.FirstOrDefault(t => t.EmbedmentNominal == double.Parse(selectedAnchorData.Embedment, NumberStyles.AllowDecimalPoint)
                                                                                                    && RectangularSlab.Instance._rectangularSlabBusinessObject.BaseMaterialThickness == t.Hmin);
                        if (anchor == null)
                        {
                            // Second pass, at the same embedment, takes the row with the largest
                            // Hmin still below the slab thickness. For example, with thickness 8
                            // and candidate Hmin values 4, 6 and 10, it picks 6.
                            anchor = selectedAnchorData.MechanicalAdditionalPropertiesList.Where(t => t.EmbedmentNominal == double.Parse(selectedAnchorData.Embedment, NumberStyles.AllowDecimalPoint)
                                                                                                  && RectangularSlab.Instance._rectangularSlabBusinessObject.BaseMaterialThickness > t.Hmin)
                                                                                          .OrderByDescending(X => X.Hmin).FirstOrDefault();
                        }
                        if (anchor == null)
                        {

                            // Third pass, when nothing thinner fits, takes the row with the
                            // smallest Hmin above the thickness. For example, with thickness 3 and
                            // candidates 4 and 6, it picks 4.
                            anchor = selectedAnchorData.MechanicalAdditionalPropertiesList.Where(t => t.EmbedmentNominal == double.Parse(selectedAnchorData.Embedment, NumberStyles.AllowDecimalPoint)
                                                                      && RectangularSlab.Instance._rectangularSlabBusinessObject.BaseMaterialThickness < t.Hmin)
                                                                  .OrderBy(X => X.Hmin).FirstOrDefault();
                        }

                        // Last pass ignores thickness and takes the first row with a matching
                        // embedment, in list order.
                        if (anchor == null)
                        {
                            anchor = selectedAnchorData.MechanicalAdditionalPropertiesList.FirstOrDefault(t => t.EmbedmentNominal == double.Parse(selectedAnchorData.Embedment, NumberStyles.AllowDecimalPoint));
                        }

                        // A row was found, so its minimums replace those on the clone. Otherwise
                        // the values stored directly on the anchor row are used.
                        if (anchor != null)
                        {
                            _rectangularSlabBusinessObject.Hmin = anchor.Hmin;
                            // A zero in CminS or Smin means the paired values are not both
                            // present. In that case Cmin and SminC are used as a pair. Otherwise
                            // each distance takes the smaller of its two values. For example, with
                            // Cmin 4, CminS 3, Smin 5 and SminC 6, the result is A_Cmin 3 and
                            // A_Smin 5.
                            if (anchor.CminS == 0 || anchor.Smin == 0)
                            {
                                _rectangularSlabBusinessObject.A_Cmin = anchor.Cmin;
                                _rectangularSlabBusinessObject.A_Smin = anchor.SminC;
                            }
                            else
                            {
                                _rectangularSlabBusinessObject.A_Cmin = Math.Min(anchor.Cmin, anchor.CminS);
                                _rectangularSlabBusinessObject.A_Smin = Math.Min(anchor.Smin, anchor.SminC);
                            }

                        }
                        else
                        {
                            // No row matches the embedment, so the summary values carried on the
                            // anchor row itself fill the three minimums.
                            _rectangularSlabBusinessObject.Hmin = selectedAnchorData.Hmin;
                            _rectangularSlabBusinessObject.A_Cmin = selectedAnchorData.Cmin;
                            _rectangularSlabBusinessObject.A_Smin = selectedAnchorData.Smin;
                        }
                    }


                    // This writes into the SelectedHnom object already present on the clone rather
                    // than replacing it, so the clone must carry a non-null SelectedHnom.
                    _rectangularSlabBusinessObject.SelectedHnom.Name = selectedAnchorData.SelectedHnom.ToString();
                    _rectangularSlabBusinessObject.InitialEmbedment = selectedAnchorData.InitialEmbedment;
                    // The family record combines identity fields from the anchor row with approval
                    // data taken from the mechanical property set. The lines below read the
                    // approval text and dates back from this object.
                    _rectangularSlabBusinessObject.SelectedAnchor = new AnchorFamily()
                    {
                        AnchorFamilyID = selectedAnchorData.MechanicalAdditionalProperties.AnchorFamilyID,
                        AnchorFamilyName = selectedAnchorData.AnchorFamily,
                        AnchorBrandId = selectedAnchorData.AnchorBrandId,
                        AnchorBrandName = selectedAnchorData.AnchorBrand,
                        AnchorGroupId = selectedAnchorData.AnchorGroupId,
                        AnchorGroupName = selectedAnchorData.AnchorGroup,
                        AnchorTypeID = selectedAnchorData.AnchorTypeId,
                        AnchorTypeName = selectedAnchorData.AnchorType,
                        OrganizationAbbreviation = selectedAnchorData.MechanicalAdditionalProperties.OrganizationAbbreviation,
                        ApprovalReportNumber = selectedAnchorData.MechanicalAdditionalProperties.Approval,
                        ApprovalStartDate = selectedAnchorData.MechanicalAdditionalProperties.ApprovalStartDate,
                        ApprovalEndDate = selectedAnchorData.MechanicalAdditionalProperties.ApprovalEndDate,
                        ApprovalDateRevision = selectedAnchorData.MechanicalAdditionalProperties.ApprovalDateRevision,

                    };
                    // Tab characters are stripped from the organization abbreviation before it is
                    // joined to the report number with one space. For example, abbreviation "X\t"
                    // and report "R-1" give "X R-1".
                    _rectangularSlabBusinessObject.Approval = _rectangularSlabBusinessObject.SelectedAnchor.OrganizationAbbreviation.Replace("\t", string.Empty)
                                + " " + _rectangularSlabBusinessObject.SelectedAnchor.ApprovalReportNumber;
                    // DateTime.MinValue is treated as "no date". In that case ValidFromDate, and
                    // ValidToDate in the next check, keep whatever the cloned slab object already
                    // held.
                    if (_rectangularSlabBusinessObject.SelectedAnchor.ApprovalStartDate != DateTime.MinValue)
                    {
                        _rectangularSlabBusinessObject.ValidFromDate = _rectangularSlabBusinessObject.SelectedAnchor.ApprovalStartDate;
                    }
                    if (_rectangularSlabBusinessObject.SelectedAnchor.ApprovalEndDate != DateTime.MinValue)
                    {
                        _rectangularSlabBusinessObject.ValidToDate = _rectangularSlabBusinessObject.SelectedAnchor.ApprovalEndDate;
                    }
                    _rectangularSlabBusinessObject.SelectedAnchorMaterial = new AnchorMaterial()
                    {
                        AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                        AnchorFamilyName = selectedAnchorData.AnchorFamily,
                        AnchorTypeId = selectedAnchorData.AnchorTypeId,
                        AnchorTypeName = selectedAnchorData.AnchorType,
                        MaterialID = selectedAnchorData.MaterialID,
                        MaterialGrade = selectedAnchorData.MaterialGrade,
                        MaterialType = selectedAnchorData.MechanicalAdditionalProperties.MaterialType,
                        MaterialClassName = selectedAnchorData.MechanicalAdditionalProperties.MaterialClassName
                    };
                    // For mechanical anchors the diameter comes from the property set rather than
                    // from the anchor row's Diameter, which groups 2 and 3 use.
                    _rectangularSlabBusinessObject.SelectedAnchorSize = new AnchorSize()
                    {
                        AnchorDiameter = selectedAnchorData.MechanicalAdditionalProperties.AnchorDiameter,
                        AnchorDisplaySize = selectedAnchorData.AnchorDisplaySize,
                        AnchorFamilyID = selectedAnchorData.MechanicalAdditionalProperties.AnchorFamilyID,
                        AnchorFamilyName = selectedAnchorData.AnchorFamily,
                        AnchorGroupId = selectedAnchorData.AnchorGroupId,
                        AnchorGroupName = selectedAnchorData.AnchorGroup,
                        AnchorTypeID = selectedAnchorData.AnchorTypeId,
                        AnchorTypeName = selectedAnchorData.AnchorType,
                        ConnectionStyleID = selectedAnchorData.ConnectionStyleId
                    };

                    // An insert family is set only when the row names one. Otherwise the clone
                    // keeps the insert family from the slab design.
                    if (selectedAnchorData.InsertFamilyName != null)
                    {
                        _rectangularSlabBusinessObject.SelectedInsertFamilyType = new InsertFamilyType()
                        {
                            InsertFamilyId = selectedAnchorData.InsertFamilyId,
                            InsertFamilyName = selectedAnchorData.InsertFamilyName
                        };
                    }

                    // Material and ProductMaterialforReport both receive the same Material string
                    // from the anchor row.
                    _rectangularSlabBusinessObject.SelectedInsertMaterialType = new InsertMaterialType()
                    {
                        ProductMaterial = selectedAnchorData.Material,
                        ProductMaterialforReport = selectedAnchorData.Material,
                        MaterialGrade = selectedAnchorData.MaterialGrade
                    };

                    _rectangularSlabBusinessObject.SelectedInsertSize = new InsertSize()
                    {
                        AnchorFamilyId = selectedAnchorData.AnchorFamilyId,
                        DisplayNominalDiameter = selectedAnchorData.MechanicalAdditionalProperties.DisplayNominalDiameter,
                        InsertFamilyId = selectedAnchorData.MechanicalAdditionalProperties.InsertFamilyID,
                        MaterialYield = selectedAnchorData.MechanicalAdditionalProperties.MaterialYield,
                        NominalDiameter = selectedAnchorData.MechanicalAdditionalProperties.NominalDiameter
                    };

                    // The report material text is split on the double-quote character. The part
                    // before the first quote is kept, followed by the quote, " Ø ", and the part
                    // after it. For example, 1/2"A307 becomes 1/2" Ø A307. Text after a second
                    // quote is dropped. Text with no quote is used unchanged. A null string
                    // throws, and the catch returns null.
                    var AnchorMaterialSplit = selectedAnchorData.MechanicalAdditionalProperties.AnchorMaterialForReport;
                    string[] AnchorMaterialSplitarr = AnchorMaterialSplit.Split('"');
                    if (AnchorMaterialSplitarr.Count() > 1)
                    {
                        _rectangularSlabBusinessObject.AnchorMaterialforReport1 = AnchorMaterialSplitarr[0] + '"' + " Ø " + AnchorMaterialSplitarr[1];
                    }
                    else
                    {
                        _rectangularSlabBusinessObject.AnchorMaterialforReport1 = AnchorMaterialSplitarr[0];
                    }
                    // The mechanical property record is attached to the anchor size, so the report
                    // reads its remaining mechanical values through SelectedAnchorSize.
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = selectedAnchorData.MechanicalAdditionalProperties;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Kcr =
                        selectedAnchorData.MechanicalAdditionalProperties.Kcr;
                }

            }
            else if (selectedAnchorData.AnchorGroupId == 2)
            {
                // Group 2 takes its values from AdhesiveAdditionalProperties and one row of
                // AdhesiveAdditionalPropertiesList chosen by hole condition.
                if (selectedAnchorData != null && selectedAnchorData.AdhesiveAdditionalProperties != null)
                {
                    _rectangularSlabBusinessObject.Hef = selectedAnchorData.Hef;
                    // The row chosen is the first one whose HoleConditionID equals the slab
                    // design's selected hole condition, converted to int.
                    var Hmins = selectedAnchorData.AdhesiveAdditionalPropertiesList.FirstOrDefault(x => x.HoleConditionID == Convert.ToInt32(RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHoleCondition.Value));
                    if (Hmins == null)
                    {
                        // If no row matches the hole condition, the first row is used. An empty
                        // list throws here and the method returns null.
                        Hmins = selectedAnchorData.AdhesiveAdditionalPropertiesList[0];
                    }
                    if (Hmins != null)
                    {
                        // With reduced torque set on the slab design, the reduced minimum edge
                        // distance is used. The spacing minimum does not depend on this flag.
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.IsReducedTorque)
                        {
                            _rectangularSlabBusinessObject.A_Cmin = Hmins.EdgeMinReduced;
                        }
                        else
                        {
                            _rectangularSlabBusinessObject.A_Cmin = Hmins.EdgeMin;
                        }
                        _rectangularSlabBusinessObject.A_Smin = Hmins.SpacingMin;
                        // Hmin is computed by Utility.Calc_Hmins_ADH from the row's drill bit ID,
                        // the parsed embedment and the row's nominal diameter, rather than being
                        // read from a stored value.
                        _rectangularSlabBusinessObject.Hmin = Utility.Calc_Hmins_ADH(Hmins.DrillBitID, double.Parse(selectedAnchorData.Embedment, NumberStyles.AllowDecimalPoint), Hmins.NominalDiameter);
                    }
                    else if (Hmins == null || _rectangularSlabBusinessObject.A_Smin == null || _rectangularSlabBusinessObject.A_Cmin == null ||
                             _rectangularSlabBusinessObject.Hmin == 0)
                    {
                        // This block uses the anchor row's own Hmin, Cmin and Smin values as the
                        // source for the three minimums.
                        _rectangularSlabBusinessObject.Hmin = selectedAnchorData.Hmin;
                        _rectangularSlabBusinessObject.A_Cmin = selectedAnchorData.Cmin;
                        _rectangularSlabBusinessObject.A_Smin = selectedAnchorData.Smin;
                    }

                    // As in group 1, the name is written into the clone's existing SelectedHnom
                    // object.
                    _rectangularSlabBusinessObject.SelectedHnom.Name = selectedAnchorData.SelectedHnom.ToString();
                    _rectangularSlabBusinessObject.InitialEmbedment = selectedAnchorData.InitialEmbedment;
                    _rectangularSlabBusinessObject.SelectedInsertSize = new InsertSize()
                    {
                        AnchorFamilyId = selectedAnchorData.AnchorFamilyId,
                        DisplayNominalDiameter = selectedAnchorData.AdhesiveAdditionalProperties.DisplayNominalDiameter,
                        InsertFamilyId = selectedAnchorData.AdhesiveAdditionalProperties.InsertFamilyID,
                        MaterialYield = selectedAnchorData.AdhesiveAdditionalProperties.MaterialYield,
                        NominalDiameter = selectedAnchorData.AdhesiveAdditionalProperties.NominalDiameter
                    };
                    // Approval fields come from the adhesive property set, while the family ID
                    // comes from the anchor row rather than from the property record.
                    _rectangularSlabBusinessObject.SelectedAnchor = new AnchorFamily()
                    {
                        AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                        AnchorFamilyName = selectedAnchorData.AnchorFamily,
                        AnchorBrandId = selectedAnchorData.AnchorBrandId,
                        AnchorBrandName = selectedAnchorData.AnchorBrand,
                        AnchorGroupId = selectedAnchorData.AnchorGroupId,
                        AnchorGroupName = selectedAnchorData.AnchorGroup,
                        AnchorTypeID = selectedAnchorData.AnchorTypeId,
                        AnchorTypeName = selectedAnchorData.AnchorType,
                        OrganizationAbbreviation = selectedAnchorData.AdhesiveAdditionalProperties.OrganizationAbbreviation,
                        ApprovalReportNumber = selectedAnchorData.AdhesiveAdditionalProperties.Approval,
                        ApprovalStartDate = selectedAnchorData.AdhesiveAdditionalProperties.ApprovalStartDate,
                        ApprovalEndDate = selectedAnchorData.AdhesiveAdditionalProperties.ApprovalEndDate,
                        ApprovalDateRevision = selectedAnchorData.AdhesiveAdditionalProperties.ApprovalDateRevision,

                    };
                    // Unlike group 1, the abbreviation is joined to the report number without
                    // stripping tab characters.
                    _rectangularSlabBusinessObject.Approval = _rectangularSlabBusinessObject.SelectedAnchor.OrganizationAbbreviation
                                                                                + " " + _rectangularSlabBusinessObject.SelectedAnchor.ApprovalReportNumber;
                    // A MinValue start or end date leaves the clone's existing validity date in
                    // place.
                    if (_rectangularSlabBusinessObject.SelectedAnchor.ApprovalStartDate != DateTime.MinValue)
                    {
                        _rectangularSlabBusinessObject.ValidFromDate = _rectangularSlabBusinessObject.SelectedAnchor.ApprovalStartDate;
                    }
                    if (_rectangularSlabBusinessObject.SelectedAnchor.ApprovalEndDate != DateTime.MinValue)
                    {
                        _rectangularSlabBusinessObject.ValidToDate = _rectangularSlabBusinessObject.SelectedAnchor.ApprovalEndDate;
                    }
                    _rectangularSlabBusinessObject.SelectedAnchorMaterial = new AnchorMaterial()
                    {
                        AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                        AnchorFamilyName = selectedAnchorData.AnchorFamily,
                        AnchorTypeId = selectedAnchorData.AnchorTypeId,
                        AnchorTypeName = selectedAnchorData.AnchorType,
                        MaterialID = selectedAnchorData.MaterialID,
                        MaterialGrade = selectedAnchorData.MaterialGrade,
                        MaterialType = selectedAnchorData.AdhesiveAdditionalProperties.MaterialType,
                        MaterialClassName = selectedAnchorData.AdhesiveAdditionalProperties.MaterialClassName
                    };
                    // For adhesive anchors the size diameter comes from the anchor row's Diameter.
                    _rectangularSlabBusinessObject.SelectedAnchorSize = new AnchorSize()
                    {
                        AnchorDiameter = selectedAnchorData.Diameter,
                        AnchorDisplaySize = selectedAnchorData.AnchorDisplaySize,
                        AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                        AnchorFamilyName = selectedAnchorData.AnchorFamily,
                        AnchorGroupId = selectedAnchorData.AnchorGroupId,
                        AnchorGroupName = selectedAnchorData.AnchorGroup,
                        AnchorTypeID = selectedAnchorData.AnchorTypeId,
                        AnchorTypeName = selectedAnchorData.AnchorType,
                        ConnectionStyleID = selectedAnchorData.ConnectionStyleId
                    };
                    // In this group the insert family is always replaced, even when
                    // InsertFamilyName is null.
                    _rectangularSlabBusinessObject.SelectedInsertFamilyType = new InsertFamilyType()
                    {
                        InsertFamilyId = selectedAnchorData.InsertFamilyId,
                        InsertFamilyName = selectedAnchorData.InsertFamilyName
                    };

                    _rectangularSlabBusinessObject.SelectedInsertMaterialType = new InsertMaterialType()
                    {
                        ProductMaterial = selectedAnchorData.Material,
                        ProductMaterialforReport = selectedAnchorData.Material,
                        MaterialGrade = selectedAnchorData.MaterialGrade
                    };

                    // The adhesive property record is attached to the insert size, whereas group 1
                    // attaches its record to the anchor size.
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors = selectedAnchorData.AdhesiveAdditionalProperties;
                }
            }
            else if (selectedAnchorData.AnchorGroupId == 3)
            {
                // Group 3 covers cast-in-place hardware. The family IDs listed below read
                // CastInPlaceBoltAdditionalProperties, and all other families read
                // CIPAdditionalProperties.
                if (selectedAnchorData != null)
                {
                    if (selectedAnchorData.AnchorFamilyId == 20 ||
                        selectedAnchorData.AnchorFamilyId == 36 ||
                        selectedAnchorData.AnchorFamilyId == 37 ||
                        selectedAnchorData.AnchorFamilyId == 38 ||
                        selectedAnchorData.AnchorFamilyId == 72)
                    {


                        // The bolt property record is read once here and reused for depth,
                        // distances and the final attachment at the end of this branch.
                        var cip = selectedAnchorData.CastInPlaceBoltAdditionalProperties;
                        // Hef is the parsed embedment minus DistanceH, with a null DistanceH
                        // counting as 0, rounded to 3 decimals. For example, embedment 6 and
                        // DistanceH 0.5 give 5.5.
                        _rectangularSlabBusinessObject.Hef = Math.Round(((double.Parse(selectedAnchorData.Embedment, NumberStyles.AllowDecimalPoint)) - ((double?)cip.DistanceH ?? 0.0)), 3);
                        // Hmin is the parsed embedment plus the slab design's CoverBase, rounded
                        // to 2 decimals. For example, 6 plus 1.5 gives 7.5.
                        _rectangularSlabBusinessObject.Hmin = Math.Round(((double.Parse(selectedAnchorData.Embedment, NumberStyles.AllowDecimalPoint))
                                                                    + (RectangularSlab.Instance._rectangularSlabBusinessObject.CoverBase)), 2);
                        // The nominal embedment is also written into the clone's design anchor
                        // attributes, so design, Anchor and Attributes must all be non-null on the
                        // clone.
                        _rectangularSlabBusinessObject.design.Anchor.Attributes.EmbedmentNominal = double.Parse(selectedAnchorData.Embedment, NumberStyles.AllowDecimalPoint);
                        // A torqued anchor sets both minimum edge and minimum spacing to six
                        // nominal diameters. For example, a diameter of 0.75 gives 4.5 for both.
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.IsTorquedAnchor)
                        {
                            _rectangularSlabBusinessObject.A_Cmin = (6 * cip.NominalDiameter);
                            _rectangularSlabBusinessObject.A_Smin = (6 * cip.NominalDiameter);
                        }
                        else
                        {
                            // Without torque, the minimum edge distance is the slab's edge cover
                            // plus half of DistanceC, and the spacing is four diameters. For
                            // example, cover 1.5, DistanceC 2 and diameter 0.75 give A_Cmin 2.5
                            // and A_Smin 3.0.
                            _rectangularSlabBusinessObject.A_Cmin = ((RectangularSlab.Instance._rectangularSlabBusinessObject.CoverEdge
                                                                                            + ((0.5) * cip.DistanceC)));
                            _rectangularSlabBusinessObject.A_Smin = (4 * cip.NominalDiameter);
                        }

                        // InitialEmbedment is copied here, but SelectedHnom is not set in group 3,
                        // so the clone keeps its own value.
                        _rectangularSlabBusinessObject.InitialEmbedment = selectedAnchorData.InitialEmbedment;
                        _rectangularSlabBusinessObject.SelectedInsertSize = new InsertSize()
                        {
                            AnchorFamilyId = selectedAnchorData.AnchorFamilyId,
                            DisplayNominalDiameter = selectedAnchorData.CastInPlaceBoltAdditionalProperties.DisplayNominalDiameter,
                            InsertFamilyId = selectedAnchorData.CastInPlaceBoltAdditionalProperties.InsertFamilyID,
                            MaterialYield = selectedAnchorData.CastInPlaceBoltAdditionalProperties.MaterialYield,
                            NominalDiameter = selectedAnchorData.CastInPlaceBoltAdditionalProperties.NominalDiameter
                        };
                        _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt = new BusinessObjects.BusinessObjects.InsertSizeAdditionalPropertiesForCastInPlaceBolt()
                        {
                            MaterialGrade = selectedAnchorData.CastInPlaceBoltAdditionalProperties.MaterialGrade,
                            Cac = selectedAnchorData.CastInPlaceBoltAdditionalProperties.Cac,
                            NominalDiameter = selectedAnchorData.CastInPlaceBoltAdditionalProperties.NominalDiameter,
                            IsBrittle = selectedAnchorData.CastInPlaceBoltAdditionalProperties.IsBrittle,
                            EffectiveSteelArea = selectedAnchorData.CastInPlaceBoltAdditionalProperties.EffectiveSteelArea,
                            MaterialYield = selectedAnchorData.CastInPlaceBoltAdditionalProperties.MaterialYield,
                            MaterialUltimate = selectedAnchorData.CastInPlaceBoltAdditionalProperties.MaterialUltimate,
                            ThreadsPerInch = selectedAnchorData.CastInPlaceBoltAdditionalProperties.ThreadsPerInch,
                            InsertFamilyID = selectedAnchorData.CastInPlaceBoltAdditionalProperties.InsertFamilyID,
                            BearingArea = selectedAnchorData.CastInPlaceBoltAdditionalProperties.BearingArea,

                        };
                        // This family object receives no organization, approval number or approval
                        // dates from the bolt record. The approval text and date checks below
                        // therefore read whatever the new AnchorFamily holds by default.
                        _rectangularSlabBusinessObject.SelectedAnchor = new AnchorFamily()
                        {
                            AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                            AnchorFamilyName = selectedAnchorData.AnchorFamily,
                            AnchorBrandId = selectedAnchorData.AnchorBrandId,
                            AnchorBrandName = selectedAnchorData.AnchorBrand,
                            AnchorGroupId = selectedAnchorData.AnchorGroupId,
                            AnchorGroupName = selectedAnchorData.AnchorGroup,
                            AnchorTypeID = selectedAnchorData.AnchorTypeId,
                            AnchorTypeName = selectedAnchorData.AnchorType,

                        };
                        _rectangularSlabBusinessObject.Approval = _rectangularSlabBusinessObject.SelectedAnchor.OrganizationAbbreviation
                                                                                + " " + _rectangularSlabBusinessObject.SelectedAnchor.ApprovalReportNumber;
                        if (_rectangularSlabBusinessObject.SelectedAnchor.ApprovalStartDate != DateTime.MinValue)
                        {
                            _rectangularSlabBusinessObject.ValidFromDate = _rectangularSlabBusinessObject.SelectedAnchor.ApprovalStartDate;
                        }
                        if (_rectangularSlabBusinessObject.SelectedAnchor.ApprovalEndDate != DateTime.MinValue)
                        {
                            _rectangularSlabBusinessObject.ValidToDate = _rectangularSlabBusinessObject.SelectedAnchor.ApprovalEndDate;
                        }
                        _rectangularSlabBusinessObject.SelectedAnchorMaterial = new AnchorMaterial()
                        {
                            AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                            AnchorFamilyName = selectedAnchorData.AnchorFamily,
                            AnchorTypeId = selectedAnchorData.AnchorTypeId,
                            AnchorTypeName = selectedAnchorData.AnchorType,
                            MaterialID = selectedAnchorData.MaterialID,
                            MaterialGrade = selectedAnchorData.MaterialGrade,
                            MaterialType = selectedAnchorData.CastInPlaceBoltAdditionalProperties.MaterialType,
                            MaterialClassName = selectedAnchorData.CastInPlaceBoltAdditionalProperties.MaterialClassName
                        };
                        _rectangularSlabBusinessObject.SelectedAnchorSize = new AnchorSize()
                        {
                            AnchorDiameter = selectedAnchorData.Diameter,
                            AnchorDisplaySize = selectedAnchorData.AnchorDisplaySize,
                            AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                            AnchorFamilyName = selectedAnchorData.AnchorFamily,
                            AnchorGroupId = selectedAnchorData.AnchorGroupId,
                            AnchorGroupName = selectedAnchorData.AnchorGroup,
                            AnchorTypeID = selectedAnchorData.AnchorTypeId,
                            AnchorTypeName = selectedAnchorData.AnchorType,
                            ConnectionStyleID = selectedAnchorData.ConnectionStyleId
                        };
                        // The insert family is always replaced for cast-in-place bolts, even when
                        // the row's InsertFamilyName is null.
                        _rectangularSlabBusinessObject.SelectedInsertFamilyType = new InsertFamilyType()
                        {
                            InsertFamilyId = selectedAnchorData.InsertFamilyId,
                            InsertFamilyName = selectedAnchorData.InsertFamilyName
                        };
                        _rectangularSlabBusinessObject.SelectedInsertMaterialType = new InsertMaterialType()
                        {
                            ProductMaterial = selectedAnchorData.Material,
                            ProductMaterialforReport = selectedAnchorData.Material,
                            MaterialGrade = selectedAnchorData.MaterialGrade
                        };

                        // The insert size's cast-in-place bolt property ends up referencing the
                        // record read from the anchor row.
                        _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt = cip;

                    }

                    else
                    {

                        // The remaining cast-in-place families use a separate property record.
                        // That record stores Hmin, Cmin and SminC directly, so the minimums are
                        // read rather than computed.
                        var cipanchor = selectedAnchorData.CIPAdditionalProperties;
                        // Hef uses the same formula as the bolt families: embedment minus
                        // DistanceH, with a null DistanceH counting as 0, rounded to 3 decimals.
                        _rectangularSlabBusinessObject.Hef = Math.Round(((double.Parse(selectedAnchorData.Embedment, NumberStyles.AllowDecimalPoint)) - ((double?)cipanchor.DistanceH ?? 0.0)), 3);
                        _rectangularSlabBusinessObject.Hmin = (cipanchor.Hmin);
                        _rectangularSlabBusinessObject.A_Cmin = (cipanchor.Cmin);
                        // Minimum spacing comes from SminC, and no comparison with any other
                        // spacing value is made in this branch.
                        _rectangularSlabBusinessObject.A_Smin = (cipanchor.SminC);
                        _rectangularSlabBusinessObject.InitialEmbedment = selectedAnchorData.InitialEmbedment;
                        _rectangularSlabBusinessObject.SelectedInsertSize = new InsertSize()
                        {
                            AnchorFamilyId = selectedAnchorData.AnchorFamilyId,
                            DisplayNominalDiameter = selectedAnchorData.CIPAdditionalProperties.DisplayNominalDiameter,
                            InsertFamilyId = selectedAnchorData.CIPAdditionalProperties.InsertFamilyID,
                            MaterialYield = selectedAnchorData.CIPAdditionalProperties.MaterialYield,
                            NominalDiameter = selectedAnchorData.CIPAdditionalProperties.NominalDiameter
                        };
                        // The approval start date is taken from the record's IssuedDate, while the
                        // end date and revision come from the approval fields.
                        _rectangularSlabBusinessObject.SelectedAnchor = new AnchorFamily()
                        {
                            AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                            AnchorFamilyName = selectedAnchorData.AnchorFamily,
                            AnchorBrandId = selectedAnchorData.AnchorBrandId,
                            AnchorBrandName = selectedAnchorData.AnchorBrand,
                            AnchorGroupId = selectedAnchorData.AnchorGroupId,
                            AnchorGroupName = selectedAnchorData.AnchorGroup,
                            AnchorTypeID = selectedAnchorData.AnchorTypeId,
                            AnchorTypeName = selectedAnchorData.AnchorType,
                            OrganizationAbbreviation = selectedAnchorData.CIPAdditionalProperties.OrganizationAbbreviation,
                            ApprovalReportNumber = selectedAnchorData.CIPAdditionalProperties.Approval,
                            ApprovalStartDate = selectedAnchorData.CIPAdditionalProperties.IssuedDate,
                            ApprovalEndDate = selectedAnchorData.CIPAdditionalProperties.ApprovalEndDate,
                            ApprovalDateRevision = selectedAnchorData.CIPAdditionalProperties.ApprovalDateRevision
                        };
                        // As in group 2, the abbreviation is used as is, with no tab stripping.
                        _rectangularSlabBusinessObject.Approval = _rectangularSlabBusinessObject.SelectedAnchor.OrganizationAbbreviation
                                                                                + " " + _rectangularSlabBusinessObject.SelectedAnchor.ApprovalReportNumber;
                        // A MinValue issued date or end date leaves the clone's existing validity
                        // date in place.
                        if (_rectangularSlabBusinessObject.SelectedAnchor.ApprovalStartDate != DateTime.MinValue)
                        {
                            _rectangularSlabBusinessObject.ValidFromDate = _rectangularSlabBusinessObject.SelectedAnchor.ApprovalStartDate;
                        }
                        if (_rectangularSlabBusinessObject.SelectedAnchor.ApprovalEndDate != DateTime.MinValue)
                        {
                            _rectangularSlabBusinessObject.ValidToDate = _rectangularSlabBusinessObject.SelectedAnchor.ApprovalEndDate;
                        }
                        _rectangularSlabBusinessObject.SelectedAnchorMaterial = new AnchorMaterial()
                        {
                            AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                            AnchorFamilyName = selectedAnchorData.AnchorFamily,
                            AnchorTypeId = selectedAnchorData.AnchorTypeId,
                            AnchorTypeName = selectedAnchorData.AnchorType,
                            MaterialID = selectedAnchorData.MaterialID,
                            MaterialGrade = selectedAnchorData.MaterialGrade,
                            MaterialType = selectedAnchorData.CIPAdditionalProperties.MaterialType,
                            MaterialClassName = selectedAnchorData.CIPAdditionalProperties.MaterialClassName
                        };
                        _rectangularSlabBusinessObject.SelectedAnchorSize = new AnchorSize()
                        {
                            AnchorDiameter = selectedAnchorData.Diameter,
                            AnchorDisplaySize = selectedAnchorData.AnchorDisplaySize,
                            AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                            AnchorFamilyName = selectedAnchorData.AnchorFamily,
                            AnchorGroupId = selectedAnchorData.AnchorGroupId,
                            AnchorGroupName = selectedAnchorData.AnchorGroup,
                            AnchorTypeID = selectedAnchorData.AnchorTypeId,
                            AnchorTypeName = selectedAnchorData.AnchorType,
                            ConnectionStyleID = selectedAnchorData.ConnectionStyleId
                        };
                        _rectangularSlabBusinessObject.SelectedInsertFamilyType = new InsertFamilyType()
                        {
                            InsertFamilyId = selectedAnchorData.InsertFamilyId,
                            InsertFamilyName = selectedAnchorData.InsertFamilyName
                        };
                        _rectangularSlabBusinessObject.SelectedInsertMaterialType = new InsertMaterialType()
                        {
                            ProductMaterial = selectedAnchorData.Material,
                            ProductMaterialforReport = selectedAnchorData.Material,
                            MaterialGrade = selectedAnchorData.MaterialGrade
                        };
                        // This record is attached to the anchor size, not to the insert size as
                        // for the bolt families.
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = cipanchor;

                    }
                }
            }
            // The clone is returned with all the changes made above. For an anchor group outside 1
            // to 3, or a group whose property set is null, only the 3D-model step has touched it.
            return _rectangularSlabBusinessObject;
        }
        catch (Exception ex)
        {
            // Any failure is only logged here. Callers receive null and must check for it before
            // building a report.
            applicationLogger.ErrorAsync("Error in GetBusinessObjectforAttahedReport()", ex);
            return null;
        }
    }

    #endregion //private and protected methods
}
