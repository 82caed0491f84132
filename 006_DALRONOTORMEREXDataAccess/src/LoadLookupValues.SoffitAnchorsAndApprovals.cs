/*
 * Supplies lookup data for anchor selection: flattened anchor configuration rows, one drill bit
 * diameter, and Value/Name lists of anchor groups, anchor types, approvals, connection styles,
 * approval conditions and application types. Every method except LoadApprovalConditions calls
 * ChangeDecimalSeperatorToPeriod first and then passes SQL text to ExecuteQueryForDataSet, another
 * member of this partial class. The SQL is built with string.Format from integer arguments and a
 * comma-separated ID string. The list methods alias their columns to Value and Name, so their
 * tables share one shape. The in-memory approval-condition table supplies the 1 (OR) and 2 (AND)
 * values that the four-argument approval filter reads.
 */
using System;
using System.Data;
using System.Globalization;

using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.DataAccess
{
    public static partial class LoadLookupValues
    {

        /// <summary>
        /// Builds one flattened row set of anchor configurations from three SELECT DISTINCT
        /// branches joined by UNION, which also drops rows that repeat across branches. Every
        /// branch must keep the same 18 columns in the same order with compatible types, because
        /// UNION matches columns by position and takes their names from the first branch. Several
        /// inner joins bring in tables whose columns are never selected, such as approvals, base
        /// material, deck rows and drill bits. They still act as filters, so an anchor appears only
        /// when those linked rows exist.
        /// </summary>
        public static DataSet GetSoffitAnchorData()
        {
            ChangeDecimalSeperatorToPeriod();
            // Branch one takes group 1 with an active brand and family and a connection style
            // other than 2. Its insert columns are fixed to 0 and an empty string, its
            // HoleLocationID is 0, and Material reads type, grade, then class with no space before
            // the class. Branch two takes group 1, brand 1, a family other than 10 and style 2,
            // with insert, coating and steel links all required. Its MaterialID is the steel ID.
            // Branch three takes group 3 with no style filter, and its insert columns are NULL
            // where no insert link exists.
            return ExecuteQueryForDataSet(@"--FOR MECHANICAL

										--FOR MECHANICAL ANCHORS WITHOUT INSERTS
                                       SELECT DISTINCT
                                            AF.AnchorGroupId
                                            ,AG.AnchorGroupName as [AnchorGroup]
                                            ,AType.ID AS [AnchorTypeID]
                                            ,AType.AnchorTypeName AS [AnchorType]
                                            ,AB.ID AS [AnchorBrandId]
                                            ,AB.AnchorBrandName AS [AnchorBrand]
                                            ,Af.ID AS [AnchorFamilyId] 
                                            ,Af.AnchorFamilyName AS [AnchorFamily]
                                            ,CS.ID AS [ConnectionStyleId]
                                            ,CS.ConnectionStyleName AS [Style]
                                            ,ACIML.MaterialID
                                             --,COALESCE(Mc.MaterialClassName,'') + ' ' +  M.MaterialType + ' ' + COALESCE(Ms.MaterialGrade,'') AS [Material]
											, M.MaterialType + ' ' + COALESCE(Ms.MaterialGrade,'') + '' +COALESCE(Mc.MaterialClassName,'') AS [Material]
                                            ,A.AnchorDiameter AS [Diameter]
                                            ,COALESCE(ACIME.EmbedmentNominal,0) AS Embedment
                                            ,A.AnchorDisplaySize
                                            ,0 AS InsertFamilyId
                                            ,'' AS InsertFamilyName
                                             ,0 AS HoleLocationID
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
                                            INNER JOIN [ACIMechanicalDeck] ACIMM ON ACIMM.ACIMechanicalEmbedmentID = ACIME.ID
                                            INNER JOIN BaseMaterial BM ON BM.ID = ACIMM.BaseMaterialID
                                            LEFT JOIN  ACIMechanicalInsertLink ACIMIL ON ACIMIL.ACIMechanicalID = ACIML.ID
                                            LEFT JOIN  [Insert] INS ON INS.ID = ACIMIL.InsertID
                                            LEFT JOIN  InsertGeometry IG ON IG.ID = INS.InsertGeometryID
                                            LEFT JOIN  InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
                                            LEFT JOIN  Coating C ON C.ID = INS.CoatingID
                                            LEFT JOIN  Specification SC ON SC.ID = C.SpecificationID
                                            LEFT JOIN  Specification MSS ON MSS.ID = Ms.SpecificationID
                                            LEFT JOIN  Organization OMs ON OMs.ID = MSS.OrganizationID
                                            LEFT JOIN [IMAGE] I ON I.ID = AF.ImageID
                                            Where 
                                            AF.AnchorGroupId = 1
                                            AND AB.IsAnchorBrandActive = 1
                                            AND AF.IsAnchorFamilyActive = 1
                                            AND ConnectionStyleID <> 2--NOT INTERNALLY THREADED

                                            UNION 

                                            --WITH INSERTS

                                            SELECT DISTINCT
                                            AF.AnchorGroupId
                                            ,AG.AnchorGroupName as [AnchorGroup]
                                            ,AType.ID AS [AnchorTypeID]
                                            ,AType.AnchorTypeName AS [AnchorType]
                                            ,AB.ID AS [AnchorBrandId]
                                            ,AB.AnchorBrandName AS [AnchorBrand]
                                            ,Af.ID AS [AnchorFamilyId] 
                                            ,Af.AnchorFamilyName AS [AnchorFamily]
                                            ,CS.ID AS [ConnectionStyleId]
                                            ,CS.ConnectionStyleName AS [Style]
                                            --,ACIM.MaterialID
                                            ,Ms.ID AS MaterialID
                                            ,COALESCE(Mc.MaterialClassName,'') + ' ' +  M.MaterialType + ' ' + COALESCE(Ms.MaterialGrade,'') AS [Material]
                                            ,A.AnchorDiameter AS [Diameter]
                                            ,COALESCE(ACIME.EmbedmentNominal,0) AS Embedment
                                            ,A.AnchorDisplaySize												
                                            ,InsF.ID AS InsertFamilyId
                                            ,InsF.InsertFamilyName AS InsertFamilyName
                                            ,0 AS HoleLocationID
                                            FROM 
                                            Anchor A
                                            Inner join Anchorfamily Af on a.AnchorFamilyID = Af.ID
                                            Inner join ACIMechanical ACIM ON ACIM.AnchorID = A.ID									
                                            INNER JOIN AnchorGroup AG on AG.ID = Af.AnchorGroupID
                                            INNER JOIN AnchorType AType ON AType.ID = AF.AnchorTypeID
                                            INNER JOIN AnchorApprovalLink AAL ON AAL.AnchorId = A.ID
                                            INNER JOIN Approval Appr ON Appr.ID = AAL.ApprovalID
                                            INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID
                                            INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID
                                            INNER JOIN ConnectionStyle CS ON CS.ID = A.ConnectionStyleID
                                            Inner Join ACIMechanicalInsertLink ACIMLIL ON ACIMLIL.ACIMechanicalID = ACIM.ID
                                            Inner Join [Insert] I ON ACIMLIL.InsertID = I.ID
                                            Inner Join InsertGeometry IG ON IG.ID = I.InsertGeometryID
                                            Inner Join InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
                                            Inner join Coating C ON C.ID = I.CoatingID
                                            Inner join Specification SC ON SC.ID = C.SpecificationID
                                            Inner join Organization OC ON OC.ID = SC.OrganizationID
                                            Inner Join MaterialSteel Ms ON Ms.ID = I.MaterialSteelID
                                            INNER JOIN Material M ON M.ID = ACIM.MaterialID
                                            INNER JOIN MaterialClass MC ON Mc.ID = M.MaterialClassID
                                            Inner join Specification MSS ON MSS.ID = Ms.SpecificationID
                                            Inner join Organization OMs ON OMs.ID = MSS.OrganizationID
                                            Inner Join DrillBit DB ON DB.ID = ACIM.DrillBitID
                                            INNER JOIN ACIMechanicalEmbedment ACIME ON ACIME.ACIMechanicalID = ACIM.ID
                                            INNER JOIN [ACIMechanicalDeck] ACIMD ON ACIMD.ACIMechanicalEmbedmentID = ACIME.ID
                                            Where 
                                            AF.AnchorGroupId = 1
                                            AND AB.ID=1
                                            AND AB.IsAnchorBrandActive = 1
                                            AND AF.IsAnchorFamilyActive = 1
                                            AND AF.ID!=10
                                            AND ConnectionStyleID = 2--NOT INTERNALLY THREADED
			                                
                                            UNION

											SELECT DISTINCT										                                    
		                                    AF.AnchorGroupId
		                                    ,AG.AnchorGroupName as [AnchorGroup]
		                                    ,AType.ID AS [AnchorTypeID]
		                                    ,AType.AnchorTypeName AS [AnchorType]
		                                    ,AB.ID AS [AnchorBrandId]
		                                    ,AB.AnchorBrandName AS [AnchorBrand]
		                                    ,Af.ID AS [AnchorFamilyId] 
		                                    ,Af.AnchorFamilyName AS [AnchorFamily]
		                                    ,CS.ID AS [ConnectionStyleId]
		                                    ,CS.ConnectionStyleName AS [Style]
		                                    ,M.ID AS MaterialID
                                            --,I.MaterialSteelID AS MaterialID
		                                     --,COALESCE(Mc.MaterialClassName,'') + ' ' +  M.MaterialType + ' ' + COALESCE(Ms.MaterialGrade,'') AS [Material]
											,COALESCE(Mc.MaterialClassName,'') + ' ' +  M.MaterialType + ' ' + COALESCE(Ms.MaterialGrade,'') AS [Material]
											--, M.MaterialType + ' ' + COALESCE(Ms.MaterialGrade,'') + ' ' +COALESCE(Mc.MaterialClassName,'') AS [Material]
		                                    ,A.AnchorDiameter AS [Diameter]
		                                    ,COALESCE(ACIME.EmbedmentNominal,0) AS Embedment
		                                    ,A.AnchorDisplaySize
		                                    ,InsF.ID AS InsertFamilyId
		                                    ,InsF.InsertFamilyName AS InsertFamilyName
                                            ,ACIMM.HoleLocationID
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
		                                    INNER JOIN ACIMechanicalDeck ACIMM ON ACIMM.ACIMechanicalEmbedmentID = ACIME.ID
		                                    INNER JOIN BaseMaterial BM ON BM.ID = ACIMM.BaseMaterialID
		                                    LEFT JOIN  ACIMechanicalInsertLink ACIMIL ON ACIMIL.ACIMechanicalID = ACIML.ID
		                                    LEFT JOIN  [Insert] INS ON INS.ID = ACIMIL.InsertID
		                                    LEFT JOIN  InsertGeometry IG ON IG.ID = INS.InsertGeometryID
		                                    LEFT JOIN  InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
		                                    LEFT JOIN  Coating C ON C.ID = INS.CoatingID
		                                    LEFT JOIN  Specification SC ON SC.ID = C.SpecificationID
		                                    LEFT JOIN  Specification MSS ON MSS.ID = Ms.SpecificationID
		                                    LEFT JOIN  Organization OMs ON OMs.ID = MSS.OrganizationID
		                                    LEFT JOIN [IMAGE] I ON I.ID = AF.ImageID
		                                    Where	AG.ID = 3
				                                    AND AB.IsAnchorBrandActive = 1
				                                    AND AF.IsAnchorFamilyActive =1");
        }

        /// <summary>
        /// Looks up one drill bit's NominalDiameter by ID and returns 0 when the result is not
        /// usable, so a missing ID and a stored zero give the same answer. For example, ID 12 runs
        /// SELECT NominalDiameter from DrillBit where ID = 12, and only the first row is read.
        /// </summary>
        public static double LoadDrillBitNominalDiameterOnDrillBitId(int drillBitId)
        {
            ChangeDecimalSeperatorToPeriod();
            double nominalDiameter = 0;
            DataSet ds = ExecuteQueryForDataSet(string.Format(@"SELECT NominalDiameter from DrillBit where ID = {0}", drillBitId));

            // Tables[0].Rows[0] is indexed only behind this check; when the check fails, the
            // default 0 set above is returned.
            if (Utilities.IsDataSetUsable(ds))
            {
                nominalDiameter = Convert.ToDouble(ds.Tables[0].Rows[0]["NominalDiameter"]);
            }

            return nominalDiameter;
        }

        /// <summary>
        /// Supplies the two choices for combining a pair of approvals, built in memory without a
        /// database call. Value is typed Int32 and Name string, which matches the Value/Name shape
        /// of the query methods. The four-argument LoadApprovalsOnAnchorGroupandAnchorTypeID reads
        /// these values as approvalConditionId: 1 gives an OR test, and any other value, including
        /// 2, gives the AND test.
        /// </summary>
        public static DataSet LoadApprovalConditions()
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            dt.Columns.Add("Value", typeof(Int32));
            dt.Columns.Add("Name", typeof(string));
            // DataTable keeps insertion order, so OR (1) precedes AND (2).
            dt.Rows.Add(new object[] { 1, "OR" });
            dt.Rows.Add(new object[] { 2, "AND" });
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Returns distinct connection styles, with ID as Value and name as Name, for anchors that
        /// match a group, a type and an approval filter. These three conditions are ANDed into one
        /// WHERE clause. approvalIds is a comma-separated list of integers whose first two entries
        /// normally decide the approval test, and approvalConditionId picks OR or AND when both
        /// entries are non-zero.
        /// </summary>
        public static DataSet LoadApprovalsOnAnchorGroupandAnchorTypeID(int anchorGroupId, int anchorTypeId, string approvalIds, int approvalConditionId)
        {
            // In the group and type conditions built next, a zero ID becomes (X = 0 OR 1 = 1),
            // which is true for every row, so 0 means any group or any type. A non-zero ID such as
            // 4 gives a plain equality, AG.ID = 4.
            ChangeDecimalSeperatorToPeriod();
            //CONDITION FOR ANCHORGROUP
            string conditionForAnchorGroup = anchorGroupId == 0 ? string.Format(" (AG.ID = {0} OR 1 = 1) ", anchorGroupId) : string.Format(" AG.ID = {0} ", anchorGroupId);

            //CONDITION FOR ANCHORTYPE
            string conditionForAnchorType = anchorTypeId == 0 ? string.Format(" (AType.Id = {0} OR 1 = 1) ", anchorTypeId) : string.Format(" AType.Id = {0} ", anchorTypeId);

            //CONDITION FOR APPROVALIDS

            string conditionForApprovalIds = string.Empty;
            // Split keeps empty pieces, so an empty approvalIds string yields one empty entry, and
            // Convert.ToInt32 rejects that with a FormatException. Every entry must parse as an
            // integer.
            string[] approvalIds1 = approvalIds.Split(',');

            // Becomes true as soon as any entry is non-zero, and stays false only when every entry
            // parses to 0, as with "0,0".
            bool zeroFound = false;
            foreach (string q in approvalIds1)
            {
                if (Convert.ToInt32(q) != 0)
                {
                    zeroFound = true;
                    // Once a non-zero value is found, the remaining entries are not parsed by this
                    // loop.
                    break;
                }
            }

            if (zeroFound)
            {
                // From here, at least two entries are required because index 1 is read
                // unconditionally; a single non-zero entry such as "5" throws
                // IndexOutOfRangeException.
                int approvalIdOne = Convert.ToInt32(approvalIds1[0]);
                int approvalIdTwo = Convert.ToInt32(approvalIds1[1]);

                // With the flag set, this is reached only when the non-zero value sits at index 2
                // or later, as in "0,0,7". In that case the approval filter is dropped.
                if (approvalIdOne == 0 && approvalIdTwo == 0)
                {
                    conditionForApprovalIds = "1 = 1";
                }
                else if ((approvalIdOne == 0 && approvalIdTwo != 0) || (approvalIdTwo == 0 && approvalIdOne != 0))
                {
                    // Uses the whole list rather than just the first two entries, re-parsing each
                    // one and writing it in invariant culture; "0,5" becomes Appr.ID in (0,5).
                    string approvalIdList = string.Join(",", Array.ConvertAll(approvalIds1, q => Convert.ToInt32(q).ToString(CultureInfo.InvariantCulture)));
                    conditionForApprovalIds = string.Format(" Appr.ID in ({0}) ", approvalIdList);
                }
                else if (approvalIdOne != 0 && approvalIdTwo != 0)
                {
                    // OR keeps any joined anchor-approval row whose approval is either ID, so
                    // anchors that carry only one of the two still appear.
                    if (approvalConditionId == 1)
                    {
                        conditionForApprovalIds = string.Format(" (Appr.ID = {0} OR Appr.ID = {1}) ", approvalIdOne, approvalIdTwo);
                    }
                    else
                    {
                        // The AND test checks the anchor rather than the joined approval row,
                        // requiring links to both approvals through two subqueries; with "3,7",
                        // only anchors linked to both 3 and 7 survive. Writing Appr.ID = 3 AND
                        // Appr.ID = 7 would match nothing, because each joined row carries a
                        // single approval.
                        conditionForApprovalIds = string.Format(" (A.ID IN (SELECT AnchorID FROM AnchorApprovalLink WHERE ApprovalID = {0}) AND A.ID IN (SELECT AnchorID FROM AnchorApprovalLink WHERE ApprovalID = {1})) ", approvalIdOne, approvalIdTwo);
                    }

                }
            }
            else
            {
                // Every entry is zero, so the approval condition is always true.
                conditionForApprovalIds = "1 = 1";
            }

            string whereClause = string.Empty;
            // All three parts are always present, so the clause never has a dangling AND. With
            // group 0, type 2 and "0,0" it reads WHERE (AG.ID = 0 OR 1 = 1) AND AType.Id = 2 AND 1
            // = 1.
            whereClause = string.Format("WHERE {0} AND {1} AND {2} ", conditionForAnchorGroup, conditionForAnchorType, conditionForApprovalIds);

            // DISTINCT is needed because the joins produce one row per anchor-approval link, which
            // repeats each connection style.
            return ExecuteQueryForDataSet(string.Format(@"SELECT 
										DISTINCT
										CS.ID AS [Value]
										,CS.ConnectionStyleName  AS [Name]
									FROM Anchor A
									Inner Join AnchorFamily AF ON AF.ID = A.AnchorFamilyID
									Inner Join AnchorGroup AG ON AG.ID = AF.AnchorGroupID
									Inner Join AnchorType AType On AType.ID = Af.AnchorTypeID
									Inner Join AnchorApprovalLink AAPL ON AAPL.AnchorID = A.ID
									Inner Join Approval Appr ON Appr.ID = AAPL.ApprovalId
									Inner Join ConnectionStyle CS On CS.ID = A.ConnectionStyleID
										{0}", whereClause));
        }

        /// <summary>
        /// Returns distinct approvals, with ID as Value and ApprovalReportNumber as Name, that can
        /// be reached through anchors of the given group and type. Unlike the four-argument
        /// overload, it leaves a zero ID out of the WHERE text instead of writing an always-true
        /// test.
        /// </summary>
        public static DataSet LoadApprovalsOnAnchorGroupandAnchorTypeID(int anchorGroupId, int anchorTypeId)
        {
            ChangeDecimalSeperatorToPeriod();


            string condition = string.Empty;

            // Both IDs are zero, so there is no WHERE clause and every approval linked to any
            // anchor is listed.
            if (anchorGroupId == 0 && anchorTypeId == 0)
            {
                condition = string.Empty;
            }
            else if (anchorTypeId != 0 && anchorGroupId != 0)
            {
                condition = string.Format(" WHERE AG.ID = {0} AND AType.Id = {1}", anchorGroupId, anchorTypeId);
            }
            else if (anchorTypeId != 0)
            {
                // Reached only when the group is zero, so the type alone filters.
                condition = string.Format(" WHERE AType.Id = {0}", anchorTypeId);
            }
            else if (anchorTypeId == 0)
            {
                // Reached only with a non-zero group and a zero type, because every other case is
                // handled above; group 3 gives WHERE AG.ID = 3.
                condition = string.Format(" WHERE AG.ID = {0}", anchorGroupId);
            }
            return ExecuteQueryForDataSet(string.Format(@"SELECT 
									DISTINCT
									Appr.ID AS Value
									,Appr.ApprovalReportNumber  AS Name
								FROM Anchor A
								Inner Join AnchorFamily AF ON AF.ID = A.AnchorFamilyID
								Inner Join AnchorGroup AG ON AG.ID = AF.AnchorGroupID
								Inner Join AnchorType AType On AType.ID = Af.AnchorTypeID
								Inner Join AnchorApprovalLink AAPL ON AAPL.AnchorID = A.ID
								Inner Join Approval Appr ON Appr.ID = AAPL.ApprovalId
									{0}", condition));
        }

        /// <summary>
        /// Lists the distinct anchor types used by anchors in one group; group 0 lists the types of
        /// all anchors.
        /// </summary>
        public static DataSet LoadAnchorTypesOnAnchorGroupId(int anchorGroupId)
        {
            ChangeDecimalSeperatorToPeriod();

            string condition = string.Format(" AG.ID = {0} ", anchorGroupId);

            if (anchorGroupId == 0)
            {
                // Appending OR 1 = 1 works because this is the only condition in the WHERE clause,
                // so group 0 gives AG.ID = 0 OR 1 = 1, which is true for every row. Any extra AND
                // term would need parentheses around this condition.
                condition += "OR 1 = 1";
            }

            return ExecuteQueryForDataSet(string.Format(@"SELECT
									DISTINCT
									AType.ID AS Value
									,AType.AnchorTypeName AS Name
								FROM Anchor A
								Inner Join AnchorFamily AF ON AF.ID = A.AnchorFamilyID
								Inner Join AnchorGroup AG ON AG.ID = AF.AnchorGroupID
								Inner Join AnchorType AType On AType.ID = Af.AnchorTypeID
									Where {0}", condition));
        }

        /// <summary>
        /// Starts from Anchor, so only groups with at least one anchor appear, and DISTINCT
        /// collapses the one-row-per-anchor output.
        /// </summary>
        public static DataSet LoadAllAnchorGroups()
        {
            ChangeDecimalSeperatorToPeriod();
            return ExecuteQueryForDataSet(@"SELECT 
									DISTINCT
									AF.AnchorGroupID AS Value
									,AG.AnchorGroupName AS Name
								 FROM Anchor A
								  Inner Join AnchorFamily AF ON AF.ID = A.AnchorFamilyID
								  Inner Join AnchorGroup AG ON AG.ID = AF.AnchorGroupID");
        }

        /// <summary>
        /// Reads from the Usage table, aliasing its columns to the shared Value/Name shape. Unlike
        /// the anchor lookups, it uses no DISTINCT and orders rows by DisplayOrder.
        /// </summary>
        public static DataSet LoadApplicationTypes()
        {
            ChangeDecimalSeperatorToPeriod();
            return ExecuteQueryForDataSet(@"Select ID as Value, Type as Name FROM Usage Order By DisplayOrder");
        }

    }
}
