/*
 * Finds whether the anchor chosen in the active design preset has a competitor equivalent, and
 * returns a found flag with the matched id. It takes the business object from either the
 * rectangular slab or the CMU wall preset. It then branches on the anchor group and queries the
 * open library repository by brand, using either the mechanical embedment id or the insert and
 * chemical ids. Each path stops the stopwatch and logs the elapsed time before returning, and any
 * exception yields (false, 0, 0).
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for PrintDesignReport.xaml
    /// </summary>
    public partial class PrintDesignReport : UserControl
    {
        /// <summary>
        /// The first item is true only when the repository returned a positive id. The mechanical
        /// id goes in the second slot and the adhesive id in the third, with the unused slot left
        /// at 0. For example, a mechanical lookup returning 57 gives (true, 57, 0).
        /// </summary>
        public (bool, int, int) CheckIfCompetitorProductExists()
        {
            try
            {
                var stopwatch = System.Diagnostics.Stopwatch.StartNew();

                // Get the business object and its anchor from Rectangular/Basic Slab or Masonry CMU Wall
                dynamic businessObject = null;
                // These are dynamic because the two presets expose different business object
                // types, so members are bound at run time and a missing member throws into the
                // catch below.
                dynamic dynamicAnchor = null;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Rectangular_Basic_Slab)
                {
                    businessObject = BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject;
                    dynamicAnchor = businessObject.SelectedAnchor;
                }
                else if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry_CMU_Wall)
                {
                    businessObject = BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject;
                    dynamicAnchor = businessObject.SelectedAnchor;
                }

                // Any preset other than the two above leaves the anchor null and ends here.
                if (dynamicAnchor == null)
                {
                    stopwatch.Stop();
                    logger.InfoAsync($"CheckIfCompetitorProductExists - Anchor is null. Took {stopwatch.ElapsedMilliseconds} ms");
                    return (false, 0, 0);
                }

                // Mechanical Anchors (AnchorGroupId == 1)
                if (dynamicAnchor.AnchorGroupId == 1)
                {
                    int ACIMechanicalEmbedmentID = businessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.ACIMechanicalEmbedmentID;
                    // A result of 0 or less means no competitor match, which makes the flag false.
                    int result = _openLibraryRepository.GetACIMechanicalEmbedmentIdForCompetitor(dynamicAnchor.AnchorBrandId, ACIMechanicalEmbedmentID);

                    stopwatch.Stop();
                    logger.InfoAsync($"CheckIfCompetitorProductExists (Mechanical) took {stopwatch.ElapsedMilliseconds} ms");
                    return (result > 0, result, 0);
                }
                // Adhesive Anchors (AnchorGroupId == 2)
                else if (dynamicAnchor.AnchorGroupId == 2)
                {
                    int AnchorBrandId = dynamicAnchor.AnchorBrandId;
                    // A hole condition value that is not numeric makes Convert.ToInt32 throw, and
                    // the catch then returns not found.
                    int ACIPlatingID = Convert.ToInt32(businessObject.SelectedHoleCondition.Value);
                    int InsertId = businessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.InsertId;

                    // An insert id of 0 returns not found before the repository is queried.
                    if (InsertId == 0)
                    {
                        stopwatch.Stop();
                        logger.InfoAsync($"CheckIfCompetitorProductExists (Adhesive) - InsertId is 0. Took {stopwatch.ElapsedMilliseconds} ms");
                        return (false, 0, 0);
                    }

                    int ACIChemicalId = businessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.ACIChemicalID;

                    int result = _openLibraryRepository.GetACIChemicalIdForCompetitor(
                        AnchorBrandId,
                        InsertId,
                        ACIChemicalId
                    );

                    stopwatch.Stop();
                    logger.InfoAsync($"CheckIfCompetitorProductExists (Adhesive) took {stopwatch.ElapsedMilliseconds} ms");
                    return (result > 0, 0, result);
                }
                // Cast-in-Place (AnchorGroupId == 3)
                else if (dynamicAnchor.AnchorGroupId == 3)
                {
                    stopwatch.Stop();
                    logger.InfoAsync($"CheckIfCompetitorProductExists (CastInPlace) took {stopwatch.ElapsedMilliseconds} ms");
                    // Cast-in-place anchors always report no competitor without any repository
                    // lookup.
                    return (false, 0, 0);
                }

                stopwatch.Stop();
                logger.InfoAsync($"CheckIfCompetitorProductExists - Unknown group. Took {stopwatch.ElapsedMilliseconds} ms");
                return (false, 0, 0);
            }
            catch (Exception ex)
            {
                // Binding failures on the dynamic members and repository errors both reach here,
                // and callers cannot tell them apart from "no match".
                logger.ErrorAsync("Error in method CheckIfCompetitorProductExists", ex);
                return (false, 0, 0);
            }
        }
    }
}
