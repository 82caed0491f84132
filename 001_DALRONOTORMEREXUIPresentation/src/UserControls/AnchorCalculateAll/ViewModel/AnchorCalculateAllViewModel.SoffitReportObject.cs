/*
 * Builds a copy of the soffit-of-deck-member business object for a report and fills it from one
 * selected anchor row. The method clones the singleton's business object and passes the clone to
 * Get3DModelforReportsSODM. It then writes onto the clone the embedment, the edge, spacing and
 * thickness limits, the approval text and dates, and the selected anchor, material, size and
 * insert objects. AnchorGroupId picks the property block for these values: 1 reads
 * MechanicalAdditionalProperties, 2 reads AdhesiveAdditionalProperties, and 3 reads
 * CastInPlaceBoltAdditionalProperties or CIPAdditionalProperties depending on AnchorFamilyId. The
 * shared singleton is read for location, deck form, torque and cover settings but is not assigned
 * to here. Any exception is logged and turns into a null result.
 */
using DevExpress.Mvvm.UI.Native.ViewGenerator;
using DevExpress.Xpf.Editors;
using FontAwesome.WPF;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using Models = global::DALRONO.TORMEREX.BusinessLogic.Models;
    using InsertSize = global::DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSize;
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {

        /// <summary>
        /// Returns the filled clone, or null when any step throws. If AnchorGroupId is not 1, 2 or
        /// 3, or the group's property block is null, the clone comes back with only the 3D model
        /// step applied. Callers must handle a null return, because a missing row, an unparsable
        /// Embedment or a null property block inside a branch all end in the catch block.
        /// </summary>
        private SoffitOfDeckMemberBusinessObject GetBusinessObjectforAttahedReportSODM(BusinessObjects.BusinessObjects.AnchorData selectedAnchorData)
        {
            // Every assignment and lookup below sits inside this try. One failing read, such as a
            // null property block or a bad embedment string, therefore abandons the whole object
            // rather than returning a partly filled one.
            try
            {
                // All later assignments go to the object returned by ObjectCopier.Clone. After
                // this line the singleton instance is only read, for SelectedLocation,
                // SelectedBaseMaterialFormType, IsTorquedAnchor and CoverEdge.
                SoffitOfDeckMemberBusinessObject soffitOfDeckMemberBusinessObject = ObjectCopier.Clone(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject);
                // Runs on the clone before any per-anchor value below is assigned, so it receives
                // the clone in its state straight after Clone.
                Get3DModelforReportsSODM(soffitOfDeckMemberBusinessObject);
                // Group 1 takes its limits and approval data from MechanicalAdditionalProperties.
                // AnchorGroupId is read here before the null test on the next line, so a null
                // argument goes straight to the catch block and the method returns null.
                if (selectedAnchorData.AnchorGroupId == 1)
                {
                    // When the mechanical property block is missing, nothing from the row is
                    // applied and the clone is returned after the 3D model step only.
                    if (selectedAnchorData != null && selectedAnchorData.MechanicalAdditionalProperties != null)
                    {
                        soffitOfDeckMemberBusinessObject.Hef = selectedAnchorData.Hef;

                        // With an empty list, the lookup is skipped and the limits come from the
                        // row's own Hmin, Cmin and Smin.
                        if (selectedAnchorData.MechanicalAdditionalPropertiesList.Count > 0)
                        {
                            // Keeps rows whose EmbedmentNominal exactly equals Embedment parsed
                            // with the invariant culture and only a decimal point allowed, so
                            // "3.25" gives 3.25, while a sign or thousands separator makes Parse
                            // throw. It then sorts by Hmin descending and keeps rows with the
                            // singleton's HoleLocationID and a DeckSize no larger than
                            // FluteWidthLower. The last sort takes the largest DeckSize, and
                            // because LINQ ordering is stable, ties keep the larger Hmin first.
                            // Example: with FluteWidthLower 4.5 and rows (3, Hmin 4), (4.5, Hmin
                            // 5) and (4.5, Hmin 6), the row with DeckSize 4.5 and Hmin 6 wins.
                            var filteredRecord = selectedAnchorData.MechanicalAdditionalPropertiesList.Where(t => t.EmbedmentNominal == double.Parse(selectedAnchorData.Embedment, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture))
                                   .OrderByDescending(X => X.Hmin).ToList()
                                   .Where(t => t.HoleLocationID == DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation.Value).ToList()
                                   .Where(t => t.DeckSize <= DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedBaseMaterialFormType.FluteWidthLower)
                                   .OrderByDescending(x => x.DeckSize).FirstOrDefault();
                            // A matched row supplies all three limits together, with SminC used as
                            // the spacing limit. This keeps Hmin, Cmin and Smin from the same deck
                            // size and location.
                            if (filteredRecord != null)
                            {
                                soffitOfDeckMemberBusinessObject.Hmin = filteredRecord.Hmin;
                                soffitOfDeckMemberBusinessObject.A_Cmin = filteredRecord.Cmin;
                                soffitOfDeckMemberBusinessObject.A_Smin = filteredRecord.SminC;
                            }
                            else
                            {
                                // Without a match for this embedment, location and deck size, the
                                // row's own values are used unchanged.
                                soffitOfDeckMemberBusinessObject.Hmin = selectedAnchorData.Hmin;
                                soffitOfDeckMemberBusinessObject.A_Cmin = selectedAnchorData.Cmin;
                                soffitOfDeckMemberBusinessObject.A_Smin = selectedAnchorData.Smin;
                            }
                        }
                        else
                        {
                            // Same fallback as the unmatched case, used when the row carries no
                            // per-deck records at all.
                            soffitOfDeckMemberBusinessObject.Hmin = selectedAnchorData.Hmin;
                            soffitOfDeckMemberBusinessObject.A_Cmin = selectedAnchorData.Cmin;
                            soffitOfDeckMemberBusinessObject.A_Smin = selectedAnchorData.Smin;
                        }

                        // The clone may already carry an Hnom. A new one is created only when it
                        // does not.
                        if (soffitOfDeckMemberBusinessObject.SelectedHnom == null)
                        {
                            soffitOfDeckMemberBusinessObject.SelectedHnom = new Hnom
                            {
                                Name = selectedAnchorData.Embedment
                            };
                        }
                        // Whether the Hnom was cloned or just created, its Name ends up as the
                        // row's Embedment text.
                        if (soffitOfDeckMemberBusinessObject.SelectedHnom != null)
                        {
                            soffitOfDeckMemberBusinessObject.SelectedHnom.Name = selectedAnchorData.Embedment.ToString();
                        }

                        // InitialEmbedment is copied as is; no parsing or rounding is applied.
                        soffitOfDeckMemberBusinessObject.InitialEmbedment = selectedAnchorData.InitialEmbedment;
                        // SelectedAnchor is replaced, not merged. AnchorFamilyID here comes from
                        // MechanicalAdditionalProperties, while the material below uses the row's
                        // AnchorFamilyId. Approval number, organization and dates come from the
                        // mechanical block.
                        soffitOfDeckMemberBusinessObject.SelectedAnchor = new Models.CBP.AnchorFamily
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
                        // Tabs are stripped from the organization abbreviation, and the report
                        // number is joined with one space. For example, an abbreviation "ABC\t"
                        // and number "1234" give "ABC 1234". A null abbreviation throws here,
                        // which ends in a null result.
                        soffitOfDeckMemberBusinessObject.Approval = soffitOfDeckMemberBusinessObject.SelectedAnchor.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalReportNumber;
                        // DateTime.MinValue marks an absent date. In that case ValidFromDate keeps
                        // whatever the clone already had.
                        if (soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalStartDate != DateTime.MinValue)
                        {
                            soffitOfDeckMemberBusinessObject.ValidFromDate = soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalStartDate;
                        }
                        // Same rule for the end date: ValidToDate is overwritten only by a real
                        // date.
                        if (soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalEndDate != DateTime.MinValue)
                        {
                            soffitOfDeckMemberBusinessObject.ValidToDate = soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalEndDate;
                        }
                        // Material identity comes from the row, and MaterialType and
                        // MaterialClassName come from the mechanical block.
                        soffitOfDeckMemberBusinessObject.SelectedAnchorMaterial = new Models.CBP.AnchorMaterial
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
                        // For mechanical anchors the diameter is read from the property block. The
                        // adhesive and cast-in-place branches use the row's Diameter instead.
                        soffitOfDeckMemberBusinessObject.SelectedAnchorSize = new AnchorSize
                        {
                            AnchorDiameter = selectedAnchorData.MechanicalAdditionalProperties.AnchorDiameter,
                            AnchorDisplaySize = selectedAnchorData.AnchorDisplaySize,
                            AnchorFamilyID = selectedAnchorData.MechanicalAdditionalProperties.AnchorFamilyID,
                            AnchorFamilyName = selectedAnchorData.AnchorFamily,
                            AnchorGroupId = selectedAnchorData.AnchorGroupId,
                            AnchorGroupName = selectedAnchorData.AnchorGroup,
                            AnchorTypeID = selectedAnchorData.AnchorTypeId,
                            AnchorTypeName = selectedAnchorData.AnchorType,
                            ConnectionStyleID = selectedAnchorData.ConnectionStyleId,
                        };
                        // The insert family is rebuilt from the row's ID and name only.
                        soffitOfDeckMemberBusinessObject.SelectedInsertFamilyType = new InsertFamilyType
                        {
                            InsertFamilyId = selectedAnchorData.InsertFamilyId,
                            InsertFamilyName = selectedAnchorData.InsertFamilyName,
                        };
                        // ProductMaterial and ProductMaterialforReport both receive the row's
                        // Material text.
                        soffitOfDeckMemberBusinessObject.SelectedInsertMaterialType = new InsertMaterialType
                        {
                            ProductMaterial = selectedAnchorData.Material,
                            ProductMaterialforReport = selectedAnchorData.Material,
                            MaterialGrade = selectedAnchorData.MaterialGrade,

                        };
                        // The insert size takes its diameters, family and yield from the
                        // mechanical block. It must exist before any code dereferences
                        // SelectedInsertSize.
                        soffitOfDeckMemberBusinessObject.SelectedInsertSize = new InsertSize
                        {
                            AnchorFamilyId = selectedAnchorData.AnchorFamilyId,
                            DisplayNominalDiameter = selectedAnchorData.MechanicalAdditionalProperties.DisplayNominalDiameter,
                            InsertFamilyId = selectedAnchorData.MechanicalAdditionalProperties.InsertFamilyID,
                            MaterialYield = selectedAnchorData.MechanicalAdditionalProperties.MaterialYield,
                            NominalDiameter = selectedAnchorData.MechanicalAdditionalProperties.NominalDiameter,

                        };
                        // The mechanical property block is attached to the new AnchorSize built
                        // above. This line must come after that object is created, or the member
                        // access would throw.
                        soffitOfDeckMemberBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = selectedAnchorData.MechanicalAdditionalProperties;
                        soffitOfDeckMemberBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Kcr = selectedAnchorData.MechanicalAdditionalProperties.Kcr;
                    }
                }
                else if (selectedAnchorData.AnchorGroupId == 2) //Adhesive Anchors
                {
                    // The adhesive branch has no per-deck lookup; if its property block is null,
                    // nothing from the row is applied.
                    if (selectedAnchorData != null && selectedAnchorData.AdhesiveAdditionalProperties != null)
                    {

                        // Hef and all three limits are copied straight from the row. Location and
                        // flute width play no part for adhesive anchors.
                        soffitOfDeckMemberBusinessObject.Hef = selectedAnchorData.Hef;
                        soffitOfDeckMemberBusinessObject.Hmin = selectedAnchorData.Hmin;
                        soffitOfDeckMemberBusinessObject.A_Cmin = selectedAnchorData.Cmin;
                        soffitOfDeckMemberBusinessObject.A_Smin = selectedAnchorData.Smin;
                        // Same Hnom handling as the mechanical branch: create it only when absent,
                        // then set its Name to the Embedment text.
                        if (soffitOfDeckMemberBusinessObject.SelectedHnom == null)
                        {
                            soffitOfDeckMemberBusinessObject.SelectedHnom = new Hnom
                            {
                                Name = selectedAnchorData.Embedment
                            };
                        }
                        if (soffitOfDeckMemberBusinessObject.SelectedHnom != null)
                        {
                            soffitOfDeckMemberBusinessObject.SelectedHnom.Name = selectedAnchorData.Embedment.ToString();
                        }
                        // InitialEmbedment is copied unchanged from the row.
                        soffitOfDeckMemberBusinessObject.InitialEmbedment = selectedAnchorData.InitialEmbedment;
                        // SelectedInsertSize is built before SelectedAnchor in this branch. The
                        // last step of the branch hangs the adhesive block on it, so it has to
                        // exist by then.
                        soffitOfDeckMemberBusinessObject.SelectedInsertSize = new InsertSize
                        {
                            AnchorFamilyId = selectedAnchorData.AnchorFamilyId,
                            DisplayNominalDiameter = selectedAnchorData.AdhesiveAdditionalProperties.DisplayNominalDiameter,
                            InsertFamilyId = selectedAnchorData.AdhesiveAdditionalProperties.InsertFamilyID,
                            MaterialYield = selectedAnchorData.AdhesiveAdditionalProperties.MaterialYield,
                            NominalDiameter = selectedAnchorData.AdhesiveAdditionalProperties.NominalDiameter,

                        };
                        // Here AnchorFamilyID comes from the row, and the organization, report
                        // number and dates come from the adhesive block.
                        soffitOfDeckMemberBusinessObject.SelectedAnchor = new Models.CBP.AnchorFamily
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
                        // Tabs are removed from the abbreviation, then the report number is added
                        // after one space. A null abbreviation throws and leads to a null result.
                        soffitOfDeckMemberBusinessObject.Approval = soffitOfDeckMemberBusinessObject.SelectedAnchor.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalReportNumber;
                        // Only real dates replace the cloned validity dates; DateTime.MinValue
                        // means no date.
                        if (soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalStartDate != DateTime.MinValue)
                        {
                            soffitOfDeckMemberBusinessObject.ValidFromDate = soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalStartDate;
                        }
                        if (soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalEndDate != DateTime.MinValue)
                        {
                            soffitOfDeckMemberBusinessObject.ValidToDate = soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalEndDate;
                        }

                        // Row identity is combined with MaterialType and MaterialClassName from
                        // the adhesive block.
                        soffitOfDeckMemberBusinessObject.SelectedAnchorMaterial = new Models.CBP.AnchorMaterial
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
                        // The anchor diameter is taken from the row's Diameter rather than from
                        // the property block.
                        soffitOfDeckMemberBusinessObject.SelectedAnchorSize = new AnchorSize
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
                        // The insert family is rebuilt from the row.
                        soffitOfDeckMemberBusinessObject.SelectedInsertFamilyType = new InsertFamilyType
                        {
                            InsertFamilyId = selectedAnchorData.InsertFamilyId,
                            InsertFamilyName = selectedAnchorData.InsertFamilyName,
                        };
                        // The same Material text fills both the product and report material
                        // fields.
                        soffitOfDeckMemberBusinessObject.SelectedInsertMaterialType = new InsertMaterialType
                        {
                            ProductMaterial = selectedAnchorData.Material,
                            ProductMaterialforReport = selectedAnchorData.Material,
                            MaterialGrade = selectedAnchorData.MaterialGrade,

                        };
                        // Adhesive data is attached to the insert size. Mechanical data in group 1
                        // goes on the anchor size instead, so code reading the report object must
                        // look in the matching place.
                        soffitOfDeckMemberBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors = selectedAnchorData.AdhesiveAdditionalProperties;
                    }
                }

                else if (selectedAnchorData.AnchorGroupId == 3 && selectedAnchorData != null) //Cast in Place anchors
                {
                    // These four family IDs take the bolt path and read
                    // CastInPlaceBoltAdditionalProperties. Every other group-3 family uses
                    // CIPAdditionalProperties.
                    if (selectedAnchorData.AnchorFamilyId == 20 || selectedAnchorData.AnchorFamilyId == 36 || selectedAnchorData.AnchorFamilyId == 37 || selectedAnchorData.AnchorFamilyId == 38)
                    {
                        // Record is the bolt property block. A null block throws at its first use
                        // below, which ends in a null result.
                        var Record = selectedAnchorData.CastInPlaceBoltAdditionalProperties;
                        // Hef is the embedment minus DistanceH, rounded to three decimals, with a
                        // null DistanceH counted as 0. This Parse passes no culture, so the
                        // current culture decides the decimal separator. Example: embedment "5.5"
                        // and DistanceH 0.375 give 5.125.
                        soffitOfDeckMemberBusinessObject.Hef = Math.Round(double.Parse(selectedAnchorData.Embedment, System.Globalization.NumberStyles.AllowDecimalPoint) - ((double?)Record.DistanceH ?? 0), 3);
                        // Hmin comes from the row; only the edge and spacing limits are computed
                        // below.
                        soffitOfDeckMemberBusinessObject.Hmin = selectedAnchorData.Hmin;
                        // The torque flag on the shared singleton decides both limits. For
                        // example, with a NominalDiameter of 0.5, a torqued anchor gets 3.0 for
                        // both, and an untorqued one gets the singleton's CoverEdge as edge limit
                        // and 2.0 as spacing.
                        if(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.IsTorquedAnchor)
                        {
                            soffitOfDeckMemberBusinessObject.A_Cmin = 6 * Record.NominalDiameter;
                            soffitOfDeckMemberBusinessObject.A_Smin = 6 * Record.NominalDiameter;
                        }
                        else
                        {
                            // For untorqued bolts the edge limit equals the singleton's CoverEdge,
                            // while spacing stays four diameters.
                            soffitOfDeckMemberBusinessObject.A_Cmin = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.CoverEdge;
                            soffitOfDeckMemberBusinessObject.A_Smin = 4 * Record.NominalDiameter;
                        }
                        // The bolt path copies InitialEmbedment but does not touch SelectedHnom,
                        // so the Hnom keeps whatever the clone held.
                        soffitOfDeckMemberBusinessObject.InitialEmbedment = selectedAnchorData.InitialEmbedment;

                        // The insert size takes its diameters, family and yield from the bolt
                        // block.
                        soffitOfDeckMemberBusinessObject.SelectedInsertSize = new InsertSize
                        {
                            AnchorFamilyId = selectedAnchorData.AnchorFamilyId,
                            DisplayNominalDiameter = selectedAnchorData.CastInPlaceBoltAdditionalProperties.DisplayNominalDiameter,
                            InsertFamilyId = selectedAnchorData.CastInPlaceBoltAdditionalProperties.InsertFamilyID,
                            MaterialYield = selectedAnchorData.CastInPlaceBoltAdditionalProperties.MaterialYield,
                            NominalDiameter = selectedAnchorData.CastInPlaceBoltAdditionalProperties.NominalDiameter,

                        };
                        soffitOfDeckMemberBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt = new BusinessObjects.BusinessObjects.InsertSizeAdditionalPropertiesForCastInPlaceBolt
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
                            BearingArea =  selectedAnchorData.CastInPlaceBoltAdditionalProperties.BearingArea,
                        };
                        // This AnchorFamily gets no organization, report number or approval dates
                        // from the bolt block, so those members hold whatever AnchorFamily's
                        // initial values are.
                        soffitOfDeckMemberBusinessObject.SelectedAnchor = new Models.CBP.AnchorFamily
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
                        // No Replace call is made here. A null abbreviation or number is treated
                        // as empty by string concatenation, so this line cannot throw on them.
                        soffitOfDeckMemberBusinessObject.Approval = soffitOfDeckMemberBusinessObject.SelectedAnchor.OrganizationAbbreviation + " " + soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalReportNumber;
                        // If the dates keep DateTime's default, which equals DateTime.MinValue,
                        // these checks leave ValidFromDate and ValidToDate as cloned.
                        if (soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalStartDate != DateTime.MinValue)
                        {
                            soffitOfDeckMemberBusinessObject.ValidFromDate = soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalStartDate;
                        }
                        if (soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalEndDate != DateTime.MinValue)
                        {
                            soffitOfDeckMemberBusinessObject.ValidToDate = soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalEndDate;
                        }
                        // Material identity comes from the row, and type and class come from the
                        // bolt block.
                        soffitOfDeckMemberBusinessObject.SelectedAnchorMaterial = new Models.CBP.AnchorMaterial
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
                        // The anchor size uses the row's Diameter and identity fields.
                        soffitOfDeckMemberBusinessObject.SelectedAnchorSize = new AnchorSize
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
                        // The insert family is rebuilt from the row.
                        soffitOfDeckMemberBusinessObject.SelectedInsertFamilyType = new InsertFamilyType
                        {
                            InsertFamilyId = selectedAnchorData.InsertFamilyId,
                            InsertFamilyName = selectedAnchorData.InsertFamilyName,
                        };
                        // Material text fills both the product and report material fields.
                        soffitOfDeckMemberBusinessObject.SelectedInsertMaterialType = new InsertMaterialType
                        {
                            ProductMaterial = selectedAnchorData.Material,
                            ProductMaterialforReport = selectedAnchorData.Material,
                            MaterialGrade = selectedAnchorData.MaterialGrade,

                        };
                        // The bolt property block from the row is what SelectedInsertSize carries
                        // when the method returns.
                        soffitOfDeckMemberBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt = Record;
                    }
                    else
                    {
                        // Record is the CIP property block. Its NominalDiameter is needed in the
                        // fallback below, and the block itself is attached to the anchor size at
                        // the end.
                        var Record = selectedAnchorData.CIPAdditionalProperties;
                        // An Hnom is created only when the clone has none, and its Name is then
                        // set to the Embedment text.
                        if (soffitOfDeckMemberBusinessObject.SelectedHnom == null)
                        {
                            soffitOfDeckMemberBusinessObject.SelectedHnom = new Hnom
                            {
                                Name = selectedAnchorData.Embedment
                            };
                        }
                        if (soffitOfDeckMemberBusinessObject.SelectedHnom != null)
                        {
                            soffitOfDeckMemberBusinessObject.SelectedHnom.Name = selectedAnchorData.Embedment.ToString();
                        }

                        // Hef comes straight from the row here, unlike the bolt path, which
                        // derives it from the embedment.
                        soffitOfDeckMemberBusinessObject.Hef = selectedAnchorData.Hef;

                        // Unlike group 1, this Parse has no culture argument, and there is no
                        // Count check; an empty list simply yields null and uses the fallback.
                        // Rows must match the embedment and the singleton's hole location, and
                        // must have DeckSize within FluteWidthLower and Vsa and VsaEq both above
                        // zero. The largest DeckSize wins, and ties keep the higher Hmin because
                        // the earlier sort carries through a stable sort.
                        var filteredRecord = selectedAnchorData.CIPAdditionalPropertiesList.Where(t => t.EmbedmentNominal == double.Parse(selectedAnchorData.Embedment, System.Globalization.NumberStyles.AllowDecimalPoint)
                                && t.HoleLocationID == DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation.Value)
                           .OrderByDescending(X => X.Hmin).ToList()
                           .Where(t => t.HoleLocationID == DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation.Value).ToList()
                           .Where(t => t.DeckSize <= DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedBaseMaterialFormType.FluteWidthLower
                                && t.Vsa > 0
                                && t.VsaEq > 0)
                           .OrderByDescending(x => x.DeckSize).FirstOrDefault();
                        // A matched record sets all three limits from one deck-size row, with
                        // SminC as spacing.
                        if (filteredRecord != null)
                        {
                            soffitOfDeckMemberBusinessObject.Hmin = filteredRecord.Hmin;
                            soffitOfDeckMemberBusinessObject.A_Cmin = filteredRecord.Cmin;
                            soffitOfDeckMemberBusinessObject.A_Smin = filteredRecord.SminC;
                        }
                        else
                        {
                            // The fallback keeps the row's Hmin and applies the same torque rule
                            // as the bolt path. Torqued anchors get six diameters for edge and
                            // spacing. Untorqued anchors get CoverEdge for edge and four diameters
                            // for spacing.
                            soffitOfDeckMemberBusinessObject.Hmin = selectedAnchorData.Hmin;
                            if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.IsTorquedAnchor)
                            {
                                soffitOfDeckMemberBusinessObject.A_Cmin = 6 * Record.NominalDiameter;
                                soffitOfDeckMemberBusinessObject.A_Smin = 6 * Record.NominalDiameter;
                            }
                            else
                            {
                                soffitOfDeckMemberBusinessObject.A_Cmin = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.CoverEdge;
                                soffitOfDeckMemberBusinessObject.A_Smin = 4 * Record.NominalDiameter;
                            }

                        }
                        // InitialEmbedment is copied unchanged from the row.
                        soffitOfDeckMemberBusinessObject.InitialEmbedment = selectedAnchorData.InitialEmbedment;

                        // The insert size takes its diameters, family and yield from the CIP
                        // block.
                        soffitOfDeckMemberBusinessObject.SelectedInsertSize = new InsertSize
                        {
                            AnchorFamilyId = selectedAnchorData.AnchorFamilyId,
                            DisplayNominalDiameter = selectedAnchorData.CIPAdditionalProperties.DisplayNominalDiameter,
                            InsertFamilyId = selectedAnchorData.CIPAdditionalProperties.InsertFamilyID,
                            MaterialYield = selectedAnchorData.CIPAdditionalProperties.MaterialYield,
                            NominalDiameter = selectedAnchorData.CIPAdditionalProperties.NominalDiameter,

                        };

                        // Tabs are already stripped from the abbreviation here, and the start date
                        // comes from IssuedDate rather than an approval start field. The other
                        // approval values come from the CIP block.
                        soffitOfDeckMemberBusinessObject.SelectedAnchor = new Models.CBP.AnchorFamily
                        {
                            AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                            AnchorFamilyName = selectedAnchorData.AnchorFamily,
                            AnchorBrandId = selectedAnchorData.AnchorBrandId,
                            AnchorBrandName = selectedAnchorData.AnchorBrand,
                            AnchorGroupId = selectedAnchorData.AnchorGroupId,
                            AnchorGroupName = selectedAnchorData.AnchorGroup,
                            AnchorTypeID = selectedAnchorData.AnchorTypeId,
                            AnchorTypeName = selectedAnchorData.AnchorType,
                            OrganizationAbbreviation = selectedAnchorData.CIPAdditionalProperties.OrganizationAbbreviation.Replace("\t", string.Empty),
                            ApprovalReportNumber = selectedAnchorData.CIPAdditionalProperties.Approval,
                            ApprovalStartDate = selectedAnchorData.CIPAdditionalProperties.IssuedDate,
                            ApprovalEndDate = selectedAnchorData.CIPAdditionalProperties.ApprovalEndDate,
                            ApprovalDateRevision = selectedAnchorData.CIPAdditionalProperties.ApprovalDateRevision,
                        };
                        // Approval is again "abbreviation, space, report number". A null
                        // abbreviation would already have thrown in the initializer above.
                        soffitOfDeckMemberBusinessObject.Approval = soffitOfDeckMemberBusinessObject.SelectedAnchor.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalReportNumber;
                        // Only non-MinValue dates overwrite the cloned validity dates.
                        if (soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalStartDate != DateTime.MinValue)
                        {
                            soffitOfDeckMemberBusinessObject.ValidFromDate = soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalStartDate;
                        }
                        if (soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalEndDate != DateTime.MinValue)
                        {
                            soffitOfDeckMemberBusinessObject.ValidToDate = soffitOfDeckMemberBusinessObject.SelectedAnchor.ApprovalEndDate;
                        }
                        // Row identity is combined with type and class from the CIP block.
                        soffitOfDeckMemberBusinessObject.SelectedAnchorMaterial = new Models.CBP.AnchorMaterial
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
                        // The anchor size uses the row's Diameter and identity fields.
                        soffitOfDeckMemberBusinessObject.SelectedAnchorSize = new AnchorSize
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
                        // The insert family is rebuilt from the row.
                        soffitOfDeckMemberBusinessObject.SelectedInsertFamilyType = new InsertFamilyType
                        {
                            InsertFamilyId = selectedAnchorData.InsertFamilyId,
                            InsertFamilyName = selectedAnchorData.InsertFamilyName,
                        };
                        // The same Material text goes to both material fields.
                        soffitOfDeckMemberBusinessObject.SelectedInsertMaterialType = new InsertMaterialType
                        {
                            ProductMaterial = selectedAnchorData.Material,
                            ProductMaterialforReport = selectedAnchorData.Material,
                            MaterialGrade = selectedAnchorData.MaterialGrade,

                        };
                        // CIP data is attached to the anchor size, while bolt and adhesive data go
                        // on the insert size. The member is dereferenced here, so the AnchorSize
                        // must be built first.
                        soffitOfDeckMemberBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = Record;
                    }


                }
                // The object returned is the clone, with the fields of whichever single branch ran
                // written onto it.
                return soffitOfDeckMemberBusinessObject;
            }
            catch (Exception ex)
            {
                // The logging task is discarded and not awaited, so the null return happens
                // without waiting for the log write.
                _ = this.applicationLogger.ErrorAsync("Error in GetBusinessObjectforAttahedReportSODM()", ex);
                // A null result means the report has no object for this anchor; the exception goes
                // no further than the log.
                return null;
            }
        }


    }
}
