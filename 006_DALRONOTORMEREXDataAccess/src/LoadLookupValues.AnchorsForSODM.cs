/*
 * Loads the anchor family lookup rows for the SODM screens from one of three fixed SQL queries,
 * chosen by the anchor type passed in. Concrete combines the results of the other two queries,
 * Masonry uses only the deck-based query, and Timber uses only the group 3 query. It calls
 * ChangeDecimalSeperatorToPeriod before running any query. An anchor type with no matching case
 * returns null instead of a DataSet.
 */
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System.Data;
using System.Windows.Forms;

namespace DALRONO.TORMEREX.DataAccess
{
    public static partial class LoadLookupValues
    {
        /// <summary>
        ///     This method is used to load the anchor families for the selected anchor type.
        /// </summary>
        /// <param name="anchorType">AnchorType selection made by User</param>
        /// <returns>DataSet of anchor families</returns>
        public static DataSet GetAnchorsForSODM(AnchorTypes anchorType, int baseMaterialID)
        {
            // Runs before any query, so whatever this helper sets is already in place when
            // ExecuteQueryForDataSet fills the DataSet.
            ChangeDecimalSeperatorToPeriod();

            // Stays null unless one of the three cases below assigns it, so callers must handle a
            // null result for other anchor types.
            var SODMAnchors = default(DataSet);

            switch (anchorType)
            {
                // Concrete returns two row sets joined with UNION ALL. DISTINCT works only inside
                // each half, so a family found in both halves appears twice.
                case AnchorTypes.Concrete:
                    // The first half starts from ACIMechanicalDeck and uses only inner joins down
                    // to Organization and HoleLocation. Group 1 families appear only if they have
                    // deck data, a matching hole location and an approval. The second half takes
                    // group 3 families of AnchorTypeID 11. Its approval joins are left joins, so a
                    // family with no approval still appears with null approval and organization
                    // columns. IsDuctile is set to 0 in that half so both halves have the same
                    // columns.
                    SODMAnchors = ExecuteQueryForDataSet(@"SELECT DISTINCT
											AF.ID AS AnchorFamilyID
											,AF.AnchorFamilyName
											,AF.AnchorGroupID
											,AG.AnchorGroupName
											,Af.AnchorTypeID
											,At.AnchorTypeName
											,IsDuctile
											--,I.Image
											,I.ID AS ImageId
											,AF.IsBendingAllowed
											,APP.ID AS ApprovalID
											,APP.ApprovalReportNumber
											,APP.ApprovalReportTitle
											,APP.ApprovalStartDate
											,APP.ApprovalEndDate
											,ORG.OrganizationAbbreviation
											,AB.ID AS AnchorBrandId 
											,AB.AnchorBrandName
										FROM
											ACIMechanicalDeck ACIMD 
										INNER JOIN ACIMechanicalEmbedment ACIMEMB ON ACIMD.ACIMechanicalEmbedmentID = ACIMEMB.ID
										INNER JOIN ACIMechanical ACIM ON ACIM.ID = ACIMEMB.ACIMechanicalID
										INNER JOIN Anchor A ON A.ID = ACIM.AnchorID
										INNER JOIN AnchorFamily AF ON AF.ID = A.AnchorFamilyID
										INNER JOIN AnchorGroup AG ON AG.ID = AF.AnchorGroupID
										INNER JOIN AnchorType AT ON AT.ID = AF.AnchorTypeID
										INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID
										INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID
										LEFT JOIN [IMAGE] I ON I.ID = AF.ImageID
										INNER JOIN AnchorApprovalLink AAPL ON AAPL.AnchorId = A.ID
										INNER JOIN Approval APP ON APP.ID = AAPL.ApprovalId 
										INNER Join Organization ORG On ORG.ID = APP.OrganizationID
										Inner Join HoleLocation HL On HL.HoleLocationID = ACIMD.HoleLocationID
										Where Af.IsAnchorFamilyActive = 1
											AND AG.ID = 1
											AND  AB.IsAnchorBrandActive = 1

										UNION ALL

										SELECT DISTINCT
											AF.ID AS AnchorFamilyID
											,AF.AnchorFamilyName
											,AF.AnchorGroupID
											,AG.AnchorGroupName
											,Af.AnchorTypeID
											,At.AnchorTypeName
											,0 AS IsDuctile--THIS NEEDS TO BE CHANGED - Business
											--,I.Image
											,I.ID AS ImageId
											,AF.IsBendingAllowed
										,APP.ID AS ApprovalID
												,APP.ApprovalReportNumber
												,APP.ApprovalReportTitle
												,APP.ApprovalStartDate
												,APP.ApprovalEndDate
												,ORG.OrganizationAbbreviation
												,AB.ID AS AnchorBrandId
												,AB.AnchorBrandName
										FROM AnchorFamily AF
											Inner join AnchorGroup AG ON AG.ID = AF.AnchorGroupID
											Inner Join AnchorType AT ON AT.ID = AF.AnchorTypeID
											INNER JOIN Anchor A ON A.AnchorFamilyID = AF.ID
											INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID
											INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID
											LEFT JOIN [IMAGE] I ON I.ID = AF.ImageID
											LEFT JOIN AnchorApprovalLink AAPL ON AAPL.AnchorId = A.ID
												LEFT JOIN Approval APP ON APP.ID = AAPL.ApprovalId 
												LEFT Join Organization ORG On ORG.ID = APP.OrganizationID
										Where Af.IsAnchorFamilyActive = 1
											AND AG.ID = 3
											AND  AB.IsAnchorBrandActive = 1 
                                        AND Af.AnchorTypeID in (11)
									 ");

                    break;
                // Masonry returns only the group 1, deck-based rows, which are the same as the
                // first half of the Concrete query.
                case AnchorTypes.Masonry:
                    // The Image join is a left join, so ImageId is null for families without an
                    // image. Removing a row still needs an inactive family or brand, or a missing
                    // deck, hole location or approval link.
                    SODMAnchors = ExecuteQueryForDataSet(@"SELECT DISTINCT
											AF.ID AS AnchorFamilyID
											,AF.AnchorFamilyName
											,AF.AnchorGroupID
											,AG.AnchorGroupName
											,Af.AnchorTypeID
											,At.AnchorTypeName
											,IsDuctile
											--,I.Image
											,I.ID AS ImageId
											,AF.IsBendingAllowed
											,APP.ID AS ApprovalID
											,APP.ApprovalReportNumber
											,APP.ApprovalReportTitle
											,APP.ApprovalStartDate
											,APP.ApprovalEndDate
											,ORG.OrganizationAbbreviation
											,AB.ID AS AnchorBrandId 
											,AB.AnchorBrandName
										FROM
											ACIMechanicalDeck ACIMD 
										INNER JOIN ACIMechanicalEmbedment ACIMEMB ON ACIMD.ACIMechanicalEmbedmentID = ACIMEMB.ID
										INNER JOIN ACIMechanical ACIM ON ACIM.ID = ACIMEMB.ACIMechanicalID
										INNER JOIN Anchor A ON A.ID = ACIM.AnchorID
										INNER JOIN AnchorFamily AF ON AF.ID = A.AnchorFamilyID
										INNER JOIN AnchorGroup AG ON AG.ID = AF.AnchorGroupID
										INNER JOIN AnchorType AT ON AT.ID = AF.AnchorTypeID
										INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID
										INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID
										LEFT JOIN [IMAGE] I ON I.ID = AF.ImageID
										INNER JOIN AnchorApprovalLink AAPL ON AAPL.AnchorId = A.ID
										INNER JOIN Approval APP ON APP.ID = AAPL.ApprovalId 
										INNER Join Organization ORG On ORG.ID = APP.OrganizationID
										Inner Join HoleLocation HL On HL.HoleLocationID = ACIMD.HoleLocationID
										Where Af.IsAnchorFamilyActive = 1
											AND AG.ID = 1
											AND  AB.IsAnchorBrandActive = 1");
                    break;
                // Timber returns only the group 3, AnchorTypeID 11 rows, which are the same as the
                // second half of the Concrete query.
                case AnchorTypes.Timber:
                    // Families without approvals are kept with null approval columns, and
                    // IsDuctile is always 0. No ORDER BY runs, so the row order is left to the
                    // database.
                    SODMAnchors = ExecuteQueryForDataSet(string.Format(@"SELECT DISTINCT
												AF.ID AS AnchorFamilyID
												,AF.AnchorFamilyName
												,AF.AnchorGroupID
												,AG.AnchorGroupName
												,Af.AnchorTypeID
												,At.AnchorTypeName
												,0 AS IsDuctile--THIS NEEDS TO BE CHANGED - Business
												--,I.Image
												,I.ID AS ImageId
												,AF.IsBendingAllowed
												,APP.ID AS ApprovalID
														,APP.ApprovalReportNumber
														,APP.ApprovalReportTitle
														,APP.ApprovalStartDate
														,APP.ApprovalEndDate
														,ORG.OrganizationAbbreviation
														,AB.ID AS AnchorBrandId
														,AB.AnchorBrandName
											FROM AnchorFamily AF
												Inner join Anchor A ON A.AnchorFamilyID = AF.ID
												Inner join AnchorGroup AG ON AG.ID = AF.AnchorGroupID
												Inner Join AnchorType AT ON AT.ID = AF.AnchorTypeID
												INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID
												INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID
												LEFT JOIN [IMAGE] I ON I.ID = AF.ImageID
												LEFT JOIN AnchorApprovalLink AAPL ON AAPL.AnchorId = A.ID
													LEFT JOIN Approval APP ON APP.ID = AAPL.ApprovalId 
													LEFT Join Organization ORG On ORG.ID = APP.OrganizationID
											Where AG.ID = 3
													AND Af.IsAnchorFamilyActive = 1
													AND  AB.IsAnchorBrandActive = 1 
                                                    AND Af.AnchorTypeID in (11)
											--Order by Af.DisplayOrder
											"));
                    break;
                // Any other anchor type runs no query and leaves the result null.
                default:
                    break;
            }

            // For Concrete with 2 deck-based rows and 3 group 3 rows, the single table in the
            // returned DataSet holds 5 rows, with the deck-based rows listed first.
            return SODMAnchors;
        }

    }
}
