/*
 * Builds material pick lists for one anchor family and anchor type by choosing a fixed SQL query
 * according to the anchor group ID, and returns the DataSet that query yields. Both methods follow
 * the same path: call ChangeDecimalSeperatorToPeriod, branch on the group, insert the integer
 * arguments into the query text with string.Format, run it through ExecuteQueryForDataSet and
 * return the result at once. Group 3 is split again on family IDs 20, 36, 37 and 38, whose query
 * reports the material ID in place of the anchor type ID. Groups a method does not handle yield
 * null, and the returned columns differ from branch to branch, so callers must check which columns
 * are present.
 */
using System.Data;

namespace DALRONO.TORMEREX.DataAccess
{
    public static partial class LoadLookupValues
    {
        /// <summary>
        /// Returns materials for groups 1 and 3 only; any other group ID, group 2 included, skips
        /// every query and returns null. The group 1 query differs from the group 3 ones by an
        /// inner join to ACIMechanicalDeck, so only mechanical anchors with at least one deck row
        /// behind an embedment appear. For example, family 20 with group 3 takes the family-list
        /// query, while family 21 with group 3 falls through to the general group 3 query further
        /// down.
        /// </summary>
        public static DataSet GetAnchorMaterialsForSelectedAnchorSODM(int anchorFamilyID, int anchorGroupId, int anchorTypeID)
        {
            //Change the decimal seperator to period;
            ChangeDecimalSeperatorToPeriod();

            // Stays null unless a branch runs a query; the final return hands that null back for
            // unhandled groups.
            DataSet dsMaterialLayer = null;

            if (anchorGroupId == 1) //Mechanical
            {
                // The group ID is written into the SQL as the literal 1, so only the family and
                // type are formatted in, as {0} and {1}. DISTINCT collapses the many rows produced
                // by the approval, brand and embedment joins to one row per family, type and
                // material combination. AnchorTypeName is the material class name and the material
                // type joined by a space, e.g. class 'X' and type 'Y' give 'X Y'. Only active
                // brands are kept; anchors are not filtered on their own active flag here.
                dsMaterialLayer = ExecuteQueryForDataSet(string.Format(@"SELECT DISTINCT 
									Af.ID AS [AnchorFamilyId] ,
									Af.AnchorFamilyName AS [AnchorFamily],
									AType.ID AS [AnchorTypeID],
									M.ID AS [MaterialID],
									MC.MaterialClassName + ' ' +  M.MaterialType  [AnchorTypeName],
                                    MC.MaterialClassName,
                                    M.MaterialType
									--Af.AnchorTypeID,
									--AType.AnchorTypeName
								FROM 
									Anchor A
									INNER JOIN Anchorfamily Af on a.AnchorFamilyID = Af.ID
									INNER JOIN ACIMechanical ACIML ON ACIML.AnchorID = A.ID
									INNER JOIN AnchorGroup AG on AG.ID = Af.AnchorGroupID
									INNER JOIN AnchorType AType ON AType.ID = AF.AnchorTypeID
									INNER JOIN AnchorApprovalLink AAL ON AAL.AnchorId = A.ID
									INNER JOIN Approval Appr ON Appr.ID = AAL.ApprovalID
									INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID
									INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID
									INNER JOIN ConnectionStyle CS ON CS.ID = A.ConnectionStyleID
									INNER JOIN Organization OC ON OC.ID = Appr.OrganizationID
									LEFT JOIN  MaterialSteel Ms ON Ms.ID = ACIML.MaterialSteelID
									INNER JOIN Material M ON M.ID = ACIML.MaterialID
									INNER JOIN MaterialClass MC ON Mc.ID = M.MaterialClassID
									INNER JOIN ACIMechanicalEmbedment ACIME ON ACIME.ACIMechanicalID = ACIML.ID
									INNER JOIN [ACIMechanicalDeck] ACIMD ON ACIMD.ACIMechanicalEmbedmentID = ACIME.ID
								WHERE 
									AF.AnchorGroupId = 1
									AND AF.ID = {0}
									AND AType.ID = {1}
									AND AB.IsAnchorBrandActive = 1", anchorFamilyID, anchorTypeID));

                return dsMaterialLayer;
            }
            else if (anchorGroupId == 3)
            {
                // These four family IDs are the only group 3 families that take the query below;
                // any other group 3 family leaves this block without returning and is handled by
                // the second group 3 check after it.
                if (anchorFamilyID == 20 || anchorFamilyID == 36 || anchorFamilyID == 37 || anchorFamilyID == 38)
                {
                    // Selects M.ID twice, as AnchorTypeID and as MaterialID, so in this result the
                    // type column carries the material ID rather than AType.ID, and the
                    // MaterialClassName and MaterialType columns are absent. The anchorTypeID
                    // argument still filters rows through AType.ID = {2}. Within this method only
                    // this query adds A.IsAnchorActive = 1, so inactive anchors drop out here but
                    // not in the general group 3 query.
                    dsMaterialLayer = ExecuteQueryForDataSet(string.Format(@"SELECT DISTINCT 
									Af.ID AS [AnchorFamilyId] ,
									Af.AnchorFamilyName AS [AnchorFamily],
									M.ID AS [AnchorTypeID],
									M.ID AS [MaterialID],
									MC.MaterialClassName + ' ' +  M.MaterialType  [AnchorTypeName]
									--Af.AnchorTypeID,
									--AType.AnchorTypeName
								FROM 
									Anchor A
									INNER JOIN Anchorfamily Af on a.AnchorFamilyID = Af.ID
									INNER JOIN ACIMechanical ACIML ON ACIML.AnchorID = A.ID
									INNER JOIN AnchorGroup AG on AG.ID = Af.AnchorGroupID
									INNER JOIN AnchorType AType ON AType.ID = AF.AnchorTypeID
									INNER JOIN AnchorApprovalLink AAL ON AAL.AnchorId = A.ID
									INNER JOIN Approval Appr ON Appr.ID = AAL.ApprovalID
									INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID
									INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID
									INNER JOIN ConnectionStyle CS ON CS.ID = A.ConnectionStyleID
									INNER JOIN Organization OC ON OC.ID = Appr.OrganizationID
									LEFT JOIN  MaterialSteel Ms ON Ms.ID = ACIML.MaterialSteelID
									INNER JOIN Material M ON M.ID = ACIML.MaterialID
									INNER JOIN MaterialClass MC ON Mc.ID = M.MaterialClassID
									INNER JOIN ACIMechanicalEmbedment ACIME ON ACIME.ACIMechanicalID = ACIML.ID
								WHERE 
									AF.AnchorGroupId = {0}
									AND AF.ID = {1}
									AND AType.ID = {2}
									AND AB.IsAnchorBrandActive = 1
									AND A.IsAnchorActive = 1", anchorGroupId, anchorFamilyID, anchorTypeID));

                    return dsMaterialLayer;
                }
            }

            // Reached for group 3 families outside 20, 36, 37 and 38; for group 1 the method has
            // already returned, and for every other group this test fails and null is returned.
            if (anchorGroupId == 3)
            {
                // Same column shape as the group 1 query, with AnchorTypeID taken from AType.ID
                // and MaterialClassName and MaterialType returned separately, but without the
                // ACIMechanicalDeck join, so embedments without deck rows still count. Rows still
                // need an ACIMechanical record for the anchor, because that join is inner.
                dsMaterialLayer = ExecuteQueryForDataSet(string.Format(@"SELECT DISTINCT 
									Af.ID AS [AnchorFamilyId] ,
									Af.AnchorFamilyName AS [AnchorFamily],
									AType.ID AS [AnchorTypeID],
									M.ID AS [MaterialID],
									MC.MaterialClassName + ' ' +  M.MaterialType  [AnchorTypeName],
                                    MC.MaterialClassName,
                                    M.MaterialType
									--Af.AnchorTypeID,
									--AType.AnchorTypeName
								FROM 
									Anchor A
									INNER JOIN Anchorfamily Af on a.AnchorFamilyID = Af.ID
									INNER JOIN ACIMechanical ACIML ON ACIML.AnchorID = A.ID
									INNER JOIN AnchorGroup AG on AG.ID = Af.AnchorGroupID
									INNER JOIN AnchorType AType ON AType.ID = AF.AnchorTypeID
									INNER JOIN AnchorApprovalLink AAL ON AAL.AnchorId = A.ID
									INNER JOIN Approval Appr ON Appr.ID = AAL.ApprovalID
									INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID
									INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID
									INNER JOIN ConnectionStyle CS ON CS.ID = A.ConnectionStyleID
									INNER JOIN Organization OC ON OC.ID = Appr.OrganizationID
									LEFT JOIN  MaterialSteel Ms ON Ms.ID = ACIML.MaterialSteelID
									INNER JOIN Material M ON M.ID = ACIML.MaterialID
									INNER JOIN MaterialClass MC ON Mc.ID = M.MaterialClassID
									INNER JOIN ACIMechanicalEmbedment ACIME ON ACIME.ACIMechanicalID = ACIML.ID
								WHERE 
									AF.AnchorGroupId = {0}
									AND AF.ID = {1}
									AND AType.ID = {2}
									AND AB.IsAnchorBrandActive = 1", anchorGroupId, anchorFamilyID, anchorTypeID));

                return dsMaterialLayer;
            }
            // Only reached when anchorGroupId is neither 1 nor 3, in which case dsMaterialLayer is
            // still null.
            return dsMaterialLayer;
        }

        /// <summary>
        /// Returns materials for groups 1, 2 and 3, and null for any other group. designType and
        /// specificationID default to 1 and are used only by the group 2 query and the family-list
        /// group 3 query, which filter on DT.ID and DTSPL.SpecificationID; the group 1 and general
        /// group 3 queries ignore them. The column set depends on the branch: group 2 returns
        /// AnchorTypeID, AnchorTypeName, AnchorFamilyId and AnchorFamily, with no MaterialID at
        /// all.
        /// </summary>
        public static DataSet GetAnchorMaterialsForSelectedAnchorCBP(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int designType = 1, int specificationID = 1)
        {
            //Change the decimal seperator to period;
            ChangeDecimalSeperatorToPeriod();

            DataSet dsMaterialLayer = null;

            if (anchorGroupId == 1) //Mechanical
            {
                // Joins through DesignType and its specification link without filtering on them,
                // so these inner joins only drop anchors whose approval link lacks a design type
                // with a specification. MaterialID comes from the ACIMechanical record's material;
                // the insert and drill LEFT joins select no column, and DISTINCT collapses the
                // extra rows they add. The CASE appends MaterialGrade only when the optional
                // MaterialSteel row has one, because under SQL Server's default settings adding
                // NULL makes the whole name NULL: class 'A', type 'B', grade 'C' give 'A B C', and
                // with no grade just 'A B'.
                dsMaterialLayer = ExecuteQueryForDataSet(string.Format(@"SELECT  DISTINCT
                                Af.ID AS [AnchorFamilyId] ,
                                Af.AnchorFamilyName AS [AnchorFamily],
                                AType.ID AS [AnchorTypeID],
                                ACIMMat.ID AS [MaterialID],
								CASE WHEN ACIMMS.MaterialGrade IS NULL 
									THEN ACIMMatCl.MaterialClassName + ' ' +  ACIMMat.MaterialType 
									ELSE
										ACIMMatCl.MaterialClassName + ' ' +  ACIMMat.MaterialType + ' ' + ACIMMS.MaterialGrade
									END AS [AnchorTypeName],
                                ACIMMatCl.MaterialClassName,
								ACIMMat.MaterialType,
                                ACIMMS.MaterialGrade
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
								WHERE 
									AF.AnchorGroupId = 1
									AND AF.ID = {0}
									AND AType.ID = {1}
									AND AB.IsAnchorBrandActive = 1", anchorFamilyID, anchorTypeID));

                return dsMaterialLayer;
            }
            else if (anchorGroupId == 2) //Chemical
            {
                // Selects only type and family columns, so for chemical anchors this returns the
                // matching anchor type rather than a material list. It filters on group, family,
                // type, design type and specification but, unlike the other queries, not on an
                // active brand or anchor. The insert, insert steel, steel specification, bond and
                // hole condition joins are inner, so an anchor shows up only when all those linked
                // rows exist; with the defaults, only approvals on design type 1 linked to
                // specification 1 match.
                dsMaterialLayer = ExecuteQueryForDataSet(string.Format(@"SELECT DISTINCT
	                                    Af.AnchorTypeID
	                                    ,AType.AnchorTypeName
	                                    ,Af.ID AS [AnchorFamilyId]
	                                    ,Af.AnchorFamilyName AS [AnchorFamily]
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
	                                    INNER JOIN ACIChemical ACIC ON ACIC.AnchorID = A.ID
	                                    INNER JOIN DrillBit DB ON DB.ID = ACIC.DrillBitID
	                                    INNER JOIN DrillingMethod DM ON DM.ID = DB.DrillingMethodID
	                                    INNER JOIN BaseMaterial BM ON BM.ID = ACIC.BaseMaterialID
	                                    INNER JOIN MaterialClass BmMC ON BmMC.ID = BM.MaterialClassID
	                                    INNER JOIN MaterialCategory BmMatCat ON BmMatCat.ID = BmMC.MaterialCategoryID
	                                    LEFT JOIN ACITauTempRange TR1 ON TR1.ID = ACIC.TempRange1ID
	                                    LEFT JOIN ACITauTempRange TR2 ON TR2.ID = ACIC.TempRange2ID
	                                    LEFT JOIN ACITauTempRange TR3 ON TR3.ID = ACIC.TempRangeID3
	                                    INNER JOIN ACIChemicalBond ACICB ON ACICB.ACIChemicalID = ACIC.ID
	                                    INNER JOIN HoleCondition HC ON HC.ID = ACICB.HoleConditionID
	                                    INNER JOIN ACIChemicalInsertLink ACICLIL ON ACICLIL.ACIChemicalID =  ACIC.ID
	                                    ---------------INSERT JOINS---------------------------------------------------------
	                                    INNER JOIN [Insert] I ON I.ID = ACICLIL.InsertID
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
	                                    LEFT JOIN [IMAGE] IMG ON IMG.ID = AF.ImageID
							        Where AG.ID = 2
							        AND AF.ID = {0}
							        AND AType.ID = {1}
                                    AND DT.ID = {2}
	                                AND DTSPL.SpecificationID = {3}
                                    ", anchorFamilyID, anchorTypeID, designType, specificationID));


                return dsMaterialLayer;
            }
            else if (anchorGroupId == 3) //CIP
            {
                // Same family split as in GetAnchorMaterialsForSelectedAnchorSODM: only these four
                // IDs use the cast-in-place query below, and other group 3 families continue to
                // the check after this block.
                if (anchorFamilyID == 20 || anchorFamilyID == 36 || anchorFamilyID == 37 || anchorFamilyID == 38)
                {
                    // Unlike the family-list query in GetAnchorMaterialsForSelectedAnchorSODM,
                    // materials come from the insert linked to the ACICastInPlace record: M is the
                    // material of the insert's MaterialSteel, not of an ACIMechanical row. M.ID
                    // again fills both AnchorTypeID and MaterialID. This is the only query in this
                    // method that filters on active brand, active anchor, design type and
                    // specification together.
                    dsMaterialLayer = ExecuteQueryForDataSet(string.Format(@"SELECT DISTINCT 
	                                    Af.ID AS [AnchorFamilyId] ,
	                                    Af.AnchorFamilyName AS [AnchorFamily],
	                                    M.ID AS [AnchorTypeID],
	                                    M.ID AS [MaterialID],
	                                    MC.MaterialClassName + ' ' +  M.MaterialType  [AnchorTypeName] 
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
                                                                        WHERE 
	                                                                        AF.AnchorGroupId = {0}
	                                                                        AND AF.ID = {1}
	                                                                        AND AType.ID = {2}
                                                                            AND DT.ID = {3}
	                                                                        AND DTSPL.SpecificationID = {4}
	                                                                        AND AB.IsAnchorBrandActive = 1
	                                                                        AND A.IsAnchorActive = 1
	                                    ", anchorGroupId, anchorFamilyID, anchorTypeID, designType, specificationID));

                    return dsMaterialLayer;
                }
            }

            // Reached for group 3 families outside the four IDs above; groups 1 and 2 have already
            // returned.
            if (anchorGroupId == 3)
            {
                // Runs the same text as the general group 3 query in
                // GetAnchorMaterialsForSelectedAnchorSODM, reading materials from ACIMechanical
                // records rather than cast-in-place inserts. It does not use designType or
                // specificationID, so their values do not change this result.
                dsMaterialLayer = ExecuteQueryForDataSet(string.Format(@"SELECT DISTINCT 
									Af.ID AS [AnchorFamilyId] ,
									Af.AnchorFamilyName AS [AnchorFamily],
									AType.ID AS [AnchorTypeID],
									M.ID AS [MaterialID],
									MC.MaterialClassName + ' ' +  M.MaterialType  [AnchorTypeName],
                                    MC.MaterialClassName,
                                    M.MaterialType
									--Af.AnchorTypeID,
									--AType.AnchorTypeName
								FROM 
									Anchor A
									INNER JOIN Anchorfamily Af on a.AnchorFamilyID = Af.ID
									INNER JOIN ACIMechanical ACIML ON ACIML.AnchorID = A.ID
									INNER JOIN AnchorGroup AG on AG.ID = Af.AnchorGroupID
									INNER JOIN AnchorType AType ON AType.ID = AF.AnchorTypeID
									INNER JOIN AnchorApprovalLink AAL ON AAL.AnchorId = A.ID
									INNER JOIN Approval Appr ON Appr.ID = AAL.ApprovalID
									INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID
									INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID
									INNER JOIN ConnectionStyle CS ON CS.ID = A.ConnectionStyleID
									INNER JOIN Organization OC ON OC.ID = Appr.OrganizationID
									LEFT JOIN  MaterialSteel Ms ON Ms.ID = ACIML.MaterialSteelID
									INNER JOIN Material M ON M.ID = ACIML.MaterialID
									INNER JOIN MaterialClass MC ON Mc.ID = M.MaterialClassID
									INNER JOIN ACIMechanicalEmbedment ACIME ON ACIME.ACIMechanicalID = ACIML.ID
								WHERE 
									AF.AnchorGroupId = {0}
									AND AF.ID = {1}
									AND AType.ID = {2}
									AND AB.IsAnchorBrandActive = 1", anchorGroupId, anchorFamilyID, anchorTypeID));

                return dsMaterialLayer;

            }
            // Only reached for group IDs other than 1, 2 and 3, returning the null set at the
            // start.
            return dsMaterialLayer;
        }
    }
}
