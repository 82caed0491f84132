/*
 * Picks one fixed SQL SELECT template for the requested anchor category and writes the integer
 * filters into it with string.Format. It then runs that text through ExecuteQueryForDataSet and
 * returns the DataSet it gets back. ChangeDecimalSeperatorToPeriod and ExecuteQueryForDataSet are
 * both called unqualified from this static class, so they are members of it. The first runs before
 * any text is built, and the second is where the chosen query is run. Every SELECT list, in every
 * branch and every UNION ALL part, yields the same seventeen output columns in the same order, so
 * callers read the result the same way whatever category they ask for.
 */
#region Using
using DALRONO.TORMEREX.Shared;
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
#endregion

namespace DALRONO.TORMEREX.DataAccess
{
    public static partial class LoadLookupValues
    {
        /// <summary>
        /// Returns the anchor families that fit one anchor category, one row per family, approval
        /// and brand combination. Each branch uses only some of the filters. Mechanical uses
        /// baseMaterialID and selectedMethod. Adhesive uses selectedMethod, designType and
        /// specificationID. ScrewAnchors uses only baseMaterialID. Undefined, or any other value,
        /// runs all of these together and uses every filter. Unless a caller passes them,
        /// designType defaults to 2 and baseMaterialID to 1. Those defaults then act as real
        /// filters in the branches that read them.
        /// </summary>
        public static DataSet GetAnchorsForCBP(AnchorTypes anchorType, int selectedMethod, int specificationID, int designType = 2, int baseMaterialID = 1)
        {
            // Called first on every path, before any query text is built or run.
            ChangeDecimalSeperatorToPeriod();
            string lookUpQuery = String.Empty;
            // Every case, including default, assigns this from ExecuteQueryForDataSet, so what
            // comes back is whatever that call returns.
            System.Data.DataSet dataSet = null;
            // Each anchor category maps to one or more fixed AnchorGroup IDs in the SQL.
            // Mechanical is group 1, Adhesive is group 2 and ScrewAnchors is group 3. Adding a
            // category means adding a branch here and extending the combined query in the default
            // case.
            switch (anchorType)
            {
                // Mechanical families come from group 1 through ACIMechanical, its embedment rows
                // and their base-material rows. One family can match many embedment, material and
                // insert rows. The DISTINCT on the selected columns collapses them back to one row
                // per family, approval and brand. DrillBit is LEFT JOINed, but the WHERE clause
                // compares DB.DrillingMethodID to a value. So an anchor with no drill bit never
                // matches, because the compared value is NULL. specificationID and designType are
                // not part of this filter.
                case AnchorTypes.Mechanical:
                    // The integer arguments are written straight into the SQL text. In the
                    // template, {0} takes baseMaterialID and {1} takes selectedMethod. For
                    // example, baseMaterialID 1 and selectedMethod 3 give "BM.ID = 1" and
                    // "DB.DrillingMethodID = 3". IsDuctile is always returned as the constant 0 so
                    // all branches share the same column set.
                    dataSet = ExecuteQueryForDataSet(string.Format(string.Format(
                                                    @"
                SELECT DISTINCT
                    AF.ID AS AnchorFamilyID
                    ,AF.AnchorFamilyName
                    ,AF.AnchorGroupID
                    ,AG.AnchorGroupName
                    ,Af.AnchorTypeID
                    ,AType.AnchorTypeName
                    --,ACIM.IsDuctile
                    ,0 AS IsDuctile
                    ,IMG.ID AS ImageId
                    ,AF.IsBendingAllowed
                    ,Appr.ID AS ApprovalID
                    ,Appr.ApprovalReportNumber
                    ,Appr.ApprovalReportTitle
                    ,Appr.ApprovalStartDate
                    ,Appr.ApprovalEndDate
                    ,ApprOrg.OrganizationAbbreviation
                    ,AB.ID AS AnchorBrandId
                    ,AB.AnchorBrandName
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
                Where AG.ID = 1
                    AND Af.IsAnchorFamilyActive = 1
                    AND  AB.IsAnchorBrandActive = 1
                    AND BM.ID = {0}
                    AND DB.DrillingMethodID = {1}
                    --Order by Af.DisplayOrder 
                ", baseMaterialID, selectedMethod)));
                    // Besides the two filters, the INNER JOINs set more rules. An approval link is
                    // kept only if its design type has at least one DesignTypeSpecificationLink
                    // row, and that row's specification must have an organization. The anchor also
                    // needs a ConnectionStyle and a Material with a MaterialClass. Because
                    // ApprovalID and AnchorBrandId are both selected, a family with 2 approvals
                    // and 3 active brands returns up to 6 rows after DISTINCT. The outer
                    // string.Format gets no arguments, so it returns the formatted text unchanged
                    // only while no brace is left in it. A literal brace added to this SQL must
                    // therefore survive both formatting passes.
                    break;
                // Adhesive families come from group 2 through ACIChemical. Here the drill bit,
                // base material, bond and insert chain are all INNER JOINs, so an anchor missing
                // any of them is left out. Coating, its Specification and Organization are LEFT
                // JOINed, so a coating is not needed. The base material is joined
                // but not filtered on, so baseMaterialID has no effect in this branch.
                case AnchorTypes.Adhesive:
                    // The SQ subquery keeps, for each AnchorID and DesignTypeID pair, only the
                    // link row with the highest ApprovalId. For example, if an anchor has
                    // approvals 5 and 9 under design type 2, only approval 9 survives. That means
                    // a family shows one approval per design type here, while the mechanical and
                    // screw branches show every linked approval. In the template, {0} is
                    // selectedMethod, {1} is designType and {2} is specificationID. For example,
                    // 3, 2 and 4 give "DB.DrillingMethodID = 3", "DT.ID = 2" and
                    // "DTSPL.SpecificationID = 4".
                    dataSet = ExecuteQueryForDataSet(string.Format(string.Format(
                                                            @"SELECT DISTINCT 
                    AF.ID AS AnchorFamilyID
                    ,AF.AnchorFamilyName
                    ,AF.AnchorGroupID
                    ,AG.AnchorGroupName
                    ,Af.AnchorTypeID
                    ,AType.AnchorTypeName
                    ,0 AS IsDuctile 
                    ,IMG.ID AS ImageId
                    ,AF.IsBendingAllowed
                    ,Appr.ID AS ApprovalID
                    ,Appr.ApprovalReportNumber
                    ,Appr.ApprovalReportTitle
                    ,Appr.ApprovalStartDate
                    ,Appr.ApprovalEndDate
                    ,ApprOrg.OrganizationAbbreviation
                    ,AB.ID AS AnchorBrandId
                    ,AB.AnchorBrandName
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
                    INNER JOIN (SELECT MAX(ApprovalId) AS ApprovalID,AnchorID,DesignTypeID FROM AnchorApprovalLink
                        GROUP BY AnchorID,DesignTypeID) SQ ON SQ.ApprovalID = Appr.ID AND SQ.AnchorID = A.ID AND SQ.DesignTypeID = DT.ID
                Where AG.ID = 2
                    AND DB.DrillingMethodID = {0}
                    AND DT.ID = {1}
                    AND DTSPL.SpecificationID = {2}
                    AND Af.IsAnchorFamilyActive = 1
                    AND  AB.IsAnchorBrandActive = 1 
                ", selectedMethod, designType, specificationID)));
                    // MAX(ApprovalId) in SQ is taken over every AnchorApprovalLink row for the
                    // pair, before any other join or filter applies. Take approvals 5 and 9 under
                    // design type 2, where approval 9 has no matching Organization row. SQ still
                    // picks 9, and the inner join to Organization drops that row. Approval 5 is
                    // then rejected by SQ, so that anchor and design type give no row at all. The
                    // three ACITauTempRange LEFT JOINs never remove rows. Every bond row needs a
                    // HoleCondition, and every insert needs steel with a specification and an
                    // organization.
                    break;
                // Screw anchors are group 3 and come from two sources combined with UNION ALL. The
                // first part is anchor type 6, taken through the mechanical tables and filtered by
                // base material. The second part is anchor types 8 and 12, taken through the
                // cast-in-place tables. The second part has no base-material or drilling filter,
                // so it returns the same rows whatever baseMaterialID is. The two parts filter on
                // different AnchorTypeID values, so UNION ALL does not repeat a row across them.
                // Each part's DISTINCT still applies only within that part. selectedMethod,
                // designType and specificationID are not part of this filter.
                case AnchorTypes.ScrewAnchors:
                    // Only {0} appears in this template, and it is filled with baseMaterialID in
                    // the first part. Both SELECT lists must keep the same columns in the same
                    // order, or the UNION ALL fails.
                    dataSet = ExecuteQueryForDataSet(string.Format(string.Format(
                                                    @"
                SELECT DISTINCT
                    AF.ID AS AnchorFamilyID
                    ,AF.AnchorFamilyName
                    ,AF.AnchorGroupID
                    ,AG.AnchorGroupName
                    ,Af.AnchorTypeID
                    ,AType.AnchorTypeName
                    --,ACIM.IsDuctile
                    ,0 AS IsDuctile
                    ,IMG.ID AS ImageId
                    ,AF.IsBendingAllowed
                    ,Appr.ID AS ApprovalID
                    ,Appr.ApprovalReportNumber
                    ,Appr.ApprovalReportTitle
                    ,Appr.ApprovalStartDate
                    ,Appr.ApprovalEndDate
                    ,ApprOrg.OrganizationAbbreviation
                    ,AB.ID AS AnchorBrandId
                    ,AB.AnchorBrandName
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
                Where AG.ID = 3
                    AND Af.IsAnchorFamilyActive = 1
                    AND  AB.IsAnchorBrandActive = 1
                    AND BM.ID = {0}
                    AND AF.AnchorTypeID in (6)

                UNION ALL

                SELECT DISTINCT
                    AF.ID AS AnchorFamilyID
                    ,AF.AnchorFamilyName
                    ,AF.AnchorGroupID
                    ,AG.AnchorGroupName
                    ,Af.AnchorTypeID
                    ,AType.AnchorTypeName
                    ,0 AS IsDuctile  
                    ,Img.ID AS ImageId
                    ,AF.IsBendingAllowed
                    ,Appr.ID AS ApprovalID
                    ,Appr.ApprovalReportNumber
                    ,Appr.ApprovalReportTitle
                    ,Appr.ApprovalStartDate
                    ,Appr.ApprovalEndDate
                    ,ApprOrg.OrganizationAbbreviation
                    ,AB.ID AS AnchorBrandId
                    ,AB.AnchorBrandName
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
                    LEFT JOIN [IMAGE] Img ON Img.ID = AF.ImageID
                Where Af.IsAnchorFamilyActive = 1
                    AND AG.ID = 3
                    AND  AB.IsAnchorBrandActive = 1 
                    AND Af.AnchorTypeID in (8,12)
                ", baseMaterialID)));
                    // The first part needs AG.ID = 3 and AnchorTypeID 6 together, so a type-6
                    // family in another group is not returned. It has no drilling filter, so
                    // anchors with no drill bit are kept here, unlike in the mechanical branch.
                    // The second part reaches inserts only through ACICastInPlaceInsertLink with
                    // INNER JOINs, so an anchor of type 8 or 12 with no linked insert is left out.
                    // For example, baseMaterialID 1 writes "BM.ID = 1" into the first part only.
                    // The second part's text does not change with any argument.
                    break;
                // Undefined, and any value not listed, returns every category at once. It is the
                // mechanical query, both screw anchor parts and the adhesive query joined by UNION
                // ALL, with each part filtered exactly as in its own branch. Rows are not
                // de-duplicated across parts, and the order of the rows is not fixed, since no
                // ORDER BY is given.
                case AnchorTypes.Undefined:
                // Because default shares this body, any AnchorTypes value without its own case
                // lands here. That includes a member added later to the enum and an integer cast
                // to the enum that names no member. Such calls return the full combined set for
                // all three groups instead of failing. To give a new category its own result, it
                // needs its own case above this label.
                default:
                    // The placeholders are numbered across all four parts, so the argument list
                    // repeats values. {0} is baseMaterialID and {1} is selectedMethod for the
                    // mechanical part. {2} is baseMaterialID for screw anchor type 6. {3} is
                    // selectedMethod, {4} is designType and {5} is specificationID for the
                    // adhesive part. The cast-in-place screw part takes no argument. If a part is
                    // reordered or a placeholder is added, this list must be renumbered to match.
                    // Any column change made in one branch must also be made in every matching
                    // part here, or the UNION ALL column lists stop lining up.
                    dataSet = ExecuteQueryForDataSet(string.Format(
                                                    @" SELECT DISTINCT
                    AF.ID AS AnchorFamilyID
                    ,AF.AnchorFamilyName
                    ,AF.AnchorGroupID
                    ,AG.AnchorGroupName
                    ,Af.AnchorTypeID
                    ,AType.AnchorTypeName
                    --,ACIM.IsDuctile
                    ,0 AS IsDuctile
                    ,IMG.ID AS ImageId
                    ,AF.IsBendingAllowed
                    ,Appr.ID AS ApprovalID
                    ,Appr.ApprovalReportNumber
                    ,Appr.ApprovalReportTitle
                    ,Appr.ApprovalStartDate
                    ,Appr.ApprovalEndDate
                    ,ApprOrg.OrganizationAbbreviation
                    ,AB.ID AS AnchorBrandId
                    ,AB.AnchorBrandName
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
                Where AG.ID = 1
                    AND Af.IsAnchorFamilyActive = 1
                    AND  AB.IsAnchorBrandActive = 1
                    AND BM.ID = {0}
                    AND DB.DrillingMethodID = {1}

                UNION ALL

                SELECT DISTINCT
                    AF.ID AS AnchorFamilyID
                    ,AF.AnchorFamilyName
                    ,AF.AnchorGroupID
                    ,AG.AnchorGroupName
                    ,Af.AnchorTypeID
                    ,AType.AnchorTypeName
                    --,ACIM.IsDuctile
                    ,0 AS IsDuctile
                    ,IMG.ID AS ImageId
                    ,AF.IsBendingAllowed
                    ,Appr.ID AS ApprovalID
                    ,Appr.ApprovalReportNumber
                    ,Appr.ApprovalReportTitle
                    ,Appr.ApprovalStartDate
                    ,Appr.ApprovalEndDate
                    ,ApprOrg.OrganizationAbbreviation
                    ,AB.ID AS AnchorBrandId
                    ,AB.AnchorBrandName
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
                Where AG.ID = 3
                    AND Af.IsAnchorFamilyActive = 1
                    AND  AB.IsAnchorBrandActive = 1
                    AND BM.ID = {2}
                    AND AF.AnchorTypeID in (6)

                UNION ALL

                SELECT DISTINCT
                    AF.ID AS AnchorFamilyID
                    ,AF.AnchorFamilyName
                    ,AF.AnchorGroupID
                    ,AG.AnchorGroupName
                    ,Af.AnchorTypeID
                    ,AType.AnchorTypeName
                    ,0 AS IsDuctile  
                    ,Img.ID AS ImageId
                    ,AF.IsBendingAllowed
                    ,Appr.ID AS ApprovalID
                    ,Appr.ApprovalReportNumber
                    ,Appr.ApprovalReportTitle
                    ,Appr.ApprovalStartDate
                    ,Appr.ApprovalEndDate
                    ,ApprOrg.OrganizationAbbreviation
                    ,AB.ID AS AnchorBrandId
                    ,AB.AnchorBrandName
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
                    LEFT JOIN [IMAGE] Img ON Img.ID = AF.ImageID
                Where Af.IsAnchorFamilyActive = 1
                    AND AG.ID = 3
                    AND  AB.IsAnchorBrandActive = 1 
                    AND Af.AnchorTypeID in (8,12)

                UNION ALL

                SELECT DISTINCT 
                    AF.ID AS AnchorFamilyID
                    ,AF.AnchorFamilyName
                    ,AF.AnchorGroupID
                    ,AG.AnchorGroupName
                    ,Af.AnchorTypeID
                    ,AType.AnchorTypeName
                    ,0 AS IsDuctile 
                    ,IMG.ID AS ImageId
                    ,AF.IsBendingAllowed
                    ,Appr.ID AS ApprovalID
                    ,Appr.ApprovalReportNumber
                    ,Appr.ApprovalReportTitle
                    ,Appr.ApprovalStartDate
                    ,Appr.ApprovalEndDate
                    ,ApprOrg.OrganizationAbbreviation
                    ,AB.ID AS AnchorBrandId
                    ,AB.AnchorBrandName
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
                    INNER JOIN (SELECT MAX(ApprovalId) AS ApprovalID,AnchorID,DesignTypeID FROM AnchorApprovalLink
                        GROUP BY AnchorID,DesignTypeID) SQ ON SQ.ApprovalID = Appr.ID AND SQ.AnchorID = A.ID AND SQ.DesignTypeID = DT.ID
                Where AG.ID = 2
                    AND DB.DrillingMethodID = {3}
                    AND DT.ID = {4}
                    AND DTSPL.SpecificationID = {5}
                    AND  AB.IsAnchorBrandActive = 1 
                    AND Af.IsAnchorFamilyActive = 1 "
                                                    , baseMaterialID, selectedMethod
                                                    , baseMaterialID, selectedMethod, designType, specificationID));
                    // This branch formats once, with no outer string.Format, so a literal brace
                    // here passes through only one formatting pass. Worked example: baseMaterialID
                    // 1, selectedMethod 3, designType 2 and specificationID 4 fill the six
                    // placeholders. They give "BM.ID = 1" and "DB.DrillingMethodID = 3" in the
                    // mechanical part, and "BM.ID = 1" in the type-6 screw part. They give
                    // "DB.DrillingMethodID = 3", "DT.ID = 2" and "DTSPL.SpecificationID = 4" in
                    // the adhesive part. The row count is the sum of the four parts' counts.
                    break;
            }
            // No row count or table is checked before returning. Callers read the aliased columns
            // fixed in every SELECT list, from AnchorFamilyID through AnchorBrandName. ImageId can
            // be NULL because IMAGE is LEFT JOINed, and IsDuctile is 0 in every row. A family
            // repeats once for each approval and brand it returns, so a caller that needs one
            // entry per family must group on AnchorFamilyID itself.
            return dataSet;
        }
    }
}
