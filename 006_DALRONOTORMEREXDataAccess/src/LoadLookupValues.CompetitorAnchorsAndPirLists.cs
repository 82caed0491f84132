/*
 * Builds SQL lookup queries for anchor, material and drilling selections and returns each result
 * as a DataSet. Every public method calls ChangeDecimalSeperatorToPeriod first, then either
 * formats integer IDs into a fixed SELECT with string.Format or uses a constant query, and passes
 * the text to SDFQueryExecuter.ExecuteQueryForDataSet, either directly or through the private
 * ExecuteQueryForDataSet wrapper. The ACIMechanical and ACIChemical methods come in groups that
 * repeat one long join chain with the same filters, so rows from a group describe the same
 * anchors. The simpler list methods return Value and Name columns, often with ImageID, sorted by
 * DisplayOrder. Nothing is cached, so every call runs a query.
 */
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Shared;
using System.CodeDom.Compiler;
using System.Data;

namespace DALRONO.TORMEREX.DataAccess
{
    public static partial class LoadLookupValues
    {
        #region Load ACIMechanical data
        /// <summary>
        /// Despite its name, competitorId is compared with ACIME.ID, the ACIMechanicalEmbedment
        /// key, so callers must pass an embedment ID. The result has one row for each distinct
        /// combination of family, anchor type and material that passes the filters below.
        /// </summary>
        public static DataSet GetACIMechanicalAnchorMaterialOnACIMechanicalEmbedmentID(int competitorId)
        {
            ChangeDecimalSeperatorToPeriod();
            string selectQuery = string.Empty;

            // The INNER JOINs act as filters: an anchor with no approval link, brand link,
            // connection style, material or embedment-material row is left out entirely. The LEFT
            // JOINs (insert, coating, steel specification, image) add no selected column, so they
            // can only multiply rows, and DISTINCT collapses those copies again. AnchorTypeName
            // joins MaterialClassName, a space and MaterialType. Under SQL Server's default null
            // handling the name comes out NULL if either part is NULL.
            selectQuery = string.Format(@"SELECT DISTINCT 
							Af.ID AS [AnchorFamilyId] ,
							Af.AnchorFamilyName AS [AnchorFamily],
							AType.ID AS [AnchorTypeID],
							M.ID AS [MaterialID],
							MC.MaterialClassName + ' ' +  M.MaterialType  [AnchorTypeName]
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
						Where AG.ID = 1
						AND ACIMM.BaseMaterialID = 1 --THIS IS HARDCODED FOR CBP --AFTER DISCUSSING WITH Business  
						AND AB.IsAnchorBrandActive = 1
						AND Appr.BaseMaterialID = 1
						AND ACIME.ID = {0}", competitorId);

            // Goes through the private wrapper further down, which hands the text to
            // SDFQueryExecuter.
            return ExecuteQueryForDataSet(selectQuery);
        }

        /// <summary>
        /// Uses the same joins and WHERE filters as the material query above, so both describe the
        /// same anchors for one embedment ID. A filter changed in only one of them lets the two
        /// lists disagree.
        /// </summary>
        public static DataSet GetACIMechanicalAnchorSizeOnACIMechanicalEmbedmentID(int competitorId)
        {
            ChangeDecimalSeperatorToPeriod();
            string selectQuery = string.Empty;

            // Unqualified columns such as AnchorDiameter and ConnectionStyleID resolve to
            // whichever joined table owns them. Adding a table with a column of the same name
            // makes the query ambiguous. ImageId is NULL when the family has no image, and
            // IsInteractionSP is a constant 0.
            selectQuery = string.Format(@"SELECT DISTINCT
							AF.ID AS AnchorFamilyID
							,AF.AnchorFamilyName
							,AF.AnchorGroupID
							,AG.AnchorGroupName
							,Af.AnchorTypeID
							,AType.AnchorTypeName
							--,I.[Image]
							,I.ID AS ImageId
							,AnchorDiameterInsert
							,AnchorDiameter
							,InteractionExponet
							,0 AS IsInteractionSP
							,AnchorDiameterFixture
							,AnchorDisplaySize
							,ConnectionStyleID,
							M.ID AS MaterialID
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
						WHERE AG.ID = 1
						AND ACIMM.BaseMaterialID = 1 --THIS IS HARDCODED FOR CBP --AFTER DISCUSSING WITH Business  
						AND AB.IsAnchorBrandActive = 1
						AND Appr.BaseMaterialID = 1
						AND ACIME.ID = {0}", competitorId);

            return ExecuteQueryForDataSet(selectQuery);
        }

        #endregion


        #region Load ACIChemical data
        /// <summary>
        /// The placeholders run opposite to the parameter order: {0} is insertId and {1} is
        /// aciChemicalId. For example, (aciChemicalId 5, insertId 9) produces I.ID = 9 AND ACICL.ID
        /// = 5. Every join except the image is INNER. A match therefore needs an insert with
        /// geometry, family, coating, steel specification, a drill bit, a bond with hole condition,
        /// and an approval whose BasematerialId is 1.
        /// </summary>
        public static DataSet GetACIChemicalAnchorOnACIChemicalIdInsertId(int aciChemicalId, int insertId)
        {
            ChangeDecimalSeperatorToPeriod();
            string selectQuery = string.Empty;

            // Approval and brand columns are selected, so one family comes back once for each
            // approval and brand pairing that matches. IsDuctile is a constant 0 on every row.
            selectQuery = string.Format(@"SELECT DISTINCT 
								AF.ID AS AnchorFamilyID
								,AF.AnchorFamilyName
								,AF.AnchorGroupID
								,AG.AnchorGroupName
								,Af.AnchorTypeID
								,AType.AnchorTypeName
								,0 AS IsDuctile
								,Img.ID AS ImageId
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
								Anchor A
								INNER JOIN Anchorfamily Af on a.AnchorFamilyID = Af.ID
								INNER JOIN AnchorGroup AG ON AG.ID = AF.AnchorGroupID
								INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID
								INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID
								INNER JOIN AnchorType AType ON AType.ID = AF.AnchorTypeID
								INNER JOIN ACIChemical ACICL ON ACICL.AnchorID = A.ID
								INNER JOIN ACIChemicalInsertLink ACICMIL ON ACICMIL.ACIChemicalID = ACICL.ID
								INNER JOIN [Insert] I ON ACICMIL.InsertID = I.ID
								INNER JOIN InsertGeometry IG ON IG.ID = I.InsertGeometryID
								INNER JOIN InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
								INNER JOIN Coating C ON C.ID = I.CoatingID
								INNER JOIN Specification SC ON SC.ID = C.SpecificationID
								INNER JOIN Organization OC ON OC.ID = SC.OrganizationID
								INNER JOIN MaterialSteel Ms ON Ms.ID = I.MaterialSteelID
								INNER JOIN Specification MSS ON MSS.ID = Ms.SpecificationID
								INNER JOIN Organization OMs ON OMs.ID = MSS.OrganizationID
								INNER JOIN DrillBit DB ON DB.ID = ACICL.DrillBitID
								INNER JOIN ACIChemicalBond ACICB ON ACICB.ACIChemicalID = ACICL.ID
								INNER JOIN HoleCondition HC ON HC.ID = ACICB.HoleConditionID
								INNER JOIN AnchorApprovalLink AAPL ON AAPL.AnchorId = A.ID
								INNER JOIN Approval APP ON APP.ID = AAPL.ApprovalId and APP.BasematerialId = 1
								INNER JOIN Organization ORG On ORG.ID = APP.OrganizationID
								LEFT JOIN [IMAGE] Img ON Img.ID = AF.ImageID
							 WHERE 
								I.ID =   {0}
								AND ACICL.ID =  {1}
								", insertId, aciChemicalId);

            return ExecuteQueryForDataSet(selectQuery);
        }

        /// <summary>
        /// Uses the same join chain and filters as the anchor query above, minus the image join.
        /// Only the family and type columns are kept, so DISTINCT yields one row per family and
        /// type even when several approvals or brands match.
        /// </summary>
        public static DataSet GetACIChemicalAnchorMaterialOnACIChemicalIdInsertId(int aciChemicalId, int insertId)
        {
            ChangeDecimalSeperatorToPeriod();
            string selectQuery = string.Empty;

            selectQuery = string.Format(@"SELECT DISTINCT 
							Af.AnchorTypeID
							,AType.AnchorTypeName
							,Af.ID AS [AnchorFamilyId]
							,Af.AnchorFamilyName AS [AnchorFamily]
						FROM 
							Anchor A
							INNER JOIN Anchorfamily Af on a.AnchorFamilyID = Af.ID
							INNER JOIN AnchorGroup AG ON AG.ID = AF.AnchorGroupID
							INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID
							INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID
							INNER JOIN AnchorType AType ON AType.ID = AF.AnchorTypeID
							INNER JOIN ACIChemical ACICL ON ACICL.AnchorID = A.ID
							INNER JOIN ACIChemicalInsertLink ACICMIL ON ACICMIL.ACIChemicalID = ACICL.ID
							INNER JOIN [Insert] I ON ACICMIL.InsertID = I.ID
							INNER JOIN InsertGeometry IG ON IG.ID = I.InsertGeometryID
							INNER JOIN InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
							INNER JOIN Coating C ON C.ID = I.CoatingID
							INNER JOIN Specification SC ON SC.ID = C.SpecificationID
							INNER JOIN Organization OC ON OC.ID = SC.OrganizationID
							INNER JOIN MaterialSteel Ms ON Ms.ID = I.MaterialSteelID
							INNER JOIN Specification MSS ON MSS.ID = Ms.SpecificationID
							INNER JOIN Organization OMs ON OMs.ID = MSS.OrganizationID
							INNER JOIN DrillBit DB ON DB.ID = ACICL.DrillBitID
							INNER JOIN ACIChemicalBond ACICB ON ACICB.ACIChemicalID = ACICL.ID
							INNER JOIN HoleCondition HC ON HC.ID = ACICB.HoleConditionID
							INNER JOIN AnchorApprovalLink AAPL ON AAPL.AnchorId = A.ID
							INNER JOIN Approval APP ON APP.ID = AAPL.ApprovalId and APP.BasematerialId = 1
							INNER JOIN Organization ORG On ORG.ID = APP.OrganizationID
						 WHERE 
							I.ID =   {0}
							AND ACICL.ID =   {1}", insertId, aciChemicalId);

            return ExecuteQueryForDataSet(selectQuery);
        }

        /// <summary>
        /// The ImageId column here is taken from the family image (alias Img), and the same image
        /// ID also comes back as a separate Id column from Img.
        /// </summary>
        public static DataSet GetACIChemicalAnchorSizeOnACIChemicalIdInsertId(int aciChemicalID, int insertId)
        {
            ChangeDecimalSeperatorToPeriod();
            string selectQuery = string.Empty;
            // Same placeholder order as the other chemical queries: insertId fills {0} and
            // aciChemicalID fills {1}. Both image columns are NULL when the family has no image
            // row.
            selectQuery = string.Format(@"SELECT DISTINCT
							AF.ID AS AnchorFamilyID
							,AF.AnchorFamilyName
							,AF.AnchorGroupID
							,AG.AnchorGroupName
							,Af.AnchorTypeID
							,AType.AnchorTypeName
							,Img.Id
							--,Img.Image
							,Img.ID AS ImageId
							,AnchorDiameterInsert
							,AnchorDiameter
							,InteractionExponet
							,0 AS IsInteractionSP
							,AnchorDiameterFixture
							,AnchorDisplaySize
							,ConnectionStyleID
							FROM 
								Anchor A
								INNER JOIN Anchorfamily Af on a.AnchorFamilyID = Af.ID
								INNER JOIN AnchorGroup AG ON AG.ID = AF.AnchorGroupID
								INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID
								INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID
								INNER JOIN AnchorType AType ON AType.ID = AF.AnchorTypeID
								INNER JOIN ACIChemical ACICL ON ACICL.AnchorID = A.ID
								INNER JOIN ACIChemicalInsertLink ACICMIL ON ACICMIL.ACIChemicalID = ACICL.ID
								INNER JOIN [Insert] I ON ACICMIL.InsertID = I.ID
								INNER JOIN InsertGeometry IG ON IG.ID = I.InsertGeometryID
								INNER JOIN InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
								INNER JOIN Coating C ON C.ID = I.CoatingID
								INNER JOIN Specification SC ON SC.ID = C.SpecificationID
								INNER JOIN Organization OC ON OC.ID = SC.OrganizationID
								INNER JOIN MaterialSteel Ms ON Ms.ID = I.MaterialSteelID
								INNER JOIN Specification MSS ON MSS.ID = Ms.SpecificationID
								INNER JOIN Organization OMs ON OMs.ID = MSS.OrganizationID
								INNER JOIN DrillBit DB ON DB.ID = ACICL.DrillBitID
								INNER JOIN ACIChemicalBond ACICB ON ACICB.ACIChemicalID = ACICL.ID
								INNER JOIN HoleCondition HC ON HC.ID = ACICB.HoleConditionID
								INNER JOIN AnchorApprovalLink AAPL ON AAPL.AnchorId = A.ID
								INNER JOIN Approval APP ON APP.ID = AAPL.ApprovalId and APP.BasematerialId = 1
								INNER JOIN Organization ORG On ORG.ID = APP.OrganizationID
								LEFT JOIN [IMAGE] Img ON Img.ID = AF.ImageID
							 WHERE 
								I.ID = {0}
								AND ACICL.ID = {1}", insertId, aciChemicalID);

            return ExecuteQueryForDataSet(selectQuery);
        }

        #endregion

        /// <summary>
        /// Only the ACI queries above go through this wrapper. The list methods below call
        /// SDFQueryExecuter directly, so logic added here would not reach them.
        /// </summary>
        private static DataSet ExecuteQueryForDataSet(string strSelectCommAnd)
        {
            return SDFQueryExecuter.ExecuteQueryForDataSet(strSelectCommAnd);
        }

        /// <summary>
        /// Value is cast to INT and limited to Material IDs 1, 2 and 3 whose class is linked to
        /// BaseMaterial 1. StrengthMinimum and StrengthMaximum come along for range checks.
        /// DISTINCT removes copies if a material class joins to more than one matching base
        /// material row.
        /// </summary>
        public static DataSet GetMaterialBaseTypes()
        {
            ChangeDecimalSeperatorToPeriod();
            return SDFQueryExecuter.ExecuteQueryForDataSet(@"SELECT Distinct CAST(M.ID AS INT) AS Value, MaterialType AS Name ,DisplayOrder,StrengthMinimum,StrengthMaximum,ImageID
					FROM MaterialClass MC
					INNER JOIN Material M ON M.MaterialClassId = MC.ID
					INNER JOIN BaseMaterial
							BM ON BM.MaterialClassID = MC.ID
					        WHERE M.ID in (1,2,3)
                            AND BM.ID = 1
					 Order by DisplayOrder");
        }

        public static DataSet GetStates()
        {            
            ChangeDecimalSeperatorToPeriod();
            // Value is cast to NVARCHAR here, so consumers receive text, unlike the INT Value from
            // GetMaterialBaseTypes.
            return SDFQueryExecuter.ExecuteQueryForDataSet("SELECT CAST(ID AS NVARCHAR) AS Value, BaseMaterialStateName AS Name,ImageID FROM BaseMaterialState Order by DisplayOrder");
        }

        public static System.Data.DataSet GetDrillBitTypesForPIR()
        {
            ChangeDecimalSeperatorToPeriod();
            // Selects drilling methods flagged IsPIR. Unlike the CBP and Soffit queries below, it
            // does not filter on IsEnabled.
            return SDFQueryExecuter.ExecuteQueryForDataSet("SELECT CAST(ID AS NVARCHAR) AS Value, Method AS Name,ImageID FROM DrillingMethod Where IsPIR = 1 Order by DisplayOrder");
        }

        /// <summary>
        /// The preset decides which flag column filters DrillingMethod. Both branches also require
        /// IsEnabled = 1. ID is returned without a cast, so the Value column keeps the table's own
        /// type rather than the text used by GetDrillBitTypesForPIR.
        /// </summary>
        public static System.Data.DataSet GetDrillBitTypesForCBP(DALRONO.TORMEREX.Shared.DesignPresets designPreset)
        {
            ChangeDecimalSeperatorToPeriod();

            string selectQuery = string.Empty;

            // The same Value, Name and ImageID shape is returned for either preset, so callers can
            // bind the result without knowing which preset was used.
            switch (designPreset)
            {
                case DesignPresets.CBP:
                    selectQuery = "SELECT ID AS Value, Method AS Name,ImageID FROM DrillingMethod WHERE IsCBP = 1 AND IsEnabled = 1 Order by DisplayOrder";
                    break;

                case DesignPresets.Soffit:
                    selectQuery = "SELECT ID AS Value, Method AS Name,ImageID FROM DrillingMethod WHERE IsSoffit = 1 AND IsEnabled = 1 Order by DisplayOrder";
                    break;

                default:
                    break;
            }
            return SDFQueryExecuter.ExecuteQueryForDataSet(selectQuery);
        }

        public static System.Data.DataSet GetHoleConditions()
        {
            ChangeDecimalSeperatorToPeriod();
            // Value is text, which matches GetStates and GetDrillBitTypesForPIR.
            return SDFQueryExecuter.ExecuteQueryForDataSet("SELECT CAST(ID AS NVARCHAR) AS Value, HoleConditionName AS Name,ImageID FROM HoleCondition Order by DisplayOrder");
        }

        public static System.Data.DataSet GetLocationFactors()
        {
            ChangeDecimalSeperatorToPeriod();
            // The same Factor fills both columns: as a float in Value for calculation and as text
            // in Name for display. Only rows with ID 1 are returned.
            return SDFQueryExecuter.ExecuteQueryForDataSet("SELECT CAST(Factor as float) AS Value, CAST(Factor AS NVARCHAR) AS Name FROM ReinforcementLocationFactor where ID = 1 Order by DisplayOrder");
        }

        public static System.Data.DataSet GetLoadConditions()
        {
            ChangeDecimalSeperatorToPeriod();
            // The SQL text comes from QueryBuilder.GetLoadConditionsLocalizedQuery rather than a
            // literal here, so its columns and sort order are set there.
            return SDFQueryExecuter.ExecuteQueryForDataSet(QueryBuilder.GetLoadConditionsLocalizedQuery());
        }


        public static System.Data.DataSet GetDesignClass1()
        {
            ChangeDecimalSeperatorToPeriod();
            // ID is returned uncast as Value, and rows follow DisplayOrder.
            return SDFQueryExecuter.ExecuteQueryForDataSet("SELECT ID  AS Value, Name  AS Name FROM DesignClass1 Order by DisplayOrder");
        }

        public static System.Data.DataSet GetDesignClass2()
        {
            ChangeDecimalSeperatorToPeriod();
            // Same shape as GetDesignClass1 but reads the DesignClass2 table.
            return SDFQueryExecuter.ExecuteQueryForDataSet("SELECT ID  AS Value, Name  AS Name FROM DesignClass2 Order by DisplayOrder");
        }

    }
}
