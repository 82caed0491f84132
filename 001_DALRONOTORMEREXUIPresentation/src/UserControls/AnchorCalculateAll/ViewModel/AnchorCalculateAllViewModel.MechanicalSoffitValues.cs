/*
 * For every anchor in the given collection, the code loads rows of additional mechanical
 * properties through _anchorRepository. Each lookup is keyed by the anchor's family, group, type,
 * material, display size and brand, plus the current design unit. The
 * Globals.Default.ToCurrentDesignUnit setting picks which of two row view types is loaded, and
 * each row is copied into an AnchorSizeAdditionalPropertiesForMechanicalAnchors, with missing
 * columns either defaulted or read through .Value. The resulting collection is placed in the
 * shared field additionalPropertiesForMechanicalAnchors and on the anchor, and
 * FilterMechPropertiesForSODM then supplies the single property set the anchor keeps. Nothing is
 * returned; the caller reads the results from the same AnchorData objects it passed in, which are
 * changed in place.
 */
#region using

using DevExpress.Mvvm;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Resources;
using System.Timers;
using System.Windows;
using MessageBox = System.Windows.MessageBox;
using Timer = System.Timers.Timer;
using ListBox = System.Windows.Controls.ListBox;
using DataRow = System.Data.DataRow;
using Globals = DALRONO.TORMEREX.Shared.Globals;
using System.ComponentModel;
using DALRONO.TORMEREX.BusinessLogic.Models;
using System.Threading;
using System.Web;
using System.Net.NetworkInformation;
using System.Net.Http;
using DALRONO.TORMEREX.AutoUpdate;
using System.Globalization;
using UserControl = System.Windows.Controls.UserControl;
using ToolTip = System.Windows.Controls.ToolTip;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Interop;
using System.IO.Compression;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using System.Runtime.CompilerServices;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using System.Windows.Controls;
using Label = System.Windows.Controls.Label;
using DevExpress.Xpf.Core;
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View;

