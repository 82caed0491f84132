/*
 * Builds a report-ready copy of the shared base-mounted business object, filled in with the data
 * of one anchor row picked in the calculate-all view. GetBusinessObjectforAttahedReportBME clones
 * BaseMounted.Instance._baseMountedBusinessObject and calls Get3DModelforReportsBME on the clone.
 * It then branches on the row's AnchorGroupId: group 1 reads the mechanical properties, group 2
 * the adhesive properties, and group 3 either the cast-in-place bolt properties or the CIP
 * properties, depending on the family id. Limits, approval text, validity dates and the selected
 * anchor, material, size and insert objects are written to the clone, while settings such as
 * thickness, hole condition, torque flags and covers are still read from the shared instance. Any
 * exception is logged and turns the result into null.
 */
using BusinessObjects.BusinessObjects;
using DevExpress.Mvvm;
using DevExpress.Xpo;
using RestSharp;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using DevExpress.Data;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel;
using InsertSize = global::DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSize;

public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
{
    /// <summary>
    /// Returns the filled clone for the given row, or null if any step throws. Rows whose
    /// AnchorGroupId is not 1, 2 or 3 come back with only the clone and 3D-model steps applied.
    /// </summary>
    private BaseMountedBusinessObject GetBusinessObjectforAttahedReportBME(AnchorData selectedAnchorData)
    {
        try
        {
            // Every assignment below goes to this clone. Every lookup of thickness, hole
            // condition, torque flags and covers still reads
            // BaseMounted.Instance._baseMountedBusinessObject.
            var baseMountedBusinessObject = ObjectCopier.Clone(BaseMounted.Instance._baseMountedBusinessObject);
            // Runs on the clone before any anchor fields are set, so the model step sees the
            // shared object's values rather than the ones for this row.
            Get3DModelforReportsBME(baseMountedBusinessObject);
            // Group 1 uses MechanicalAdditionalProperties and MechanicalAdditionalPropertiesList;
            // groups 2 and 3 below each use their own property objects.
            if (selectedAnchorData.AnchorGroupId == 1)
            {
                // Without MechanicalAdditionalProperties nothing in this group is filled in, and
                // the clone is returned with the shared object's anchor fields.
                if (selectedAnchorData != null && selectedAnchorData.MechanicalAdditionalProperties != null)
                {
                    baseMountedBusinessObject.Hef = selectedAnchorData.Hef;
                    // An empty list skips the four-step search below and takes Hmin, Cmin and Smin
                    // straight from the row.
                    if (selectedAnchorData.MechanicalAdditionalPropertiesList.Count > 0)
                    {
                        // First choice is the row with the same nominal embedment whose Hmin
                        // equals the base material thickness exactly. Embedment is parsed with the
                        // current culture and only a decimal point allowed, so a sign, thousands
                        // separator or surrounding spaces throw and the method returns null.
                        var matchData = selectedAnchorData.MechanicalAdditionalPropertiesList.FirstOrDefault(t =>
                          t.EmbedmentNominal == double.Parse(selectedAnchorData.Embedment, NumberStyles.AllowDecimalPoint) && BaseMounted.Instance._baseMountedBusinessObject.BaseMaterialThickness == t.Hmin);
                        if (matchData == null )
                        {
                            // Second choice is the largest Hmin still below the thickness. For
                            // example, with a thickness of 6 and rows with Hmin 4, 5 and 8, the
                            // row with Hmin 5 is picked.
                            matchData = selectedAnchorData.MechanicalAdditionalPropertiesList.Where(t => t.EmbedmentNominal == double.Parse(selectedAnchorData.Embedment, NumberStyles.AllowDecimalPoint) && BaseMounted.Instance._baseMountedBusinessObject.BaseMaterialThickness > t.Hmin).OrderByDescending(X => X.Hmin).FirstOrDefault();
                        }
                        if (matchData == null)
                        {
                            // Third choice, used only when no Hmin is below the thickness, is the
                            // smallest Hmin above it. For example, with a thickness of 3 and rows
                            // with Hmin 4, 5 and 8, the row with Hmin 4 is picked.
                            matchData = selectedAnchorData.MechanicalAdditionalPropertiesList.Where(t => t.EmbedmentNominal == double.Parse(selectedAnchorData.Embedment, NumberStyles.AllowDecimalPoint) && BaseMounted.Instance._baseMountedBusinessObject.BaseMaterialThickness < t.Hmin).OrderBy(X => X.Hmin).FirstOrDefault();
                        }
                        if (matchData == null)
                        {
                            // Last choice is any row with the same nominal embedment, whatever its
                            // Hmin.
                            matchData = selectedAnchorData.MechanicalAdditionalPropertiesList.FirstOrDefault(t =>
                               t.EmbedmentNominal == double.Parse(selectedAnchorData.Embedment, NumberStyles.AllowDecimalPoint));
                        }
                        // A null here means no row shares the embedment, so the values fall back
                        // to the row's own Hmin, Cmin and Smin.
                        if (matchData != null)
                        {
                            baseMountedBusinessObject.Hmin = matchData.Hmin;
                            // When CminS or Smin is zero, Math.Min would pick that zero, so Cmin
                            // is paired with SminC instead. Otherwise each limit is the smaller of
                            // its pair. For example, Cmin 3 and CminS 2.5 give A_Cmin 2.5.
                            if (matchData.CminS == 0 || matchData.Smin == 0)
                            {
                                baseMountedBusinessObject.A_Cmin = matchData.Cmin;
                                baseMountedBusinessObject.A_Smin = matchData.SminC;
                            }
                            else
                            {
                                baseMountedBusinessObject.A_Cmin = Math.Min(matchData.Cmin, matchData.CminS);
                                baseMountedBusinessObject.A_Smin = Math.Min(matchData.Smin, matchData.SminC);
                            }
                        }
                        else
                        {
                            baseMountedBusinessObject.Hmin = selectedAnchorData.Hmin;
                            baseMountedBusinessObject.A_Cmin = selectedAnchorData.Cmin;
                            baseMountedBusinessObject.A_Smin = selectedAnchorData.Smin;
                        }
                    }
                    else
                    {
                        baseMountedBusinessObject.Hmin = selectedAnchorData.Hmin;
                        baseMountedBusinessObject.A_Cmin = selectedAnchorData.Cmin;
                        baseMountedBusinessObject.A_Smin = selectedAnchorData.Smin;
                    }
                    // Writes the embedment into the Name of the SelectedHnom object held by the
                    // clone rather than replacing that object.
                    baseMountedBusinessObject.SelectedHnom.Name = selectedAnchorData.Embedment.ToString();
                    baseMountedBusinessObject.InitialEmbedment = selectedAnchorData.InitialEmbedment;
                    // In this group the family id comes from
                    // MechanicalAdditionalProperties.AnchorFamilyID. The material and insert size
                    // below use the row's AnchorFamilyId instead.
                    baseMountedBusinessObject.SelectedAnchor = new AnchorFamily()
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
                        ApprovalDateRevision = selectedAnchorData.MechanicalAdditionalProperties.ApprovalDateRevision
                    };
                    // The approval label is the organization abbreviation with tab characters
                    // removed, a space, then the report number. For example, "ABC\t" and "123"
                    // give "ABC 123".
                    baseMountedBusinessObject.Approval = baseMountedBusinessObject.SelectedAnchor.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + baseMountedBusinessObject.SelectedAnchor.ApprovalReportNumber;
                    // DateTime.MinValue counts as an unset date. In that case the clone keeps the
                    // ValidFromDate it was copied with; the same rule applies to ValidToDate
                    // below.
                    if (baseMountedBusinessObject.SelectedAnchor.ApprovalStartDate != DateTime.MinValue)
                    {
                        baseMountedBusinessObject.ValidFromDate = baseMountedBusinessObject.SelectedAnchor.ApprovalStartDate;
                    }
                    if (baseMountedBusinessObject.SelectedAnchor.ApprovalEndDate != DateTime.MinValue)
                    {
                        baseMountedBusinessObject.ValidToDate = baseMountedBusinessObject.SelectedAnchor.ApprovalEndDate;
                    }
                    // The material type and class name come from the mechanical properties; the
                    // other fields come from the row.
                    baseMountedBusinessObject.SelectedAnchorMaterial = new AnchorMaterial()
                    {
                        AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                        AnchorFamilyName = selectedAnchorData.AnchorFamily,
                        AnchorTypeId = selectedAnchorData.AnchorTypeId,
                        AnchorTypeName = selectedAnchorData.AnchorType,
                        MaterialID = selectedAnchorData.MaterialID,
                        MaterialGrade = selectedAnchorData.MaterialGrade,
                        MaterialType = selectedAnchorData.MechanicalAdditionalProperties.MaterialType,
                        MaterialClassName = selectedAnchorData.MechanicalAdditionalProperties.MaterialClassName,
                    };
                    // The anchor diameter here is taken from the mechanical properties. The
                    // adhesive and cast-in-place branches use the row's Diameter instead.
                    baseMountedBusinessObject.SelectedAnchorSize = new AnchorSize()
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
                    baseMountedBusinessObject.SelectedInsertFamilyType = new InsertFamilyType()
                    {
                        InsertFamilyId = selectedAnchorData.InsertFamilyId,
                        InsertFamilyName = selectedAnchorData.InsertFamilyName,
                    };
                    // Material is written to both ProductMaterial and ProductMaterialforReport, so
                    // both show the same text.
                    baseMountedBusinessObject.SelectedInsertMaterialType = new InsertMaterialType()
                    {
                        ProductMaterial = selectedAnchorData.Material,
                        ProductMaterialforReport = selectedAnchorData.Material,
                        MaterialGrade = selectedAnchorData.MaterialGrade,
                    };
                    baseMountedBusinessObject.SelectedInsertSize = new InsertSize()
                    {
                        AnchorFamilyId = selectedAnchorData.AnchorFamilyId,
                        DisplayNominalDiameter = selectedAnchorData.MechanicalAdditionalProperties.DisplayNominalDiameter,
                        InsertFamilyId = selectedAnchorData.MechanicalAdditionalProperties.InsertFamilyID,
                        MaterialYield = selectedAnchorData.MechanicalAdditionalProperties.MaterialYield,
                        NominalDiameter = selectedAnchorData.MechanicalAdditionalProperties.NominalDiameter,
                    };

                    // Splits the report material text at double-quote characters and rebuilds it
                    // as part 0, a quote, " Ø ", then part 1. For example, A"B becomes A" Ø B.
                    // Text after a second quote is not used.
                    var Anchor = selectedAnchorData.MechanicalAdditionalProperties.AnchorMaterialForReport;
                    var Anchorname = Anchor.Split('"');
                    baseMountedBusinessObject.AnchorMaterialforReport1 = Anchorname[0] + "\"" + " Ø " + Anchorname[1];

                    // Mechanical groups attach their property object to the anchor size. The
                    // adhesive group attaches its object to the insert size instead.
                    baseMountedBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors =
                        selectedAnchorData.MechanicalAdditionalProperties;
                    baseMountedBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Kcr =
                        selectedAnchorData.MechanicalAdditionalProperties.Kcr;
                }
            }
            else if (selectedAnchorData.AnchorGroupId == 2)
            {
                // Without AdhesiveAdditionalProperties nothing in this group is filled in, and the
                // clone is returned with the shared object's anchor fields.
                if (selectedAnchorData != null && selectedAnchorData.AdhesiveAdditionalProperties != null)
                {
                    baseMountedBusinessObject.Hef = selectedAnchorData.Hef;
                    // Picks the adhesive row whose HoleConditionID equals the shared object's
                    // selected hole condition, converted to an int.
                    var drillBitData = selectedAnchorData.AdhesiveAdditionalPropertiesList.FirstOrDefault(
                        x => x.HoleConditionID == Convert.ToInt32(BaseMounted.Instance._baseMountedBusinessObject.SelectedHoleCondition.Value));
                    if (drillBitData == null)
                    {
                        // With no matching hole condition, the first row is used. An empty list
                        // makes this index throw, which the catch turns into a null result.
                        drillBitData = selectedAnchorData.AdhesiveAdditionalPropertiesList[0];
                    }
                    if (drillBitData != null)
                    {
                        // The shared object's reduced-torque flag chooses between EdgeMinReduced
                        // and EdgeMin for the edge limit. The spacing limit is SpacingMin either
                        // way.
                        if (BaseMounted.Instance._baseMountedBusinessObject.IsReducedTorque)
                        {
                            baseMountedBusinessObject.A_Cmin = drillBitData.EdgeMinReduced;
                        }
                        else
                        {
                            baseMountedBusinessObject.A_Cmin = drillBitData.EdgeMin;
                        }
                        baseMountedBusinessObject.A_Smin = drillBitData.SpacingMin;
                        // Hmin is not read from a table here. It comes from
                        // Utility.Calc_Hmins_ADH, given the drill bit id, the parsed embedment and
                        // the nominal diameter.
                        baseMountedBusinessObject.Hmin = DataAccess.Helper.Utility.Calc_Hmins_ADH(drillBitData.DrillBitID, double.Parse(selectedAnchorData.Embedment, NumberStyles.AllowDecimalPoint), drillBitData.NominalDiameter);
                    }
                    else
                    {
                        baseMountedBusinessObject.Hmin = selectedAnchorData.Hmin;
                        baseMountedBusinessObject.A_Cmin = selectedAnchorData.Cmin;
                        baseMountedBusinessObject.A_Smin = selectedAnchorData.Smin;
                    }
                    baseMountedBusinessObject.SelectedHnom.Name = selectedAnchorData.Embedment.ToString();
                    baseMountedBusinessObject.InitialEmbedment = selectedAnchorData.InitialEmbedment;
                    // In this group the insert size is built before SelectedAnchor, because the
                    // adhesive properties are attached to it at the end of the branch.
                    baseMountedBusinessObject.SelectedInsertSize = new InsertSize()
                    {
                        AnchorFamilyId = selectedAnchorData.AnchorFamilyId,
                        DisplayNominalDiameter = selectedAnchorData.AdhesiveAdditionalProperties.DisplayNominalDiameter,
                        InsertFamilyId = selectedAnchorData.AdhesiveAdditionalProperties.InsertFamilyID,
                        MaterialYield = selectedAnchorData.AdhesiveAdditionalProperties.MaterialYield,
                        NominalDiameter = selectedAnchorData.AdhesiveAdditionalProperties.NominalDiameter,
                    };
                    baseMountedBusinessObject.SelectedAnchor = new AnchorFamily()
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
                        ApprovalDateRevision = selectedAnchorData.AdhesiveAdditionalProperties.ApprovalDateRevision
                    };


                    // Same approval label and date rule as the mechanical group, read from the
                    // adhesive properties.
                    baseMountedBusinessObject.Approval = baseMountedBusinessObject.SelectedAnchor.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + baseMountedBusinessObject.SelectedAnchor.ApprovalReportNumber;
                    if (baseMountedBusinessObject.SelectedAnchor.ApprovalStartDate != DateTime.MinValue)
                    {
                        baseMountedBusinessObject.ValidFromDate = baseMountedBusinessObject.SelectedAnchor.ApprovalStartDate;
                    }
                    if (baseMountedBusinessObject.SelectedAnchor.ApprovalEndDate != DateTime.MinValue)
                    {
                        baseMountedBusinessObject.ValidToDate = baseMountedBusinessObject.SelectedAnchor.ApprovalEndDate;
                    }
                    baseMountedBusinessObject.SelectedAnchorMaterial = new AnchorMaterial()
                    {
                        AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                        AnchorFamilyName = selectedAnchorData.AnchorFamily,
                        AnchorTypeId = selectedAnchorData.AnchorTypeId,
                        AnchorTypeName = selectedAnchorData.AnchorType,
                        MaterialID = selectedAnchorData.MaterialID,
                        MaterialGrade = selectedAnchorData.MaterialGrade,
                        MaterialType = selectedAnchorData.AdhesiveAdditionalProperties.MaterialType,
                        MaterialClassName = selectedAnchorData.AdhesiveAdditionalProperties.MaterialClassName,
                    };
                    // The anchor diameter here is the row's Diameter, not a value from the
                    // adhesive properties.
                    baseMountedBusinessObject.SelectedAnchorSize = new AnchorSize()
                    {
                        AnchorDiameter = selectedAnchorData.Diameter,
                        AnchorDisplaySize = selectedAnchorData.AnchorDisplaySize,
                        AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                        AnchorFamilyName = selectedAnchorData.AnchorFamily,
                        AnchorGroupId = selectedAnchorData.AnchorGroupId,
                        AnchorGroupName = selectedAnchorData.AnchorGroup,
                        AnchorTypeID = selectedAnchorData.AnchorTypeId,
                        AnchorTypeName = selectedAnchorData.AnchorType,
                        ConnectionStyleID = selectedAnchorData.ConnectionStyleId,
                    };
                    baseMountedBusinessObject.SelectedInsertFamilyType = new InsertFamilyType()
                    {
                        InsertFamilyId = selectedAnchorData.InsertFamilyId,
                        InsertFamilyName = selectedAnchorData.InsertFamilyName,
                    };
                    baseMountedBusinessObject.SelectedInsertMaterialType = new InsertMaterialType()
                    {
                        ProductMaterial = selectedAnchorData.Material,
                        ProductMaterialforReport = selectedAnchorData.Material,
                        MaterialGrade = selectedAnchorData.MaterialGrade,
                    };
                    // Attaches the whole adhesive property object to the insert size built earlier
                    // in this branch.
                    baseMountedBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors =
                        selectedAnchorData.AdhesiveAdditionalProperties;
                }
            }
            else if (selectedAnchorData.AnchorGroupId == 3)
            {
                if (selectedAnchorData != null)
                {
                    // The embedment is parsed once and then used by both sub-branches to derive
                    // Hef. A parse failure sends the method to the catch and a null result.
                    double embedmentDouble = double.Parse(selectedAnchorData.Embedment, NumberStyles.AllowDecimalPoint);
                    // Rows from these four family ids use CastInPlaceBoltAdditionalProperties and
                    // derive their limits. Every other family in group 3 uses
                    // CIPAdditionalProperties with table values.
                    if (selectedAnchorData.AnchorFamilyId == 20 ||
                        selectedAnchorData.AnchorFamilyId == 36 ||
                        selectedAnchorData.AnchorFamilyId == 37 ||
                        selectedAnchorData.AnchorFamilyId == 38)
                    {
                        var castInPlaceBoltData = selectedAnchorData.CastInPlaceBoltAdditionalProperties;
                        if (BaseMounted.Instance._baseMountedBusinessObject.IsTorquedAnchor)
                        {
                            // For a torqued anchor, both limits are six nominal diameters. For
                            // example, a diameter of 0.75 gives 4.5 for A_Cmin and A_Smin.
                            baseMountedBusinessObject.A_Cmin = 6 * castInPlaceBoltData.NominalDiameter;
                            baseMountedBusinessObject.A_Smin = 6 * castInPlaceBoltData.NominalDiameter;
                        }
                        else
                        {
                            // Otherwise the edge limit is the shared cover edge plus half of
                            // DistanceC, and spacing is four diameters. For example, cover 1.5,
                            // DistanceC 2 and diameter 0.75 give A_Cmin 2.5 and A_Smin 3.
                            baseMountedBusinessObject.A_Cmin = BaseMounted.Instance._baseMountedBusinessObject.CoverEdge + 0.5 * castInPlaceBoltData.DistanceC;
                            baseMountedBusinessObject.A_Smin = 4 * castInPlaceBoltData.NominalDiameter;
                        }
                        // For example, embedment 6 and cover base 1.5 give an Hmin of 7.5, rounded
                        // to two places.
                        baseMountedBusinessObject.Hmin = Math.Round(embedmentDouble + BaseMounted.Instance._baseMountedBusinessObject.CoverBase, 2); // 'hmin' => embedment + cover base
                        // For example, embedment 6 and DistanceH 0.5 give an Hef of 5.5, rounded
                        // to three places.
                        baseMountedBusinessObject.Hef = Math.Round(embedmentDouble - castInPlaceBoltData.DistanceH, 3); // -'DistanceH'=>'rod length'(embedment length)
                        baseMountedBusinessObject.InitialEmbedment = selectedAnchorData.InitialEmbedment;
                        baseMountedBusinessObject.SelectedInsertSize = new InsertSize()
                        {
                            AnchorFamilyId = selectedAnchorData.AnchorFamilyId,
                            DisplayNominalDiameter = selectedAnchorData.CastInPlaceBoltAdditionalProperties.DisplayNominalDiameter,
                            InsertFamilyId = selectedAnchorData.CastInPlaceBoltAdditionalProperties.InsertFamilyID,
                            MaterialYield = selectedAnchorData.CastInPlaceBoltAdditionalProperties.MaterialYield,
                            NominalDiameter = selectedAnchorData.CastInPlaceBoltAdditionalProperties.NominalDiameter,
                        };
                        // Builds a new bolt-properties object holding a selection of the fields of
                        // castInPlaceBoltData.
                        baseMountedBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt =
                             new InsertSizeAdditionalPropertiesForCastInPlaceBolt()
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
                        // This initializer sets no approval dates, so the two date checks below
                        // compare whatever AnchorFamily holds by default.
                        baseMountedBusinessObject.SelectedAnchor = new AnchorFamily()
                        {
                            AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                            AnchorFamilyName = selectedAnchorData.AnchorFamily,
                            AnchorBrandId = selectedAnchorData.AnchorBrandId,
                            AnchorBrandName = selectedAnchorData.AnchorBrand,
                            AnchorGroupId = selectedAnchorData.AnchorGroupId,
                            AnchorGroupName = selectedAnchorData.AnchorGroup,
                            AnchorTypeID = selectedAnchorData.AnchorTypeId,
                            AnchorTypeName = selectedAnchorData.AnchorType,
                            OrganizationAbbreviation = selectedAnchorData.CastInPlaceBoltAdditionalProperties.OrganizationAbbreviation,
                            ApprovalReportNumber = selectedAnchorData.CastInPlaceBoltAdditionalProperties.Approval,

                        };
                        // The null-conditional Replace lets a missing abbreviation produce a label
                        // of just a space and the report number instead of throwing.
                        baseMountedBusinessObject.Approval = baseMountedBusinessObject.SelectedAnchor.OrganizationAbbreviation?.Replace("\t", string.Empty) + " " + baseMountedBusinessObject.SelectedAnchor.ApprovalReportNumber;
                        if (baseMountedBusinessObject.SelectedAnchor.ApprovalStartDate != DateTime.MinValue)
                        {
                            baseMountedBusinessObject.ValidFromDate = baseMountedBusinessObject.SelectedAnchor.ApprovalStartDate;
                        }
                        if (baseMountedBusinessObject.SelectedAnchor.ApprovalEndDate != DateTime.MinValue)
                        {
                            baseMountedBusinessObject.ValidToDate = baseMountedBusinessObject.SelectedAnchor.ApprovalEndDate;
                        }

                        baseMountedBusinessObject.SelectedAnchorMaterial = new AnchorMaterial()
                        {
                            AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                            AnchorFamilyName = selectedAnchorData.AnchorFamily,
                            AnchorTypeId = selectedAnchorData.AnchorTypeId,
                            AnchorTypeName = selectedAnchorData.AnchorType,
                            MaterialID = selectedAnchorData.MaterialID,
                            MaterialGrade = selectedAnchorData.MaterialGrade,
                            MaterialType = selectedAnchorData.CastInPlaceBoltAdditionalProperties.MaterialType,
                            MaterialClassName = selectedAnchorData.CastInPlaceBoltAdditionalProperties.MaterialClassName,
                        };
                        baseMountedBusinessObject.SelectedAnchorSize = new AnchorSize()
                        {
                            AnchorDiameter = selectedAnchorData.Diameter,
                            AnchorDisplaySize = selectedAnchorData.AnchorDisplaySize,
                            AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                            AnchorFamilyName = selectedAnchorData.AnchorFamily,
                            AnchorGroupId = selectedAnchorData.AnchorGroupId,
                            AnchorGroupName = selectedAnchorData.AnchorGroup,
                            AnchorTypeID = selectedAnchorData.AnchorTypeId,
                            AnchorTypeName = selectedAnchorData.AnchorType,
                            ConnectionStyleID = selectedAnchorData.ConnectionStyleId,
                        };
                        baseMountedBusinessObject.SelectedInsertFamilyType = new InsertFamilyType()
                        {
                            InsertFamilyId = selectedAnchorData.InsertFamilyId,
                            InsertFamilyName = selectedAnchorData.InsertFamilyName,
                        };
                        baseMountedBusinessObject.SelectedInsertMaterialType = new InsertMaterialType()
                        {
                            ProductMaterial = selectedAnchorData.Material,
                            ProductMaterialforReport = selectedAnchorData.Material,
                            MaterialGrade = selectedAnchorData.MaterialGrade,
                        };
                        // Assigned after the object built above, so the returned clone holds
                        // castInPlaceBoltData itself in this property.
                        baseMountedBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt =
                           castInPlaceBoltData;
                    }
                    else
                    {
                        // In this sub-branch only Hef is derived; Hmin and both limits are copied
                        // from the CIP properties.
                        var cIPData = selectedAnchorData.CIPAdditionalProperties;
                        // For example, embedment 6 and DistanceH 1 give an Hef of 5, rounded to
                        // three places.
                        baseMountedBusinessObject.Hef = Math.Round(embedmentDouble - cIPData.DistanceH, 3); // embedmentDouble - 'DistanceH'=>'rod length'(embedment length)
                        baseMountedBusinessObject.Hmin = cIPData.Hmin;
                        baseMountedBusinessObject.A_Cmin = cIPData.Cmin; // Take 'Cmin' as it is
                        baseMountedBusinessObject.A_Smin = cIPData.SminC; // Take 'SminC' as it is
                        baseMountedBusinessObject.InitialEmbedment = selectedAnchorData.InitialEmbedment;
                        baseMountedBusinessObject.SelectedInsertSize = new InsertSize()
                        {
                            AnchorFamilyId = selectedAnchorData.AnchorFamilyId,
                            DisplayNominalDiameter = selectedAnchorData.CIPAdditionalProperties.DisplayNominalDiameter,
                            InsertFamilyId = selectedAnchorData.CIPAdditionalProperties.InsertFamilyID,
                            MaterialYield = selectedAnchorData.CIPAdditionalProperties.MaterialYield,
                            NominalDiameter = selectedAnchorData.CIPAdditionalProperties.NominalDiameter,
                        };
                        // ApprovalStartDate is taken from IssuedDate here, so the valid-from date
                        // below follows the issue date.
                        baseMountedBusinessObject.SelectedAnchor = new AnchorFamily()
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
                            ApprovalDateRevision = selectedAnchorData.CIPAdditionalProperties.ApprovalDateRevision,
                        };
                        // Same null-tolerant label as the cast-in-place bolt branch.
                        baseMountedBusinessObject.Approval = baseMountedBusinessObject.SelectedAnchor.OrganizationAbbreviation?.Replace("\t", string.Empty) + " " + baseMountedBusinessObject.SelectedAnchor.ApprovalReportNumber;
                        if (baseMountedBusinessObject.SelectedAnchor.ApprovalStartDate != DateTime.MinValue)
                        {
                            baseMountedBusinessObject.ValidFromDate = baseMountedBusinessObject.SelectedAnchor.ApprovalStartDate;
                        }
                        if (baseMountedBusinessObject.SelectedAnchor.ApprovalEndDate != DateTime.MinValue)
                        {
                            baseMountedBusinessObject.ValidToDate = baseMountedBusinessObject.SelectedAnchor.ApprovalEndDate;
                        }
                        baseMountedBusinessObject.SelectedAnchorMaterial = new AnchorMaterial()
                        {
                            AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                            AnchorFamilyName = selectedAnchorData.AnchorFamily,
                            AnchorTypeId = selectedAnchorData.AnchorTypeId,
                            AnchorTypeName = selectedAnchorData.AnchorType,
                            MaterialID = selectedAnchorData.MaterialID,
                            MaterialGrade = selectedAnchorData.MaterialGrade,
                            MaterialType = selectedAnchorData.CIPAdditionalProperties.MaterialType,
                            MaterialClassName = selectedAnchorData.CIPAdditionalProperties.MaterialClassName,
                        };
                        baseMountedBusinessObject.SelectedAnchorSize = new AnchorSize()
                        {
                            AnchorDiameter = selectedAnchorData.Diameter,
                            AnchorDisplaySize = selectedAnchorData.AnchorDisplaySize,
                            AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                            AnchorFamilyName = selectedAnchorData.AnchorFamily,
                            AnchorGroupId = selectedAnchorData.AnchorGroupId,
                            AnchorGroupName = selectedAnchorData.AnchorGroup,
                            AnchorTypeID = selectedAnchorData.AnchorTypeId,
                            AnchorTypeName = selectedAnchorData.AnchorType,
                            ConnectionStyleID = selectedAnchorData.ConnectionStyleId,
                        };
                        baseMountedBusinessObject.SelectedInsertFamilyType = new InsertFamilyType()
                        {
                            InsertFamilyId = selectedAnchorData.InsertFamilyId,
                            InsertFamilyName = selectedAnchorData.InsertFamilyName,
                        };
                        baseMountedBusinessObject.SelectedInsertMaterialType = new InsertMaterialType()
                        {
                            ProductMaterial = selectedAnchorData.Material,
                            ProductMaterialforReport = selectedAnchorData.Material,
                            MaterialGrade = selectedAnchorData.MaterialGrade,
                        };
                        // CIP properties are attached to the anchor size, unlike the cast-in-place
                        // bolt properties, which go to the insert size.
                        baseMountedBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors =
                        cIPData;
                    }
                }
            }

            // The clone is returned even when a group's null check skipped all the assignments, so
            // callers cannot tell a filled object from an unfilled one by nullness alone.
            return baseMountedBusinessObject;
        }
        catch (Exception ex)
        {
            // Every exception, including parse and index failures, ends here. It is logged and the
            // method returns null, so callers must handle a null business object.
            applicationLogger.ErrorAsync("Error in GetBusinessObjectforAttahedReportBME(): ", ex, null);
            return null;
        }
    }
}
