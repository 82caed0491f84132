/*
 * Looks up the distinct insert families, as ID and name, that fit a given anchor family, with one
 * public method per calculation path; each returns the DataSet from ExecuteQueryForDataSet. Each
 * method first calls ChangeDecimalSeperatorToPeriod, then picks a SQL text by anchor group and
 * fills in the family ID, and where used the group and display size, with string.Format. The
 * queries differ mainly in which joined tables must hold a matching row: an INNER JOIN drops
 * anchors or inserts that lack that row, while a LEFT JOIN keeps them. SELECT DISTINCT then
 * collapses the many joined rows to one per insert family. The first two methods return null for
 * groups they have no branch for, while the two cast-in-place methods throw
 * InvalidOperationException for anything outside group 3 and four listed family IDs.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace DALRONO.TORMEREX.DataAccess
{
    public static partial class LoadLookupValues
    {
		/// <summary>
		/// Handles only groups 1 and 3, and in both it filters on the family and an exact match of
		/// the anchor's display size; any other group returns null without running a query.
		/// </summary>
		public static DataSet LoadInsertFamilyTypesForSODM(int anchorFamilyID, int anchorGroupId, int anchorTypeID, string anchorDisplaySize)
		{
			ChangeDecimalSeperatorToPeriod();
			// Doubling each single quote keeps the size inside the quoted '{1}' literal, since SQL
			// reads two quotes as one; a size written as 5/8' goes into the text as 5/8''.
			if (anchorDisplaySize != null)
				anchorDisplaySize = anchorDisplaySize.Replace("'", "''");
			// Stays null for any group without a branch below, and that null is what the caller
			// receives.
			DataSet InsertFamilyResult = null;
			if (anchorGroupId == 1)
			{
				// Group 1 is written into the SQL as a literal, so only the family ID and size are
				// formatted in. Every join here is INNER, so an insert counts only if its anchor
				// has a drill bit, an embedment and a deck row, and the insert has a coating and a
				// steel material, each with a specification and organization.
				InsertFamilyResult = ExecuteQueryForDataSet(string.Format(@"
									SELECT DISTINCT
									InsF.ID AS InsertFamilyId
									,InsF.InsertFamilyName
									 --,Af.ID AS AnchorFamilyID
									 --,AF.AnchorGroupID
									 --,AF.AnchorTypeID
									FROM 
									Anchor A
									Inner join Anchorfamily Af on a.AnchorFamilyID = Af.ID
									Inner join ACIMechanical ACIM ON ACIM.AnchorID = A.ID
									Inner Join ACIMechanicalInsertLink ACIMLIL ON ACIMLIL.ACIMechanicalID = ACIM.ID
									Inner Join [Insert] I ON ACIMLIL.InsertID = I.ID
									Inner Join InsertGeometry IG ON IG.ID = I.InsertGeometryID
									Inner Join InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
									Inner join Coating C ON C.ID = I.CoatingID
									Inner join Specification SC ON SC.ID = C.SpecificationID
									Inner join Organization OC ON OC.ID = SC.OrganizationID
									Inner Join MaterialSteel Ms ON Ms.ID = I.MaterialSteelID
									Inner join Specification MSS ON MSS.ID = Ms.SpecificationID
									Inner join Organization OMs ON OMs.ID = MSS.OrganizationID
									Inner Join DrillBit DB ON DB.ID = ACIM.DrillBitID
									INNER JOIN ACIMechanicalEmbedment ACIME ON ACIME.ACIMechanicalID = ACIM.ID
									INNER JOIN [ACIMechanicalDeck] ACIMD ON ACIMD.ACIMechanicalEmbedmentID = ACIME.ID
									Where AF.ID ={0} 
										  AND AF.AnchorGroupId = 1--For Mechanical Anchor  
										  AND A.AnchorDisplaySize = '{1}'
									", anchorFamilyID, anchorDisplaySize));
				// Returns straight away, so the group 3 branch and the final return never run for
				// group 1.
				return InsertFamilyResult;
			}
			else if (anchorGroupId == 3)
			{
				// Unlike group 1, the drill bit is a LEFT JOIN and there are no embedment or deck
				// joins, so anchors without those rows still contribute. The group ID is formatted
				// in as {1}, which moves the size to {2}; with anchorGroupId 3 the WHERE reads
				// AF.AnchorGroupId = 3.
				InsertFamilyResult = ExecuteQueryForDataSet(string.Format(@"
									SELECT DISTINCT
									InsF.ID AS InsertFamilyId
									,InsF.InsertFamilyName
									 --,Af.ID AS AnchorFamilyID
									 --,AF.AnchorGroupID
									 --,AF.AnchorTypeID
									FROM 
									Anchor A
									Inner join Anchorfamily Af on a.AnchorFamilyID = Af.ID
									Inner join ACIMechanical ACIM ON ACIM.AnchorID = A.ID
									Inner Join ACIMechanicalInsertLink ACIMLIL ON ACIMLIL.ACIMechanicalID = ACIM.ID
									Inner Join [Insert] I ON ACIMLIL.InsertID = I.ID
									Inner Join InsertGeometry IG ON IG.ID = I.InsertGeometryID
									Inner Join InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
									Inner join Coating C ON C.ID = I.CoatingID
									Inner join Specification SC ON SC.ID = C.SpecificationID
									Inner join Organization OC ON OC.ID = SC.OrganizationID
									Inner Join MaterialSteel Ms ON Ms.ID = I.MaterialSteelID
									Inner join Specification MSS ON MSS.ID = Ms.SpecificationID
									Inner join Organization OMs ON OMs.ID = MSS.OrganizationID
									LEFT Join DrillBit DB ON DB.ID = ACIM.DrillBitID
									Where AF.ID ={0} 
										  AND AF.AnchorGroupId = {1}--For Mechanical Anchor  
										  AND A.AnchorDisplaySize = '{2}'
									", anchorFamilyID, anchorGroupId, anchorDisplaySize));
				// The branch has already run its query, so control never falls through to the null
				// return below.
				return InsertFamilyResult;
			}

			// Reached only when anchorGroupId is neither 1 nor 3, and returns the null set above.
			return InsertFamilyResult;
		}

		/// <summary>
		/// Like the SODM method, but it also handles group 2. Groups 1 and 3 filter by display
		/// size, while group 2 ignores it. Any other group returns null.
		/// </summary>
		public static DataSet LoadInsertFamilyTypesForCBP(int anchorFamilyID, int anchorGroupId, int anchorTypeID, string anchorDisplaySize)
		{
			ChangeDecimalSeperatorToPeriod();
			// Same quote doubling as above; the escaped size is used only by the group 1 and group
			// 3 texts.
			if (anchorDisplaySize != null)
				anchorDisplaySize = anchorDisplaySize.Replace("'", "''");
			DataSet InsertFamilyResult = null;
			if (anchorGroupId == 1)
			{
				// On the anchor side, approval, design type with its specification and
				// organization, brand, connection style, embedment, material and base material
				// rows are all required. Every insert join is LEFT, though, so a matching anchor
				// with no linked insert still yields one row whose InsertFamilyId and
				// InsertFamilyName are null.
				InsertFamilyResult = ExecuteQueryForDataSet(string.Format(@"
									SELECT DISTINCT
	                                    InsF.ID AS InsertFamilyId
	                                    ,InsF.InsertFamilyName
                                    FROM 
	                                    Anchor A
	                                    INNER JOIN Anchorfamily Af on a.AnchorFamilyID = Af.ID
	                                    INNER JOIN AnchorGroup AG on AG.ID = Af.AnchorGroupID
	                                    INNER JOIN AnchorType AType ON AType.ID = AF.AnchorTypeID
	                                    INNER JOIN AnchorApprovalLink AAL ON AAL.AnchorId = A.ID
	                                    INNER JOIN Approval Appr ON Appr.ID = AAL.ApprovalID
	                                    INNER JOIN DesignType DT ON DT.ID = AAL.DesignTypeID
	                                    INNER JOIN DesignTypeSpecificationLink DTSPL ON DTSPL.DesignTypeID = DT.ID
	                                    INNER JOIN Specification DTSP ON DTSP.ID = DTSPL.SpecificationID
	                                    INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID
	                                    INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID
	                                    INNER JOIN ConnectionStyle CS ON CS.ID = A.ConnectionStyleID
	                                    INNER JOIN Organization ApprOrg ON ApprOrg.ID = Appr.OrganizationID
	                                    INNER JOIN Organization DTSPOrg ON DTSPOrg.ID = DTSP.OrganizationID
	                                    ------------------------------------------------------------------------------------
	                                    INNER JOIN ACIMechanical ACIM ON ACIM.AnchorID = A.ID
	                                    INNER JOIN ACIMechanicalEmbedment ACIME ON ACIME.ACIMechanicalID = ACIM.ID
	                                    INNER JOIN ACIMechanicalMaterial ACIMM ON ACIMM.ACIMechanicalEmbedmentID = ACIME.ID
	                                    INNER JOIN BaseMaterial BM ON BM.ID = ACIMM.BaseMaterialID
	                                    LEFT JOIN DrillBit DB ON DB.ID = ACIM.DrillBitID
	                                    LEFT JOIN DrillingMethod DM ON DM.ID = DB.DrillingMethodID
	                                    LEFT JOIN SettingAccessory SA ON SA.ID = ACIM.SettingAccessoryID
	                                    LEFT JOIN MaterialSteel ACIMMS ON ACIMMS.ID = ACIM.MaterialSteelID
	                                    INNER JOIN Material ACIMMat ON ACIMMat.ID = ACIM.MaterialID
	                                    INNER JOIN MaterialClass ACIMMatCl ON ACIMMatCl.ID = ACIMMat.MaterialClassID
	                                    LEFT JOIN ACIMechanicalInsertLink ACIMIL ON ACIMIL.ACIMechanicalID = ACIM.ID
	                                    ---------------INSERT JOINS---------------------------------------------------------
	                                    LEFT JOIN [Insert] I ON I.ID = ACIMIL.InsertID
	                                    LEFT JOIN InsertGeometry IG ON IG.ID = I.InsertGeometryID
	                                    LEFT JOIN InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
	                                    LEFT JOIN Coating C ON C.ID = I.CoatingID
	                                    LEFT JOIN Specification CotSp ON CotSp.ID = C.SpecificationID
	                                    LEFT JOIN Organization OrgCotSp On OrgCotSp.ID = CotSp.OrganizationID
	                                    LEFT JOIN MaterialSteel MS ON Ms.ID = I.MaterialSteelID
	                                    LEFT JOIN Material M ON M.ID = MS.MaterialID
	                                    LEFT JOIN MaterialClass MC ON Mc.ID = M.MaterialClassID
	                                    LEFT JOIN MaterialCategory MatCat ON MatCat.ID = MC.MaterialCategoryID
	                                    LEFT JOIN Specification S ON S.ID = MS.SpecificationID 
	                                    LEFT JOIN Organization OrgSp ON OrgSp.ID = S.OrganizationID
	                                    LEFT JOIN [IMAGE] IMG ON IMG.ID = AF.ImageID
									Where AF.ID ={0} 
										  AND AF.AnchorGroupId = 1--For Mechanical Anchor  
										  AND A.AnchorDisplaySize = '{1}'
									", anchorFamilyID, anchorDisplaySize));
				// Group 1 ends here, so the later branches are not evaluated for it.
				return InsertFamilyResult;
			}
			else if (anchorGroupId == 2)
			{
				// The group 2 text receives only anchorFamilyID, so rows for every display size of
				// the family are returned. The live joins form one INNER chain: ACIChemical, its
				// insert link, Insert, InsertGeometry, InsertFamily. Only chemical anchors with at
				// least one linked insert produce rows.
				InsertFamilyResult = ExecuteQueryForDataSet(string.Format(@"
									SELECT DISTINCT
									InsF.ID AS InsertFamilyId
									,InsF.InsertFamilyName
									 --,Af.ID AS AnchorFamilyID
									 --,AF.AnchorGroupID
									 --,AF.AnchorTypeID
									FROM 
									Anchor A
	                                INNER JOIN Anchorfamily Af on a.AnchorFamilyID = Af.ID
	                                --INNER JOIN AnchorGroup AG on AG.ID = Af.AnchorGroupID
	                                --INNER JOIN AnchorType AType ON AType.ID = AF.AnchorTypeID
	                                --INNER JOIN AnchorApprovalLink AAL ON AAL.AnchorId = A.ID
	                                --INNER JOIN Approval Appr ON Appr.ID = AAL.ApprovalID
	                                --INNER JOIN DesignType DT ON DT.ID = AAL.DesignTypeID
	                                --INNER JOIN DesignTypeSpecificationLink DTSPL ON DTSPL.DesignTypeID = DT.ID
	                                --INNER JOIN Specification DTSP ON DTSP.ID = DTSPL.SpecificationID
	                                --INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID
	                                --INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID
	                                --INNER JOIN ConnectionStyle CS ON CS.ID = A.ConnectionStyleID
	                                --INNER JOIN Organization ApprOrg ON ApprOrg.ID = Appr.OrganizationID
	                                --INNER JOIN Organization DTSPOrg ON DTSPOrg.ID = DTSP.OrganizationID
	                                ------------------------------------------------------------------------------------
	                                INNER JOIN ACIChemical ACIC ON ACIC.AnchorID = A.ID
	                                --INNER JOIN DrillBit DB ON DB.ID = ACIC.DrillBitID
	                                --INNER JOIN DrillingMethod DM ON DM.ID = DB.DrillingMethodID
	                                --INNER JOIN BaseMaterial BM ON BM.ID = ACIC.BaseMaterialID
	                                --INNER JOIN MaterialClass BmMC ON BmMC.ID = BM.MaterialClassID
	                                --INNER JOIN MaterialCategory BmMatCat ON BmMatCat.ID = BmMC.MaterialCategoryID
	                                --LEFT JOIN ACITauTempRange TR1 ON TR1.ID = ACIC.TempRange1ID
	                                --LEFT JOIN ACITauTempRange TR2 ON TR2.ID = ACIC.TempRange2ID
	                                --LEFT JOIN ACITauTempRange TR3 ON TR3.ID = ACIC.TempRangeID3
	                                --INNER JOIN ACIChemicalBond ACICB ON ACICB.ACIChemicalID = ACIC.ID
	                                --INNER JOIN HoleCondition HC ON HC.ID = ACICB.HoleConditionID
	                                INNER JOIN ACIChemicalInsertLink ACICLIL ON ACICLIL.ACIChemicalID =  ACIC.ID
	                                ---------------INSERT JOINS---------------------------------------------------------
	                                INNER JOIN [Insert] I ON I.ID = ACICLIL.InsertID
	                                INNER JOIN InsertGeometry IG ON IG.ID = I.InsertGeometryID
	                                INNER JOIN InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
	                                --LEFT JOIN Coating C ON C.ID = I.CoatingID
	                                --INNER JOIN Specification CotSp ON CotSp.ID = C.SpecificationID
	                                --INNER JOIN Organization OrgCotSp On OrgCotSp.ID = CotSp.OrganizationID
	                                --INNER JOIN MaterialSteel MS ON Ms.ID = I.MaterialSteelID
	                                --INNER JOIN Material M ON M.ID = MS.MaterialID
	                                --INNER JOIN MaterialClass MC ON Mc.ID = M.MaterialClassID
	                                --INNER JOIN MaterialCategory MatCat ON MatCat.ID = MC.MaterialCategoryID
	                                --INNER JOIN Specification S ON S.ID = MS.SpecificationID 
	                                --INNER JOIN Organization OrgSp ON OrgSp.ID = S.OrganizationID 
									Where AF.ID ={0}  
										  AND AF.AnchorGroupId = 2--For Adhesive Anchor
									", anchorFamilyID));
				// Returns the group 2 result at once, with no display size applied.
				return InsertFamilyResult;
			}
			else if (anchorGroupId == 3)
			{
				// Same SQL and arguments as the group 3 branch of LoadInsertFamilyTypesForSODM, so
				// both paths give the same families for the same family ID and size.
				InsertFamilyResult = ExecuteQueryForDataSet(string.Format(@"
									SELECT DISTINCT
									InsF.ID AS InsertFamilyId
									,InsF.InsertFamilyName
									 --,Af.ID AS AnchorFamilyID
									 --,AF.AnchorGroupID
									 --,AF.AnchorTypeID
									FROM 
									Anchor A
									Inner join Anchorfamily Af on a.AnchorFamilyID = Af.ID
									Inner join ACIMechanical ACIM ON ACIM.AnchorID = A.ID
									Inner Join ACIMechanicalInsertLink ACIMLIL ON ACIMLIL.ACIMechanicalID = ACIM.ID
									Inner Join [Insert] I ON ACIMLIL.InsertID = I.ID
									Inner Join InsertGeometry IG ON IG.ID = I.InsertGeometryID
									Inner Join InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
									Inner join Coating C ON C.ID = I.CoatingID
									Inner join Specification SC ON SC.ID = C.SpecificationID
									Inner join Organization OC ON OC.ID = SC.OrganizationID
									Inner Join MaterialSteel Ms ON Ms.ID = I.MaterialSteelID
									Inner join Specification MSS ON MSS.ID = Ms.SpecificationID
									Inner join Organization OMs ON OMs.ID = MSS.OrganizationID
									LEFT Join DrillBit DB ON DB.ID = ACIM.DrillBitID
									Where AF.ID ={0} 
										  AND AF.AnchorGroupId = {1}--For Mechanical Anchor  
										  AND A.AnchorDisplaySize = '{2}'
									", anchorFamilyID, anchorGroupId, anchorDisplaySize));
				// The group 3 result is returned here, so the null return below is not reached for
				// group 3.
				return InsertFamilyResult;
			}

			// Reached for any group other than 1, 2 or 3, and returns null.
			return InsertFamilyResult;
		}

		/// <summary>
		/// Has no display size parameter, so the result covers every size in the family. It returns
		/// a DataSet only for a fixed set of group and family pairs, and throws for anything else.
		/// </summary>
		public static DataSet LoadInsertFamilyTypesForCIPB(int anchorFamilyID, int anchorGroupId, int anchorTypeID)
		{
			ChangeDecimalSeperatorToPeriod();
			// Only group 3 together with one of these four family IDs reaches the query; any other
			// combination falls through to the exception below.
			if (anchorGroupId == 3 && (anchorFamilyID == 20 || anchorFamilyID == 36 || anchorFamilyID == 37 || anchorFamilyID == 38))
			{
				// Besides the insert link, the anchor must carry an approval, design type, brand
				// and connection style, because those joins are INNER. The coating, its
				// specification and organization are LEFT joins, so inserts without a coating stay.
				return ExecuteQueryForDataSet(string.Format(@"
									SELECT DISTINCT
										InsF.ID AS InsertFamilyId
										,InsF.InsertFamilyName
									FROM
									Anchor A
	                                INNER JOIN Anchorfamily Af on a.AnchorFamilyID = Af.ID
	                                INNER JOIN AnchorGroup AG on AG.ID = Af.AnchorGroupID
	                                INNER JOIN AnchorType AType ON AType.ID = AF.AnchorTypeID
	                                INNER JOIN AnchorApprovalLink AAL ON AAL.AnchorId = A.ID
	                                INNER JOIN Approval Appr ON Appr.ID = AAL.ApprovalID
	                                INNER JOIN DesignType DT ON DT.ID = AAL.DesignTypeID
	                                INNER JOIN DesignTypeSpecificationLink DTSPL ON DTSPL.DesignTypeID = DT.ID
	                                INNER JOIN Specification DTSP ON DTSP.ID = DTSPL.SpecificationID
	                                INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID
	                                INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID
	                                INNER JOIN ConnectionStyle CS ON CS.ID = A.ConnectionStyleID
	                                INNER JOIN Organization ApprOrg ON ApprOrg.ID = Appr.OrganizationID
	                                INNER JOIN Organization DTSPOrg ON DTSPOrg.ID = DTSP.OrganizationID
	                                ------------------------------------------------------------------------------------
	                                INNER JOIN ACICastInPlace ACICIP ON ACICIP.AnchorID = A.ID
	                                INNER JOIN ACICastInPlaceInsertLink ACICPIL ON ACICPIL.ACICastInPlaceID = ACICIP.ID 
	                                ---------------INSERT JOINS---------------------------------------------------------
	                                INNER JOIN [Insert] I ON I.ID = ACICPIL.InsertID
	                                INNER JOIN InsertGeometry IG ON IG.ID = I.InsertGeometryID
	                                INNER JOIN InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
	                                LEFT JOIN Coating C ON C.ID = I.CoatingID
	                                LEFT JOIN Specification CotSp ON CotSp.ID = C.SpecificationID
	                                LEFT JOIN Organization OrgCotSp On OrgCotSp.ID = CotSp.OrganizationID
	                                INNER JOIN MaterialSteel MS ON Ms.ID = I.MaterialSteelID
	                                INNER JOIN Material M ON M.ID = MS.MaterialID
	                                INNER JOIN MaterialClass MC ON Mc.ID = M.MaterialClassID
	                                INNER JOIN MaterialCategory MatCat ON MatCat.ID = MC.MaterialCategoryID
	                                INNER JOIN Specification S ON S.ID = MS.SpecificationID 
	                                INNER JOIN Organization OrgSp ON OrgSp.ID = S.OrganizationID

									Where AF.ID = {0}
									AND AnchorGroupID = {1}
									", anchorFamilyID, anchorGroupId));
			}
			// Unlike LoadInsertFamilyTypesForSODM and LoadInsertFamilyTypesForCBP, an unsupported
			// input here raises an exception rather than returning null.
			throw new InvalidOperationException("Invalid method call. This method should be called only for CastInPlaceBolt");
		}
		/// <summary>
		/// Uses the same guard as LoadInsertFamilyTypesForCIPB but a shorter join set. It skips the
		/// approval, design type, brand and connection style joins, so anchors lacking those rows
		/// still count. The coating, its specification and its organization are INNER joins here,
		/// so inserts without a coating are dropped, which the CIPB query keeps.
		/// </summary>
		public static DataSet LoadInsertFamilyTypesForCIPBSODM(int anchorFamilyID, int anchorGroupId, int anchorTypeID)
		{
			ChangeDecimalSeperatorToPeriod();
			// Same four family IDs and group 3 as LoadInsertFamilyTypesForCIPB; both methods
			// accept exactly the same inputs.
			if (anchorGroupId == 3 && (anchorFamilyID == 20 || anchorFamilyID == 36 || anchorFamilyID == 37 || anchorFamilyID == 38))
			{
				// Filters only on family and group, with no display size, and requires a
				// cast-in-place row, an insert link and an insert with coating and steel, each
				// with a specification and organization.
				return ExecuteQueryForDataSet(string.Format(@"
									SELECT DISTINCT
										InsF.ID AS InsertFamilyId
										,InsF.InsertFamilyName
									FROM
									Anchor A
									Inner join Anchorfamily Af on a.AnchorFamilyID = Af.ID
									Inner join ACICastInPlace ACCIPM ON ACCIPM.AnchorID = A.ID
									Inner Join ACICastInPlaceInsertLink ACICIPIL ON ACICIPIL.ACICastInPlaceID = ACCIPM.ID
									Inner Join [Insert] I ON ACICIPIL.InsertID = I.ID
									Inner Join InsertGeometry IG ON IG.ID = I.InsertGeometryID
									Inner Join InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
									Inner join Coating C ON C.ID = I.CoatingID
									Inner join Specification SC ON SC.ID = C.SpecificationID
									Inner join Organization OC ON OC.ID = SC.OrganizationID
									Inner Join MaterialSteel Ms ON Ms.ID = I.MaterialSteelID
									Inner join Specification MSS ON MSS.ID = Ms.SpecificationID
									Inner join Organization OMs ON OMs.ID = MSS.OrganizationID

									Where AF.ID = {0}
									AND AnchorGroupID = {1}
									", anchorFamilyID, anchorGroupId));
			}
			// Any group or family outside the guard ends here, and no query is run.
			throw new InvalidOperationException("Invalid method call. This method should be called only for CastInPlaceBolt");
		}
	}
}
