/*
 * Builds one SQL Server Compact query from five SELECT DISTINCT branches joined by UNION ALL and
 * returns its rows as a DataSet from ExecuteQueryForDataSet. The branches read anchors, families,
 * brands, connection styles, materials and inserts, and each keeps only active brands and active
 * families. Every branch yields the same seventeen columns in the same order, and UNION ALL needs
 * that to combine them. Because the result takes its column names from the first branch, the later
 * aliases only have to line up by position. DISTINCT removes duplicates inside a branch, but UNION
 * ALL keeps any row that two branches both return. The decimal separator is set to a period before
 * the query text is built, and drillingMethodType changes only the branch for AnchorGroupId 2.
 */
using DALRONO.TORMEREX.Logging;
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace DALRONO.TORMEREX.DataAccess
{
    /// <summary>
    /// Handles all static lists for the application
    /// </summary>
    public static partial class LoadLookupValues
    {
        #region AnchorTree:GET

        /// <summary>
        /// Gets the collection of Anchor Tree data
        /// </summary>
        /// <param name="drillingMethodType">Default value is set to 1.</param>
        /// <returns>Table containing anchor tree
        /// AnchorGroupId,AnchorGroup,AnchorTypeID,AnchorType,AnchorBrandId,AnchorBrand,AnchorFamilyId,AnchorFamily ConnectionStyleId,Style,MaterialID,Material
        /// Diameter,Embedment,AnchorDisplaySize,InsertFamilyId,InsertFamilyName
        /// </returns>
        public static DataSet GetAnchorTreeData(int drillingMethodType = 1)
        {
            //set culture to make sure that decimal seperator is a period
            ChangeDecimalSeperatorToPeriod();

            // The two branches for AnchorGroupId 1 split on ConnectionStyleID, so they never
            // overlap: an anchor with style 2 reaches only the second branch, which takes its
            // diameter and material from the linked insert, and an anchor with any other style
            // reaches only the first. Branches that use no insert return 0 and '' for
            // InsertFamilyId and InsertFamilyName. The last branch reaches inserts through LEFT
            // JOINs and COALESCE, so a row with no insert still returns 0 and ''. Embedment is
            // EmbedmentNominal in three branches, with the first replacing a missing value by 0,
            // and HefMin in the other two.
            string query =
                @"--FOR MECHANICAL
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
								,COALESCE(Mc.MaterialClassName,'') + ' ' +  M.MaterialType + ' ' + COALESCE(Ms.MaterialGrade,'') AS [Material]

								,A.AnchorDiameter AS [Diameter]
								,COALESCE(ACIME.EmbedmentNominal,0) AS Embedment
								,A.AnchorDisplaySize
								,0 AS InsertFamilyId
								,'' AS InsertFamilyName
							FROM 
								Anchor A
								Inner join Anchorfamily Af on a.AnchorFamilyID = Af.ID
								Inner join ACIMechanical ACIML ON ACIML.AnchorID = A.ID
								Inner join AnchorGroup AG on AG.ID = Af.AnchorGroupID
								Inner join AnchorType AType ON AType.ID = AF.AnchorTypeID
								Inner join AnchorApprovalLink AAL ON AAL.AnchorId = A.ID
								Inner join Approval Appr ON Appr.ID = AAL.ApprovalID
								Inner Join AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID
								Inner Join AnchorBrand AB on AB.ID = ABFL.AnchorBrandID
								Inner join ConnectionStyle CS ON CS.ID = A.ConnectionStyleID
								Inner join Organization OC ON OC.ID = Appr.OrganizationID
								LEFT Join MaterialSteel Ms ON Ms.ID = ACIML.MaterialSteelID
								INNER JOIN Material M ON M.ID = ACIML.MaterialID
								Inner join MaterialClass MC ON Mc.ID = M.MaterialClassID
								INNER JOIN ACIMechanicalEmbedment ACIME ON ACIME.ACIMechanicalID = ACIML.ID
	 
							Where 
								AF.AnchorGroupId = 1
								AND AB.IsAnchorBrandActive = 1
								AND AF.IsAnchorFamilyActive = 1
								AND ConnectionStyleID <> 2--NOT INTERNALLY THREADED

				UNION ALL

				--FOR MECHANICAL ANCHORS WITH INSERTS
				SELECT DISTINCT
					AF.AnchorGroupID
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
					,OMs.OrganizationAbbreviation + ' ' + MSS.SpecificationName + ' ' + Ms.MaterialGrade  AS Material
					,IG.NominalDiameter AS [Diameter]
					,EmbedmentNominal AS Embedment
					,IG.DisplayNominalDiameter AS AnchorDisplaySize
					,InsF.ID AS InsertFamilyId
					,InsF.InsertFamilyName
				FROM 
				Anchor A
				INNER JOIN Anchorfamily Af on a.AnchorFamilyID = Af.ID
				INNER JOIN AnchorGroup AG on AG.ID = Af.AnchorGroupID
				INNER JOIN AnchorType AType ON AType.ID = AF.AnchorTypeID
				INNER JOIN ACIMechanical ACIM ON ACIM.AnchorID = A.ID
				INNER JOIN ACIMechanicalInsertLink ACIMLIL ON ACIMLIL.ACIMechanicalID = ACIM.ID
				INNER JOIN ACIMechanicalEmbedment ACIME ON ACIME.ACIMechanicalID = ACIM.ID
				INNER JOIN [Insert] I ON ACIMLIL.InsertID = I.ID
				INNER JOIN InsertGeometry IG ON IG.ID = I.InsertGeometryID
				INNER JOIN InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
				INNER JOIN Coating C ON C.ID = I.CoatingID
				INNER JOIN Specification SC ON SC.ID = C.SpecificationID
				INNER JOIN Organization OC ON OC.ID = SC.OrganizationID
				INNER JOIN MaterialSteel Ms ON Ms.ID = I.MaterialSteelID
				INNER JOIN Specification MSS ON MSS.ID = Ms.SpecificationID
				INNER JOIN Organization OMs ON OMs.ID = MSS.OrganizationID
				INNER JOIN DrillBit DB ON DB.ID = ACIM.DrillBitID
				INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID
				INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID
				INNER JOIN ConnectionStyle CS ON CS.ID = A.ConnectionStyleID
				INNER JOIN Material M ON M.ID = ACIM.MaterialID
				Where 
					AF.AnchorGroupId = 1
					AND AB.IsAnchorBrandActive = 1
					AND AF.IsAnchorFamilyActive = 1
					AND ConnectionStyleID = 2 --INTERNALLY THREADE

						UNION ALL

					--FOR ADHESIVE
					SELECT DISTINCT
					AF.AnchorGroupID
					,AG.AnchorGroupName as [AnchorGroup]
					,AType.ID AS [AnchorTypeID]
					,AType.AnchorTypeName AS [AnchorType]
					,AB.ID AS [AnchorBrandId]
					,AB.AnchorBrandName AS [AnchorBrand]
					,Af.ID AS [AnchorFamilyId] 
					,Af.AnchorFamilyName AS [AnchorFamily]
					,CS.ID AS [ConnectionStyleId]
					,CS.ConnectionStyleName AS [Style]
					,I.MaterialSteelID AS MaterialID                                    
					,OMs.OrganizationAbbreviation + ' ' + MSS.SpecificationName + ' ' + Ms.MaterialGrade  AS Material
					,IG.NominalDiameter AS [Diameter]
					,HefMin AS Embedment
					,IG.DisplayNominalDiameter AS AnchorDisplaySize
					,InsF.ID AS InsertFamilyId
					,InsF.InsertFamilyName                                    
						FROM 
							Anchor A
							Inner join Anchorfamily AF on a.AnchorFamilyID = Af.ID
							Inner join AnchorGroup AG on AG.ID = Af.AnchorGroupID
							Inner join AnchorType AType ON AType.ID = AF.AnchorTypeID
							Inner join AnchorApprovalLink AAL ON AAL.AnchorId = A.ID
							Inner join Approval Appr ON Appr.ID = AAL.ApprovalID
							Inner Join AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID
							Inner Join AnchorBrand AB on AB.ID = ABFL.AnchorBrandID
							Inner join ConnectionStyle CS ON CS.ID = A.ConnectionStyleID
							Inner join ACIChemical ACICL ON ACICL.AnchorID = A.ID
							Inner Join ACIChemicalInsertLink ACICMIL ON ACICMIL.ACIChemicalID = ACICL.ID
							Inner Join [Insert] I ON ACICMIL.InsertID = I.ID
							Inner Join InsertGeometry IG ON IG.ID = I.InsertGeometryID
							Inner Join InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
							LEFT join Coating C ON C.ID = I.CoatingID
							LEFT join Specification SC ON SC.ID = C.SpecificationID
							LEFT join Organization OC ON OC.ID = SC.OrganizationID
							Inner Join MaterialSteel Ms ON Ms.ID = I.MaterialSteelID
							Inner join Specification MSS ON MSS.ID = Ms.SpecificationID
							Inner join Organization OMs ON OMs.ID = MSS.OrganizationID
							Inner Join DrillBit DB ON DB.ID = ACICL.DrillBitID
							Inner Join ACIChemicalBond ACICB ON ACICB.ACIChemicalID = ACICL.ID
							INNER JOIN HoleCondition HC ON HC.ID = ACICB.HoleConditionID
							LEFT JOIN ACITauTempRange ACITau1 ON ACITau1.ID = ACICL.TempRange1ID
							LEFT JOIN ACITauTempRange ACITau2 ON ACITau2.ID = ACICL.TempRange2ID
							LEFT JOIN ACITauTempRange ACITau3 ON ACITau3.ID = ACICL.TempRangeID3
						Where --AF.ID =  16 AND
							 AF.AnchorGroupId = 2 -- For Adhesive 
							AND DB.DrillingMethodID = {0}
							AND AB.IsAnchorBrandActive = 1
							AND AF.IsAnchorFamilyActive = 1


						UNION ALL

						--FOR CastInPlaceBolts
						SELECT DISTINCT
	                        AF.AnchorGroupID
	                        ,AG.AnchorGroupName as [AnchorGroup]
	                        ,AType.ID AS [AnchorTypeID]
	                        ,AType.AnchorTypeName AS [AnchorType]
	                        ,AB.ID AS [AnchorBrandId]
	                        ,AB.AnchorBrandName AS [AnchorBrand]
	                        ,Af.ID AS [AnchorFamilyId] 
	                        ,Af.AnchorFamilyName AS [AnchorFamily]
	                        ,CS.ID AS [ConnectionStyleId]
	                        ,CS.ConnectionStyleName AS [Style]
	                        ,I.MaterialSteelID AS MaterialID
	                        ,OrgSp.OrganizationAbbreviation + ' ' + S.SpecificationName + ' ' + Ms.MaterialGrade  AS Material
	                        ,IG.NominalDiameter AS [Diameter]
	                        ,HefMin AS Embedment --as range of values are set
	                        ,IG.DisplayNominalDiameter AS AnchorDisplaySize
	                        ,InsF.ID AS InsertFamilyId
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
	                        Where 
		                        AF.ID in(20 ,36,37,38)
                                AND AF.AnchorGroupId = 3
                                AND AB.IsAnchorBrandActive = 1
                                AND AF.IsAnchorFamilyActive = 1

							UNION ALL

							--For CastInPlace
							SELECT  DISTINCT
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
                                ,I.MaterialSteelID AS MaterialID
	                            ,COALESCE(Mc.MaterialClassName,'') + ' GR-' + COALESCE(Ms.MaterialGrade,'') AS [Material]
	                            ,A.AnchorDiameter AS [Diameter]
	                            ,ACIME.EmbedmentNominal AS Embedment
	                            ,A.AnchorDisplaySize
	                            ,COALESCE(InsF.ID,0) AS InsertFamilyId
	                            ,COALESCE(InsF.InsertFamilyName,'') AS InsertFamilyName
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
	                            LEFT JOIN [IMAGE] IMG ON IMG.ID = InsF.ImageID
	                            Where  ACIMM.BaseMaterialID = 1
                                        AND AG.ID = 3
		                                AND Af.IsAnchorFamilyActive = 1
		                                AND AB.IsAnchorBrandActive = 1
                                        AND AF.AnchorTypeID in (6)
                     ";

            // String.Format replaces {0} with drillingMethodType, so with the default of 1 the
            // adhesive branch keeps only drill bits whose DrillingMethodID is 1. The value goes
            // into the SQL text as an integer literal, and because it is an int its text has no
            // decimal separator. Any literal brace added to the query text would be read as a
            // format item and make String.Format throw, so braces have to be doubled.
            return ExecuteQueryForDataSet(String.Format(@query, drillingMethodType));
        }
        #endregion
    }
}
