/*
 * Builds SQL text with string.Format and runs it through ExecuteQueryForDataSet to read anchor
 * lookup data. It covers the sizes of an anchor family, the matching id across the
 * own-brand/competitor comparison tables, an insert id, and approval and brand details for one
 * mechanical embedment. Every method calls ChangeDecimalSeperatorToPeriod before it builds its
 * query. The size lookup picks one of three queries by anchor group and cuts the result down to
 * distinct rows over a fixed column list. The three scalar lookups read the first cell of the
 * first row, and return 0 when nothing matches or when an exception is caught and logged; the size
 * lookup and the embedment lookup have no exception handling, so query errors reach the caller.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.DataAccess
{
    public static partial class LoadLookupValues
    {
        #region public methods

        /// <summary>
        /// Function to get values for anchor size.
        /// </summary>
        /// <param name="anchorFamilyId"></param>
        /// <param name="anchorGroupId"></param>
        /// <param name="anchorTypeID"></param>
        /// <param name="materialID"></param>
        /// <param name="designType"></param>
        /// <param name="specificationID"></param>
        /// <returns></returns>
        public static DataSet GetAnchorsizesForSelectedAnchorCBP(int anchorFamilyId, int anchorGroupId, int anchorTypeID, int materialID, int designType = 1, int specificationID = 1)
        {
            // Runs before any query text is formatted, so whatever number formatting it sets is
            // already in effect when values are written into the SQL string.
            ChangeDecimalSeperatorToPeriod();
            string materialClassificationValue = string.Empty;
            DataSet anchorSize = null;
            DataTable returnedDataTable = null;

            #region get CBP query
            // Group 1 goes through the mechanical ACI tables and filters on family and the
            // ACIMechanical material id; anchorTypeID is not used here. Every table up to
            // MaterialClass is joined with INNER JOIN, so an anchor with no approval, brand link,
            // connection style, embedment, base material or material row gives no size.
            if (anchorGroupId == 1)
            {
                //get size for CBP anchor
                anchorSize = ExecuteQueryForDataSet(string.Format(@"SELECT  DISTINCT
	                            AF.ID AS AnchorFamilyID
		                            ,AF.AnchorFamilyName
		                            ,AF.AnchorGroupID
		                            ,AG.AnchorGroupName
		                            ,Af.AnchorTypeID
		                            ,AType.AnchorTypeName
		                            --,IMG.[Image]
		                            ,IMG.ID AS ImageId
		                            ,AnchorDiameterInsert
		                            ,AnchorDiameter
		                            ,InteractionExponet
		                            ,0 AS IsInteractionSP
		                            ,AnchorDiameterFixture
		                            ,AnchorDisplaySize
		                            ,ConnectionStyleID  
		                            ,ACIMMat.ID AS MaterialID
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
							AND AF.ID = {0}
							AND ACIMMat.ID = {1}
							--ORDER BY AF.DisplayOrder", anchorFamilyId, materialID));

                //get distinct anchor data
                DataView view = new DataView(anchorSize.Tables[0]);
                // ToTable(true, ...) keeps only the listed columns and removes rows that are equal
                // across all of them. For example, three query rows of which two agree in all
                // fifteen columns produce a table of two rows. Each name must match a column alias
                // of the query, or ToTable throws.
                returnedDataTable = view.ToTable(true, "AnchorFamilyID", "AnchorFamilyName", "AnchorGroupID", "AnchorGroupName", "AnchorTypeID", "AnchorTypeName", "ImageId"
                    , "AnchorDiameterInsert", "AnchorDiameter", "InteractionExponet", "IsInteractionSP", "AnchorDiameterFixture", "AnchorDisplaySize", "ConnectionStyleID", "MaterialID");
                // The distinct table is wrapped in a fresh DataSet so callers find it as
                // Tables[0], and the raw query result is discarded.
                anchorSize = new DataSet();
                anchorSize.Tables.Add(returnedDataTable);
                return anchorSize;
                #endregion
            }
            else if (anchorGroupId == 2) //get size for PL anchor
            {
                //get size for PL anchor
                anchorSize = ExecuteQueryForDataSet(string.Format(@"SELECT 
								AF.ID AS AnchorFamilyID
								,AF.AnchorFamilyName
								,AF.AnchorGroupID
								,AG.AnchorGroupName
								,Af.AnchorTypeID
								,At.AnchorTypeName
								,I.Image
								,I.ID AS ImageId
								,AnchorDiameterInsert
								,AnchorDiameter
								,InteractionExponet
								,0 AS IsInteractionSP
								,AnchorDiameterFixture
								,AnchorDisplaySize
								,ConnectionStyleID
							FROM AnchorFamily AF
							Inner join AnchorGroup AG ON AG.ID = AF.AnchorGroupID
							Inner Join AnchorType AT ON AT.ID = AF.AnchorTypeID
							INNER JOIN Anchor A ON A.AnchorFamilyID = AF.ID
							LEFT JOIN [IMAGE] I ON I.ID = AF.ImageID
							Where AG.ID = 2
							AND AF.ID = {0}
							AND AT.ID = {1}
							ORDER BY AF.DisplayOrder", anchorFamilyId, anchorTypeID));

                //get distinct anchor data
                DataView view = new DataView(anchorSize.Tables[0]);
                // The group 2 query reads only the family, group, type, anchor and image tables,
                // filtered on family and anchorTypeID, so materialID plays no part. This column
                // list has no MaterialID and drops the Image column the query returns, so callers
                // that read MaterialID have to treat this group separately.
                returnedDataTable = view.ToTable(true, "AnchorFamilyID", "AnchorFamilyName", "AnchorGroupID", "AnchorGroupName", "AnchorTypeID", "AnchorTypeName", "ImageId"
                    , "AnchorDiameterInsert", "AnchorDiameter", "InteractionExponet", "IsInteractionSP", "AnchorDiameterFixture", "AnchorDisplaySize", "ConnectionStyleID");
                anchorSize = new DataSet();
                anchorSize.Tables.Add(returnedDataTable);
                return anchorSize;
            }
            else if (anchorGroupId == 3)
            {
                //get size for anchor of group 3
                anchorSize = ExecuteQueryForDataSet(string.Format(@"SELECT 
									AF.ID AS AnchorFamilyID
									,AF.AnchorFamilyName
									,AF.AnchorGroupID
									,AG.AnchorGroupName
									,Af.AnchorTypeID
									,AType.AnchorTypeName
									,I.[Image]
									,I.ID AS ImageId
									,AnchorDiameterInsert
									,AnchorDiameter
									,InteractionExponet
									,0 AS IsInteractionSP
									,AnchorDiameterFixture
									,AnchorDisplaySize
									,ConnectionStyleID, 
									--A.AnchorDiameter,
									--ACIME.EmbedmentEffective,
									--ACIME.EmbedmentNominal,
									M.ID AS MaterialID
									--ACIMM.Cmin,
									--ACIMM.SminC,
									--ACIMM.Hmin,
									--ACIMM.CminS,
									--ACIMM.Smin,
									--INS.ID AS InsertID,
									--InsF.ID AS InsertFamilyID,
									--InsF.InsertFamilyName,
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
									INNER JOIN ACIMechanicalMaterial ACIMM ON ACIMM.ACIMechanicalEmbedmentID = ACIME.ID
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
							Where AG.ID = {0}
							AND AF.ID = {1}
							--ORDER BY AF.DisplayOrder", anchorGroupId, anchorFamilyId));

                //get distinct anchor data
                DataView view = new DataView(anchorSize.Tables[0]);
                // Group 3 filters on the passed group id and family, with no material filter. It
                // returns M.ID as MaterialID, so a size appears once for each material it is
                // listed with, and the Image column is again dropped by the distinct projection.
                returnedDataTable = view.ToTable(true, "AnchorFamilyID", "AnchorFamilyName", "AnchorGroupID", "AnchorGroupName", "AnchorTypeID", "AnchorTypeName", "ImageId"
                    , "AnchorDiameterInsert", "AnchorDiameter", "InteractionExponet", "IsInteractionSP", "AnchorDiameterFixture", "AnchorDisplaySize", "ConnectionStyleID", "MaterialID");
                anchorSize = new DataSet();
                anchorSize.Tables.Add(returnedDataTable);
                return anchorSize;
            }



            // Reached only when anchorGroupId is not 1, 2 or 3; anchorSize is still null here, so
            // the caller receives null rather than an empty DataSet.
            return anchorSize;
        }

        /// <summary>
        /// Returns  ACIMechanicalEmbedmentId for the competitor or own-brand anchor.
        /// </summary>
        /// <param name="BrandId"></param>
        /// <param name="aCIMechanicalEmbedmentId"></param>
        /// <returns></returns>
        public static int GetACIMechanicalEmbedmentIdForCompetitor(int BrandId, int aCIMechanicalEmbedmentId)
        {
            ChangeDecimalSeperatorToPeriod();
            // Stays 0 in three cases: when no comparison row matches, when the first cell is
            // DBNull (Convert.ToInt32 throws and the catch logs it), or when the query fails.
            // Callers cannot tell these cases apart from the returned value.
            int competitiorEmbedmentId = 0;
            try
            {
                string sqlQuery = string.Empty;
                // BrandId 1 is treated as own brand: the id is looked up in the own-brand column
                // and the paired Other column is returned. Any other brand id searches the Other
                // column and returns the own-brand id. For example, BrandId 1 with id 42 returns
                // ACIMechanicalEmbedmentIdOther from the row whose own-brand id is 42.
                if (BrandId == 1) //if anchor is own brand
                {
                    sqlQuery = string.Format(@" SELECT ACIMechanicalEmbedmentIdOther AS CompetitiorEmbedmentId FROM ACIMechanicalEmbedmentComparision WHERE 
									ACIMechanicalEmbedmentIdDewalt = {0}", aCIMechanicalEmbedmentId);
                }
                else
                {
                    sqlQuery = string.Format(@" SELECT ACIMechanicalEmbedmentIdDewalt AS CompetitiorEmbedmentId FROM ACIMechanicalEmbedmentComparision WHERE 
									ACIMechanicalEmbedmentIdOther = {0}", aCIMechanicalEmbedmentId);
                }

                // The result goes through Utilities.IsDataSetUsable before Tables[0].Rows[0] is
                // read; the cell is read only when that check passes.
                DataSet ds = ExecuteQueryForDataSet(sqlQuery);
                if (Utilities.IsDataSetUsable(ds))
                {
                    // If several comparison rows match, only the first row the query returns is
                    // used.
                    competitiorEmbedmentId = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                }
            }
            catch (Exception exp)
            {
                // The exception is logged at Fatal level and not rethrown, so the method goes on
                // to return 0.
                Log.WriteLog("Error in GetACIMechanicalEmbedmentIdForCompetitor() " + exp.ToString(), LogType.Fatal);
            }
            return competitiorEmbedmentId;
        }

        /// <summary>
        /// Returns ACIChemicalId for the competitor or own-brand anchor.
        /// </summary>
        /// <param name="brandId"></param>
        /// <param name="insertId"></param>
        /// <param name="holeConditionId"></param>
        /// <param name="aciChemicalId"></param>
        /// <returns></returns>
        public static int GetACIChemicalIdForCompetitor(int brandId, int insertId, int holeConditionId, int aciChemicalId)
        {
            ChangeDecimalSeperatorToPeriod();
            // Follows the same 0-on-failure rule as the embedment lookup above.
            int competitiorACIChemicalId = 0;
            try
            {
                string sqlQuery = string.Empty;
                // Uses the same direction rule as the embedment lookup, with an extra InsertID
                // condition, so a pair only matches for the given insert. For example, brandId 1,
                // chemical id 7 and insert id 3 return ACIChemicalIDOther from the row with
                // own-brand id 7 and InsertID 3.
                if (brandId == 1) //if anchor is own brand
                {
                    sqlQuery = string.Format(@"SELECT ACIChemicalIDOther AS CompetitiorACIChemicalId FROM ACIChemicalComparision WHERE 
									ACIChemicalIDDewalt = {0}
									AND InsertID = {1}", aciChemicalId, insertId);
                }
                else
                {
                    sqlQuery = string.Format(@"SELECT ACIChemicalIDDewalt  AS CompetitiorACIChemicalId FROM ACIChemicalComparision WHERE 
									ACIChemicalIDOther = {0}
									AND InsertID = {1}", aciChemicalId, insertId);
                }

                DataSet anchorSize = ExecuteQueryForDataSet(sqlQuery);
                if (Utilities.IsDataSetUsable(anchorSize))
                {
                    // Only the first matching row is read; a DBNull cell throws in Convert.ToInt32
                    // and ends in the catch below.
                    competitiorACIChemicalId = Convert.ToInt32(anchorSize.Tables[0].Rows[0][0]);
                }
            }
            catch (Exception exp)
            {
                // The exception is logged and swallowed, so the caller gets 0 as if no pair
                // existed.
                Log.WriteLog("Error in GetACIChemicalIdForCompetitor() " + exp.ToString(), LogType.Fatal);
            }
            return competitiorACIChemicalId;
        }

        /// <summary>
        /// Function to get insert id
        /// </summary>
        /// <param name="anchorFamilyId"></param>
        /// <param name="displayNominalDiameter"></param>
        /// <param name="insertFamilyId"></param>
        /// <param name="drillHoleSize"></param>
        /// <param name="holeConditionId"></param>
        /// <returns></returns>
        public static int GetInsertId(int anchorFamilyId, string displayNominalDiameter, int insertFamilyId, double drillHoleSize, int holeConditionId)
        {
            // Called before string.Format below writes drillHoleSize, a double, into the SQL text,
            // so the number is formatted after whatever culture change this call makes.
            ChangeDecimalSeperatorToPeriod();
            int insertId = 0;
            try
            {
                string sqlQuery = string.Empty;
                // A null diameter becomes an empty string, and each single quote is doubled
                // because the value goes inside the quoted literal at {1}. For example, a value
                // written as ab'c is sent as ab''c.
                string safeDisplayNominalDiameter = (displayNominalDiameter ?? string.Empty).Replace("'", "''");
                // Every join is an INNER JOIN, so an insert is found only if it has a coating, a
                // steel material with a specification and organization, a drill bit and a bond row
                // for the hole condition. drillHoleSize is written with the double's default
                // formatting and compared for exact equality with DB.NominalDiameter. For example,
                // 0.5 is written as 0.5 and matches only a stored 0.5.
                sqlQuery = string.Format(@"SELECT DISTINCT         
										I.ID AS InsertId	 
									FROM 
									Anchor A
									Inner join Anchorfamily Af on a.AnchorFamilyID = Af.ID
									Inner join ACIChemical ACICL ON ACICL.AnchorID = A.ID
									Inner Join ACIChemicalInsertLink ACICMIL ON ACICMIL.ACIChemicalID = ACICL.ID
									Inner Join [Insert] I ON ACICMIL.InsertID = I.ID
									Inner Join InsertGeometry IG ON IG.ID = I.InsertGeometryID
									Inner Join InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
									Inner join Coating C ON C.ID = I.CoatingID
									Inner join Specification SC ON SC.ID = C.SpecificationID
									Inner join Organization OC ON OC.ID = SC.OrganizationID
									Inner Join MaterialSteel Ms ON Ms.ID = I.MaterialSteelID
									Inner join Specification MSS ON MSS.ID = Ms.SpecificationID
									Inner join Organization OMs ON OMs.ID = MSS.OrganizationID
									Inner Join DrillBit DB ON DB.ID = ACICL.DrillBitID
									Inner join ACIChemicalBond ACICB ON ACICB.ACIChemicalID = ACICL.ID
									Inner join HoleCondition HC ON HC.ID = ACICB.HoleConditionID
										Where AF.ID =  {0}
										AND IG.DisplayNominalDiameter = '{1}'
										AND InsF.ID = {2}
										AND DB.NominalDiameter = {3}
										AND HC.ID = {4}
										", anchorFamilyId, safeDisplayNominalDiameter, insertFamilyId, drillHoleSize, holeConditionId);

                // Reuses the query helper; the returned DataSet is only indexed after the
                // usability check below.
                DataSet anchorSize = ExecuteQueryForDataSet(sqlQuery);

                if (Utilities.IsDataSetUsable(anchorSize))
                {
                    // DISTINCT removes repeated ids, but if the filters still match more than one
                    // insert, the first id returned is used.
                    insertId = Convert.ToInt32(anchorSize.Tables[0].Rows[0][0]);
                }
            }
            catch (Exception exp)
            {
                // Errors are logged and swallowed, and the method returns 0, the same value as "no
                // insert found".
                Log.WriteLog("Error in GetInsertId() " + exp.ToString(), LogType.Fatal);
            }
            return insertId;
        }

        /// <summary>
        /// Function to get data when steps to get anchor are passed via ACIMechanicalEmbedment table
        /// in CBP
        /// </summary>
        /// <param name="aCIMechanicalEmbedmentID"></param>
        /// <returns></returns>
        public static DataSet GetACIMechanicalAnchorOnACIMechanicalEmbedmentID(int aCIMechanicalEmbedmentID)
        {
            // Runs before the query is formatted so the number formatting it sets applies to the
            // embedment id as well.
            ChangeDecimalSeperatorToPeriod();
            string materialClassificationValue = string.Empty;
            // Returns the query result as it is, with no C# distinct projection; the SQL DISTINCT
            // covers the selected columns, so one embedment id gives one row per approval and
            // brand combination that passes the filters. Rows are limited to group 1, base
            // material 1 on both the embedment's material row and the approval, and active brands.
            // This method has no try/catch, so query errors propagate to the caller.
            return ExecuteQueryForDataSet(string.Format(@"SELECT DISTINCT
							AF.ID AS AnchorFamilyID
							,AF.AnchorFamilyName
							,AF.AnchorGroupID
							,AG.AnchorGroupName
							,Af.AnchorTypeID
							,AType.AnchorTypeName
							,ACIML.IsDuctile
							--,I.Image
							,I.ID AS ImageId
							,AF.IsBendingAllowed

						,Appr.ID AS ApprovalID
						,Appr.ApprovalReportNumber
						,Appr.ApprovalReportTitle
						,Appr.ApprovalStartDate
						,Appr.ApprovalEndDate
						,OC.OrganizationAbbreviation
						,AB.ID AS AnchorBrandId
						,AB.AnchorBrandName
						FROM Anchor A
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
							INNER JOIN ACIMechanicalMaterial ACIMM ON ACIMM.ACIMechanicalEmbedmentID = ACIME.ID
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
						Where AG.ID = 1
						AND ACIMM.BaseMaterialID = 1 --THIS IS HARDCODED FOR CBP --AFTER DISCUSSING WITH Business  
						AND AB.IsAnchorBrandActive = 1
						AND Appr.BaseMaterialID = 1
						AND ACIME.ID = {0}", aCIMechanicalEmbedmentID));
        }
        #endregion
    }
}