#endregion
namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    /// <summary>
    /// Class AnchorCalculateAllViewModel.
    /// Implements the <see cref="DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel.AnchorCalculateAllViewModelBase" />
    /// Implements the <see cref="System.ComponentModel.INotifyPropertyChanged" />
    /// </summary>
    /// <seealso cref="DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel.AnchorCalculateAllViewModelBase" />
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the additional values for mechanical soffit.
        /// </summary>
        /// <param name="MechanicalResults">The mechanical results.</param>
        private void GetAdditionalValuesForMechanicalSoffit(ObservableCollection<AnchorData> MechanicalResults)
        {
            try
            {
                // A null MechanicalResults makes the foreach throw a NullReferenceException, which
                // is caught below and only logged. An empty collection does nothing and leaves the
                // field untouched.
                foreach (var anchor in MechanicalResults)
                {
                    // These six key values are copied out of the anchor once and reused by
                    // whichever repository call runs below. Both calls take them in the same
                    // order, with the current design unit placed before the brand.
                    int anchorFamilyId = anchor.AnchorFamilyId;
                    int anchorGroupId = anchor.AnchorGroupId;
                    int anchorTypeId = anchor.AnchorTypeId;
                    int materialId = anchor.MaterialID;
                    string anchorDiaplaySize = anchor.AnchorDisplaySize;
                    int anchorBrandId = anchor.AnchorBrandId;
                    // The value is read with the invariant culture, one decimal point and
                    // surrounding white space allowed. Text that does not parse, including an
                    // empty or null Embedment, gives 0 and does not stop the remaining anchors.
                    double.TryParse(anchor.Embedment, System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite, System.Globalization.CultureInfo.InvariantCulture, out var EmbedmentFilter);
                    // A new collection is created for every anchor instead of clearing the old
                    // one, so a collection already stored on an earlier anchor is neither emptied
                    // nor shared by the next one. After the loop, the field refers to whatever was
                    // built for the last anchor reached.
                    additionalPropertiesForMechanicalAnchors = new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>();

                    // The value of ToCurrentDesignUnit only chooses the generic row type handed to
                    // the repository; all other arguments are the same in both branches. The test
                    // reads ToCurrentDesignUnit, while the repository is given
                    // Globals.Default.CurrentDesignUnit, which is a separate setting.
                    if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        // The generic argument
                        // LoadAdditionalPropertiesForMechanicalAnchorsSODMUnitView sets the shape
                        // of the returned rows, and the mapping below is written against that
                        // shape. Because the same key values go to both calls, the two branches
                        // differ only in which view is read and how its columns are mapped.
                        var AdditionalPropertiesListForFilteredSizeList = _anchorRepository.LoadAdditionalPropertiesForMechanicalAnchorsSODM<LoadAdditionalPropertiesForMechanicalAnchorsSODMUnitView>(anchorFamilyId, anchorGroupId, anchorTypeId, materialId, anchorDiaplaySize, Globals.Default.CurrentDesignUnit, anchorBrandId);

                        // A null result skips the mapping and leaves the field as the empty
                        // collection made above. A non-null result with no rows also gives an
                        // empty collection, and both cases fail the Count test further down, so
                        // the anchor is left unchanged.
                        if (AdditionalPropertiesListForFilteredSizeList != null)
                        {
                            // The ObservableCollection constructor enumerates the Select at once,
                            // so every row is mapped here, and an InvalidOperationException from a
                            // null column read with .Value is thrown on this line, inside the try.
                            // In this branch AnchorID is not copied, and AnchorDiameter,
                            // InteractionExponet and ConnectionStyleID fall back to 0 when null.
                            // MaterialYield and ThreadsPerInch are cast to int after the default,
                            // which cuts any fraction toward zero; for example, a yield of 36.5
                            // becomes 36. A null ApprovalDateRevision becomes DateTime.MinValue.
                            additionalPropertiesForMechanicalAnchors = new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>(AdditionalPropertiesListForFilteredSizeList.Select(item => new AnchorSizeAdditionalPropertiesForMechanicalAnchors
                            {
                                AnchorFamilyID = item.AnchorFamilyID ?? 0,
                                AnchorGroupID = item.AnchorGroupID ?? 0,
                                IsAnchorActive = item.IsAnchorActive ?? false,
                                IsPrePositioned = item.IsPrePositioned ?? false,
                                IsThroughFixtured = item.IsThroughFixtured ?? false,
                                IsFlushMounted = item.IsFlushMounted ?? false,
                                IsStandoffPermitted = item.IsStandoffPermitted ?? false,
                                IsClampingRequired = item.IsClampingRequired ?? false,
                                IsAnchorCrackApproved = item.IsAnchorCrackApproved ?? false,
                                AnchorDiameter = item.AnchorDiameter ?? 0,
                                InteractionExponet = item.InteractionExponet ?? 0,
                                IsInteractionSP = item.IsInteractionSP ?? false,
                                AnchorDiameterInsert = item.AnchorDiameterInsert ?? 0,
                                AnchorDiameterFixture = item.AnchorDiameterFixture ?? 0,
                                ConnectionStyleID = item.ConnectionStyleID ?? 0,
                                AnchorDisplaySize = item.AnchorDisplaySize,
                                ACIMechanicalEmbedmentID = item.ACIMechanicalEmbedmentID.Value,
                                ACIMechanicalID = item.ACIMechanicalID.Value,
                                EmbedmentNominal = item.EmbedmentNominal.Value,
                                EmbedmentEffective = item.EmbedmentEffective.Value,
                                HoleDepth = item.HoleDepth.Value,
                                AnchorLength = item.AnchorLength.Value,
                                AnchorLengthEffective = item.AnchorLengthEffective.Value,
                                Kuncr = item.Kuncr.Value,
                                Kcr = item.Kcr.Value,
                                Category = item.Category.Value,
                                FutaN = item.FutaN.Value,
                                HoleLocationID = item.HoleLocationID ?? 0,
                                Nsa = item.Nsa.Value,
                                nExpUc = item.nExpUc.Value,
                                nExpCr = item.nExpCr.Value,
                                nExpEq = item.nExpEq.Value,
                                InstallationTorque = item.InstallationTorque.Value,
                                ACIMechanicalMaterialID = item.ACIMechanicalMaterialID.Value,
                                FyaV = item.FyaV.Value,
                                FutaV = item.FutaV.Value,
                                TestStrength = item.TestStrength.Value,
                                BaseMaterialID = item.BaseMaterialID.Value,
                                Hmin = item.Hmin.Value,
                                Cmin = item.Cmin.Value,
                                SminC = item.SminC.Value,
                                Smin = item.Smin ?? 0.0,
                                CminS = item.CminS ?? 0.0,
                                Cac = item.Cac ?? 0.0,
                                NpUncr = item.NpUncr ?? 0.0,
                                NpCr = item.NpCr ?? 0.0,
                                NpEq = item.NpEq ?? 0.0,
                                Vsa = item.Vsa ?? 0.0,
                                VsaEq = item.VsaEq ?? 0.0,
                                Clearance = item.Clearance ?? 0.0,
                                DeckSize = item.DeckSize ?? 0.0,
                                DrillBitID = item.DrillBitID.Value,
                                SettingAccessoryID = item.SettingAccessoryID ?? 0,
                                MaterialID = item.MaterialID.Value,
                                IsDuctile = item.IsDuctile ?? false,
                                AseN = item.AseN ?? 0.0,
                                AseV = item.AseV ?? 0.0,
                                PsiCN = item.PsiCN ?? 0.0,
                                PsiCP = item.PsiCP ?? 0.0,
                                Abrg = item.Abrg ?? 0.0,
                                AlphaSeismicV = item.AlphaSeismicV ?? 0.0,
                                MaterialClassID = item.MaterialClassID ?? 0,
                                SpecificationID = item.SpecificationID ?? 0,
                                MaterialGrade = item.MaterialGrade,
                                MaterialYield = (int)(item.MaterialYield ?? 0),
                                MaterialUltimate = item.MaterialUltimate ?? 0.0,
                                IsBrittle = item.IsBrittle ?? false,
                                InsertGeometryID = item.InsertGeometryID ?? 0,
                                InsertFamilyID = item.InsertFamilyID ?? 0,
                                NominalDiameter = (double)(item.NominalDiameter ?? 0),
                                DisplayNominalDiameter = item.DisplayNominalDiameter,
                                ThreadsPerInch = (int)(item.ThreadsPerInch ?? 0),
                                EffectiveSteelArea = (double)(item.EffectiveSteelArea ?? 0),
                                DistanceF = item.DistanceF ?? 0.0,
                                DistanceFMin = item.DistanceFMin ?? 0.0,
                                DistanceFMax = item.DistanceFMax ?? 0.0,
                                DistanceC = item.DistanceC ?? 0.0,
                                DistanceCMin = item.DistanceCMin ?? 0.0,
                                DistanceCMax = item.DistanceCMax ?? 0.0,
                                DistanceH = item.DistanceH ?? 0.0,
                                DistanceHMin = item.DistanceHMin ?? 0.0,
                                DistanceHMax = item.DistanceHMax ?? 0.0,
                                DistanceAH = item.DistanceAH ?? 0.0,
                                DistanceAD = item.DistanceAD ?? 0.0,
                                BearingArea = item.BearingArea ?? 0.0,
                                AnchorBrandId = item.AnchorBrandId ?? 0,
                                AnchorBrandName = item.AnchorBrandName,
                                Approval = item.Approval,
                                ApprovalStartDate = item.ApprovalStartDate.Value,
                                ApprovalEndDate = item.ApprovalEndDate.Value,
                                ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                                ImageId = item.ImageId ?? 0,
                                OrganizationAbbreviation = item.OrganizationAbbreviation,
                                MaterialType = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "MaterialType"),
                                MaterialClassName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "MaterialClass"),
                                NutGeometryID = item.NutGeometryID ?? 0,
                                NutHeight = item.NutHeight ?? 0.0,
                                WidthAcrossCorners = item.WidthAcrossCorners ?? 0.0,
                                WidthAcrossFlats = item.WidthAcrossFlats ?? 0.0,
                                WasherGeometryID = item.WasherGeometryID ?? 0,
                                WasherOD = item.WasherOD ?? 0.0,
                                WasherThickness = item.WasherThickness ?? 0.0,
                                NutFamilyID = item.NutFamilyID ?? 0,
                                WasherFamilyID = item.WasherFamilyID ?? 0,
                            }));
                        }
                    }
                    else
                    {
                        // Every value of ToCurrentDesignUnit other than 2 reaches this branch,
                        // including zero or any unexpected value. The call matches the other
                        // branch except for the row type,
                        // LoadAdditionalPropertiesForMechanicalAnchorsSODMView.
                        var AdditionalPropertiesListForFilteredSizeList = _anchorRepository.LoadAdditionalPropertiesForMechanicalAnchorsSODM<LoadAdditionalPropertiesForMechanicalAnchorsSODMView>(anchorFamilyId, anchorGroupId, anchorTypeId, materialId, anchorDiaplaySize, Globals.Default.CurrentDesignUnit, anchorBrandId);

                        // As in the other branch, a null result leaves the field as an empty
                        // collection, so the Count test below skips this anchor.
                        if (AdditionalPropertiesListForFilteredSizeList != null)
                        {
                            // This mapping also copies AnchorID, which the other branch does not
                            // set. AnchorDiameter, InteractionExponet and ConnectionStyleID are
                            // read through .Value here, so a null in any of them throws instead of
                            // giving 0 and ends the loop. HoleLocationID, IsDuctile, AseN, AseV,
                            // PsiCN, PsiCP and Abrg are assigned as they come, with no default.
                            // MaterialYield and ThreadsPerInch get a 0.0 default but no int cast,
                            // so a value such as 36.5 stays 36.5 here. Both localized names are
                            // looked up with Globals.Default.CurrentCulture and a column key.
                            additionalPropertiesForMechanicalAnchors = new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>(AdditionalPropertiesListForFilteredSizeList.Select(item => new AnchorSizeAdditionalPropertiesForMechanicalAnchors
                            {
                                AnchorID = item.AnchorID,
                                AnchorFamilyID = item.AnchorFamilyID ?? 0,
                                AnchorGroupID = item.AnchorGroupID ?? 0,
                                IsAnchorActive = item.IsAnchorActive ?? false,
                                IsPrePositioned = item.IsPrePositioned ?? false,
                                IsThroughFixtured = item.IsThroughFixtured ?? false,
                                IsFlushMounted = item.IsFlushMounted ?? false,
                                IsStandoffPermitted = item.IsStandoffPermitted ?? false,
                                IsClampingRequired = item.IsClampingRequired ?? false,
                                IsAnchorCrackApproved = item.IsAnchorCrackApproved ?? false,
                                AnchorDiameter = item.AnchorDiameter.Value,
                                InteractionExponet = item.InteractionExponet.Value,
                                IsInteractionSP = item.IsInteractionSP ?? false,
                                AnchorDiameterInsert = item.AnchorDiameterInsert ?? 0.0,
                                AnchorDiameterFixture = item.AnchorDiameterFixture ?? 0.0,
                                ConnectionStyleID = item.ConnectionStyleID.Value,
                                AnchorDisplaySize = item.AnchorDisplaySize,
                                ACIMechanicalEmbedmentID = item.ACIMechanicalEmbedmentID.Value,
                                ACIMechanicalID = item.ACIMechanicalID.Value,
                                EmbedmentNominal = item.EmbedmentNominal.Value,
                                EmbedmentEffective = item.EmbedmentEffective.Value,
                                HoleDepth = item.HoleDepth.Value,
                                AnchorLength = item.AnchorLength.Value,
                                AnchorLengthEffective = item.AnchorLengthEffective.Value,
                                Kuncr = item.Kuncr.Value,
                                Kcr = item.Kcr.Value,
                                Category = item.Category.Value,
                                FutaN = item.FutaN.Value,
                                Nsa = item.Nsa.Value,
                                nExpUc = item.nExpUc.Value,
                                nExpCr = item.nExpCr.Value,
                                nExpEq = item.nExpEq.Value,
                                InstallationTorque = item.InstallationTorque.Value,
                                ACIMechanicalMaterialID = item.ACIMechanicalMaterialID.Value,
                                FyaV = item.FyaV.Value,
                                FutaV = item.FutaV.Value,
                                TestStrength = item.TestStrength.Value,
                                BaseMaterialID = item.BaseMaterialID.Value,
                                Hmin = item.Hmin.Value,
                                Cmin = item.Cmin.Value,
                                SminC = item.SminC.Value,
                                Smin = item.Smin ?? 0.0,
                                CminS = item.CminS ?? 0.0,
                                Cac = item.Cac ?? 0.0,
                                NpUncr = item.NpUncr ?? 0.0,
                                NpCr = item.NpCr ?? 0.0,
                                NpEq = item.NpEq ?? 0.0,
                                Vsa = item.Vsa ?? 0.0,
                                VsaEq = item.VsaEq ?? 0.0,
                                Clearance = item.Clearance ?? 0.0,
                                DeckSize = item.DeckSize ?? 0.0,
                                DrillBitID = item.DrillBitID.Value,
                                HoleLocationID = item.HoleLocationID,
                                SettingAccessoryID = item.SettingAccessoryID ?? 0,
                                MaterialID = item.MaterialID.Value,
                                IsDuctile = item.IsDuctile,
                                AseN = item.AseN,
                                AseV = item.AseV,
                                PsiCN = item.PsiCN,
                                PsiCP = item.PsiCP,
                                Abrg = item.Abrg,
                                AlphaSeismicV = item.AlphaSeismicV ?? 0.0,
                                MaterialClassID = item.MaterialClassID ?? 0,
                                SpecificationID = item.SpecificationID ?? 0,
                                MaterialGrade = item.MaterialGrade,
                                MaterialYield = item.MaterialYield ?? 0.0,
                                MaterialUltimate = item.MaterialUltimate ?? 0.0,
                                IsBrittle = item.IsBrittle ?? false,
                                InsertGeometryID = item.InsertGeometryID ?? 0,
                                InsertFamilyID = item.InsertFamilyID ?? 0,
                                NominalDiameter = item.NominalDiameter ?? 0.0,
                                DisplayNominalDiameter = item.DisplayNominalDiameter,
                                ThreadsPerInch = item.ThreadsPerInch ?? 0.0,
                                EffectiveSteelArea = item.EffectiveSteelArea ?? 0.0,
                                DistanceF = item.DistanceF ?? 0.0,
                                DistanceFMin = item.DistanceFMin ?? 0.0,
                                DistanceFMax = item.DistanceFMax ?? 0.0,
                                DistanceC = item.DistanceC ?? 0.0,
                                DistanceCMin = item.DistanceCMin ?? 0.0,
                                DistanceCMax = item.DistanceCMax ?? 0.0,
                                DistanceH = item.DistanceH ?? 0.0,
                                DistanceHMin = item.DistanceHMin ?? 0.0,
                                DistanceHMax = item.DistanceHMax ?? 0.0,
                                DistanceAH = item.DistanceAH ?? 0.0,
                                DistanceAD = item.DistanceAD ?? 0.0,
                                BearingArea = item.BearingArea ?? 0.0,
                                AnchorBrandId = item.AnchorBrandId ?? 0,
                                AnchorBrandName = item.AnchorBrandName,
                                Approval = item.Approval,
                                ApprovalStartDate = item.ApprovalStartDate.Value,
                                ApprovalEndDate = item.ApprovalEndDate.Value,
                                ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                                ImageId = item.ImageId ?? 0,
                                OrganizationAbbreviation = item.OrganizationAbbreviation,
                                MaterialType = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "MaterialType"),
                                MaterialClassName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "MaterialClass"),
                                NutGeometryID = item.NutGeometryID ?? 0,
                                NutHeight = item.NutHeight ?? 0.0,
                                WidthAcrossCorners = item.WidthAcrossCorners ?? 0.0,
                                WidthAcrossFlats = item.WidthAcrossFlats ?? 0.0,
                                WasherGeometryID = item.WasherGeometryID ?? 0,
                                WasherOD = item.WasherOD ?? 0.0,
                                WasherThickness = item.WasherThickness ?? 0.0,
                                NutFamilyID = item.NutFamilyID ?? 0,
                                WasherFamilyID = item.WasherFamilyID ?? 0,
                            }));
                        }
                    }

                    // The check runs on the class field, not on a local. The field is emptied for
                    // each anchor, so a null repository result leaves it empty here.
                    if (additionalPropertiesForMechanicalAnchors.Count > 0)
                    {
                        // This block runs only when rows came back; otherwise neither
                        // MechanicalAdditionalPropertiesList nor MechanicalAdditionalProperties is
                        // touched, and the anchor keeps whatever it held before. The list is put
                        // on the anchor first, so the anchor handed to FilterMechPropertiesForSODM
                        // on the next line already carries it. The anchor keeps its own reference
                        // to this collection; the next iteration assigns a new collection to the
                        // field and leaves this one as it is.
                        anchor.MechanicalAdditionalPropertiesList = additionalPropertiesForMechanicalAnchors;
                        // Only the MechanicalAdditionalProperties of the returned AnchorData is
                        // used; the rest of that object is ignored, and the anchor itself is not
                        // replaced by it.
                        AnchorData mechPropFilterForSODM = FilterMechPropertiesForSODM(anchor);
                        // A null result and a result with no selected properties are treated the
                        // same. For example, if the filter returns an AnchorData whose
                        // MechanicalAdditionalProperties is null, the else branch runs, and the
                        // anchor's property set is cleared even though its list was just filled.
                        if (mechPropFilterForSODM != null && mechPropFilterForSODM.MechanicalAdditionalProperties != null)
                        {
                            // The anchor takes the property set chosen by the filter, alongside
                            // the full list set just above.
                            anchor.MechanicalAdditionalProperties = mechPropFilterForSODM.MechanicalAdditionalProperties;
                        }
                        else
                        {
                            // When nothing matches, the selected properties are set to null rather
                            // than left as they were, so a value from an earlier call does not
                            // remain next to the newly loaded list. Code that reads
                            // MechanicalAdditionalProperties after this method must therefore
                            // expect null for such anchors.
                            anchor.MechanicalAdditionalProperties = null;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception thrown for one anchor ends the whole loop, so the anchors after it
                // keep whatever property values they already had. Failures are only logged here
                // and nothing is raised to the caller. Causes seen in this method include a null
                // column read through .Value, or a repository failure.
                applicationLogger.ErrorAsync("Error at GetAdditionalValuesForMechanical():", ex);
            }
        }
    }
}
