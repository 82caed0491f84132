/*
 * Supplies the nested helper objects that the anchor comparison view model hands to filtering and
 * follow-up work. Selectors holds one-argument projections and predicates. Some read utilization
 * or Hmin values. Others test hole conditions against the current selection on the
 * rectangular-slab or base-mounted singleton, reading it on each call. AnchorMatcher compares an
 * AnchorData field by field with either the view model's previous selection or a chosen
 * AnchorSize, and its public fields must be set before use. CompareAnalyticsContext walks the
 * compared anchors and, outside the Beta environment, builds per-anchor detail and
 * design-analytics records that share one generated compare id, then passes them to the view
 * model. CompareAnchorsContext only bundles state for a comparison run.
 */
using BusinessObjects.BusinessObjects;
using DevExpress.XtraPrinting.Caching;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Services.Request;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.Threading.Tasks;

using AnchorSize = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree.AnchorSize;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        private sealed partial class Selectors
        {
            /// <summary>
            /// Projection shaped as a Func&lt;GraphData, double&gt; that returns the point's
            /// Utilization unchanged; SelectUtilization2 through SelectUtilization16 in this class
            /// return the same field.
            /// </summary>
            internal double SelectUtilization1(GraphData t)
            {
                return t.Utilization;
            }

            internal double SelectUtilization2(GraphData t)
            {
                return t.Utilization;
            }

            /// <summary>
            /// Returns the Hmin of the mechanical-anchor size properties; SelectHmin2 through
            /// SelectHmin4 return the same field.
            /// </summary>
            internal double SelectHmin1(AnchorSizeAdditionalPropertiesForMechanicalAnchors X)
            {
                return X.Hmin;
            }

            internal double SelectHmin2(AnchorSizeAdditionalPropertiesForMechanicalAnchors X)
            {
                return X.Hmin;
            }

            internal double SelectUtilization3(GraphData t)
            {
                return t.Utilization;
            }

            internal double SelectUtilization4(GraphData t)
            {
                return t.Utilization;
            }

            /// <summary>
            /// True when the adhesive insert's HoleConditionID equals the hole condition currently
            /// selected on the RectangularSlab singleton, converted with Convert.ToInt32. The
            /// selection is read on every call rather than captured, so changing it partway through
            /// an enumeration changes later results. MatchesSlabHoleCondition2 and
            /// MatchesSlabHoleCondition3 are identical.
            /// </summary>
            internal bool MatchesSlabHoleCondition1(InsertSizeAdditionalPropertiesForAdhesiveAnchors x)
            {
                return x.HoleConditionID == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHoleCondition.Value);
            }

            internal bool MatchesSlabHoleCondition2(InsertSizeAdditionalPropertiesForAdhesiveAnchors x)
            {
                return x.HoleConditionID == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHoleCondition.Value);
            }

            internal bool MatchesSlabHoleCondition3(InsertSizeAdditionalPropertiesForAdhesiveAnchors x)
            {
                return x.HoleConditionID == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHoleCondition.Value);
            }

            internal double SelectUtilization5(GraphData t)
            {
                return t.Utilization;
            }

            internal double SelectUtilization6(GraphData t)
            {
                return t.Utilization;
            }

            internal double SelectUtilization7(GraphData t)
            {
                return t.Utilization;
            }

            internal double SelectUtilization8(GraphData t)
            {
                return t.Utilization;
            }

            internal double SelectHmin3(AnchorSizeAdditionalPropertiesForMechanicalAnchors X)
            {
                return X.Hmin;
            }

            internal double SelectHmin4(AnchorSizeAdditionalPropertiesForMechanicalAnchors X)
            {
                return X.Hmin;
            }

            internal double SelectUtilization9(GraphData t)
            {
                return t.Utilization;
            }

            internal double SelectUtilization10(GraphData t)
            {
                return t.Utilization;
            }

            /// <summary>
            /// Same test as the slab matchers, but against the BaseMounted singleton's selected
            /// hole condition: an insert with HoleConditionID 2 passes only while that selection
            /// converts to 2. MatchesBaseMountedHoleCondition2 and MatchesBaseMountedHoleCondition3
            /// are identical.
            /// </summary>
            internal bool MatchesBaseMountedHoleCondition1(InsertSizeAdditionalPropertiesForAdhesiveAnchors x)
            {
                 return x.HoleConditionID == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedHoleCondition.Value);
            }

            internal bool MatchesBaseMountedHoleCondition2(InsertSizeAdditionalPropertiesForAdhesiveAnchors x)
            {
                return x.HoleConditionID == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedHoleCondition.Value);
            }

            internal bool MatchesBaseMountedHoleCondition3(InsertSizeAdditionalPropertiesForAdhesiveAnchors x)
            {
                return x.HoleConditionID == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedHoleCondition.Value);
            }

            internal double SelectUtilization11(GraphData t)
            {
                return t.Utilization;
            }

            internal double SelectUtilization12(GraphData t)
            {
                return t.Utilization;
            }

            internal double SelectUtilization13(GraphData t)
            {
                return t.Utilization;
            }

            internal double SelectUtilization14(GraphData t)
            {
                return t.Utilization;
            }

            internal double SelectUtilization15(GraphData t)
            {
                return t.Utilization;
            }

            internal double SelectUtilization16(GraphData t)
            {
                return t.Utilization;
            }
        }

        /// <summary>
        /// Carries the state the three predicates below read. Set viewModel before calling
        /// MatchesPreviousSelection, and selectedItem before calling the other two, or the member
        /// access throws NullReferenceException.
        /// </summary>
        private sealed class AnchorMatcher
        {
            public AnchorCalculateAllViewModel viewModel;

            public AnchorSize selectedItem;

            internal bool MatchesPreviousSelection(AnchorData i)
            {
                // Ten fields must match the view model's previous selection, and the embedment is
                // compared against previousEmbedement rather than a field of previousSelectedItem.
                // AnchorData stores Embedment as a string, parsed with
                // NumberStyles.AllowDecimalPoint under the current culture and then compared
                // exactly as a double. For example, "3.25" equals 3.25 in en-US, while "1,000" or
                // "-1" throws FormatException instead of returning false. Because &&
                // short-circuits, the parse runs only once display size and connection style
                // already match.
                return i.AnchorDisplaySize == viewModel.previousSelectedItem.AnchorDisplaySize && i.ConnectionStyleId == viewModel.previousSelectedItem.ConnectionStyleId && double.Parse(i.Embedment, NumberStyles.AllowDecimalPoint) == viewModel.previousEmbedement && i.InsertFamilyId == viewModel.previousSelectedItem.InsertFamilyId && i.MaterialID == viewModel.previousSelectedItem.MaterialID && i.MaterialGrade == viewModel.previousSelectedItem.MaterialGrade && i.AnchorFamilyId == viewModel.previousSelectedItem.AnchorFamilyId && i.AnchorGroupId == viewModel.previousSelectedItem.AnchorGroupId && i.AnchorTypeId == viewModel.previousSelectedItem.AnchorTypeId && i.Diameter == viewModel.previousSelectedItem.Diameter;
            }

            internal bool MatchesSelectedItemWithEmbedment(AnchorData i)
            {

                // Same ten-field test as MatchesPreviousSelection, but against selectedItem, using
                // its Embedement as the depth to match.
                return i.AnchorDisplaySize == selectedItem.AnchorDisplaySize && i.ConnectionStyleId == selectedItem.ConnectionStyleId && double.Parse(i.Embedment, NumberStyles.AllowDecimalPoint) == selectedItem.Embedement && i.InsertFamilyId == selectedItem.InsertFamilyId && i.MaterialID == selectedItem.MaterialID && i.MaterialGrade == selectedItem.MaterialGrade && i.AnchorFamilyId == selectedItem.AnchorFamilyId && i.AnchorGroupId == selectedItem.AnchorGroupId && i.AnchorTypeId == selectedItem.AnchorTypeId && i.Diameter == selectedItem.Diameter;

            }

            internal bool MatchesSelectedItem(AnchorData i)
            {

                // Leaves out the embedment test, so every AnchorData with the same size,
                // connection style, insert family, material, grade, family, group, type and
                // diameter matches at any embedment depth, and no string is parsed.
                return i.AnchorDisplaySize == selectedItem.AnchorDisplaySize && i.ConnectionStyleId == selectedItem.ConnectionStyleId && i.InsertFamilyId == selectedItem.InsertFamilyId && i.MaterialID == selectedItem.MaterialID && i.MaterialGrade == selectedItem.MaterialGrade && i.AnchorFamilyId == selectedItem.AnchorFamilyId && i.AnchorGroupId == selectedItem.AnchorGroupId && i.AnchorTypeId == selectedItem.AnchorTypeId && i.Diameter == selectedItem.Diameter;
            }
        }

        /// <summary>
        /// Holds the anchors being compared and the view model whose helpers build and send the
        /// analytics records.
        /// </summary>
        private sealed class CompareAnalyticsContext
        {
            public List<AnchorData> SelectedAnchorsLst;

            public AnchorCalculateAllViewModel viewModel;

            /// <summary>
            /// Nothing is sent when the Environment app setting is "Beta". A missing setting reads
            /// as null, which is not "Beta", so sending goes ahead.
            /// </summary>
            internal void SendCompareAnalytics(Task a)
            {
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    // ca and da are created once and overwritten on every loop pass, so each
                    // InsertAnchorDetails and SendDesignAnalyticsData call receives the same
                    // instances, holding the current anchor's values written over the previous
                    // ones.
                    CompareAnchorDetails ca = new CompareAnchorDetails();
                    DesignAnalyticsRequest da = new DesignAnalyticsRequest();
                    Repository x = new Repository();
                    // One new GUID string per call, in the default hyphenated form, links every
                    // record sent for this comparison.
                    ca.CompareID = Guid.NewGuid().ToString();
                    if(ca.CompareID != null)
                    {
                        // An empty list sends no records, though a CompareID is still generated.
                        for (int j = 0; j < SelectedAnchorsLst.Count; j++)
                        {
                            // On each pass the soffit-of-deck-member business object is taken
                            // through ObjectCopier.Clone and serialized to XML. The design fields
                            // of da come from it, not from the anchor at index j.
                            SoffitOfDeckMemberBusinessObject? Data = DALRONO.TORMEREX.Shared.ObjectCopier.Clone<SoffitOfDeckMemberBusinessObject>(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject);
                            string data = x.SerializeToXml(Data);
                            string email = Data.Email;
                            da.DesignFileId = Data.FileUniqueID;
                            // The XML text is turned into bytes with Encoding.Default, whose
                            // encoding depends on the runtime and platform.
                            byte[]? xmlBytes = System.Text.Encoding.Default.GetBytes(data);
                            da.DesignFile = xmlBytes;
                            da.CreatedOn = viewModel.ConvertData(Data.FileCreatedDate);
                            da.UpdatedOn = viewModel.ConvertData(Data.FileUpdatedDate);
                            da.DesignFileName = Data.DesignName;
                            da.TriggerPoint = 4;
                            da.ApplicationName = "TORMEREX";
                            da.CompareID = ca.CompareID;
                            // An email containing "vendorqa" in any letter case marks the request
                            // as testing, sets IsRead to 2 and FileAnalyticsID to empty, and skips
                            // AssignSODMRequest. A null Email throws NullReferenceException at
                            // ToLower.
                            if (email.ToLower().Contains("vendorqa"))
                            {
                                da.IsTesting = true;
                                da.IsRead = 2;
                                da.FileAnalyticsID = string.Empty;
                            }
                            else if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                            {
                                // Otherwise the view model fills the request from the business
                                // object. If that leaves a non-empty FileAnalyticsID, IsRead
                                // becomes null; otherwise it becomes 0.
                                viewModel.AssignSODMRequest(Data, da);
                                if (!string.IsNullOrEmpty(da.FileAnalyticsID))
                                {
                                    da.IsRead = null;

                                }
                                else
                                {
                                    da.IsRead = 0;
                                }
                            }
                            ca.AnchorBrandId = SelectedAnchorsLst[j].AnchorBrandId;
                            ca.AnchorBrandName = SelectedAnchorsLst[j].AnchorBrand;
                            ca.AnchorFamilyID = SelectedAnchorsLst[j].AnchorFamilyId;
                            ca.AnchorFamilyName = SelectedAnchorsLst[j].AnchorFamily;
                            ca.AnchorGroupId = SelectedAnchorsLst[j].AnchorGroupId;
                            ca.AnchorGroupName = SelectedAnchorsLst[j].AnchorGroup;
                            ca.AnchorTypeID = SelectedAnchorsLst[j].AnchorTypeId;
                            ca.AnchorTypeName = SelectedAnchorsLst[j].AnchorType;
                            ca.AnchorDisplaySize = SelectedAnchorsLst[j].AnchorDisplaySize;
                            ca.Diameter = SelectedAnchorsLst[j].Diameter;
                            // Parsed with the same AllowDecimalPoint rule as the matchers, so the
                            // embedment string must be unsigned digits with an optional decimal
                            // separator for the current culture.
                            ca.Embedment = double.Parse(SelectedAnchorsLst[j].Embedment, NumberStyles.AllowDecimalPoint);
                            // Families 20, 36, 37 and 38 take Hmin from A_Hmin; every other family
                            // uses Hmin.
                            if (SelectedAnchorsLst[j].AnchorFamilyId == 20 || SelectedAnchorsLst[j].AnchorFamilyId == 36 || SelectedAnchorsLst[j].AnchorFamilyId == 37 || SelectedAnchorsLst[j].AnchorFamilyId == 38)
                            {
                                ca.Hmin = SelectedAnchorsLst[j].A_Hmin;
                            }
                            else
                            {
                                ca.Hmin = SelectedAnchorsLst[j].Hmin;
                            }

                            // For group 3 both minimum values come from the attributes of the view
                            // model's selectedCIPAanchorForce anchor, so all group-3 anchors in
                            // one pass of the list share them. Other groups use the anchor's own
                            // Cmin and Smin.
                            if (SelectedAnchorsLst[j].AnchorGroupId == 3)
                            {
                                ca.Cmin = viewModel.selectedCIPAanchorForce.Anchor.Attributes.MinSpacing;
                                ca.Smin = viewModel.selectedCIPAanchorForce.Anchor.Attributes.MinEdging;
                            }
                            else
                            {
                                ca.Cmin = SelectedAnchorsLst[j].Cmin;
                                ca.Smin = SelectedAnchorsLst[j].Smin;
                            }
                            if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                            {
                                // Once per anchor, the anchor details are inserted before the
                                // design analytics request is sent.
                                viewModel.InsertAnchorDetails(ca);
                                viewModel.SendDesignAnalyticsData(da);
                            }
                        }
                    }
                    else
                    {
                        // The null-id branch logs an error through the view model's application
                        // logger and sends nothing.
                        viewModel.applicationLogger.ErrorAsync("CompareID not generated", null, null);
                    }
                }
            }
        }

        private sealed partial class CompareAnchorsContext
        {
            /// <summary>
            /// State for one comparison run: the final calculation result and force, the comparison
            /// result, and the cached report sources.
            /// </summary>
            public CalculationResult FinalResult;
            public Force Finalforce;
            public CompareAnchorResult compareAnchorResult;
            public List<CachedReportSource> listCachedReport;
            /// <summary>
            /// Keeps the analytics context, with its anchor list and view model, alongside the
            /// results of the same run.
            /// </summary>
            public CompareAnalyticsContext analyticsContext;
            /// <summary>
            /// Progress callback taking an int. It stays null until assigned, and invoking it then
            /// throws NullReferenceException.
            /// </summary>
            public Action<int> reportProgress;

        }
    }
}
