/*
 * Builds the detailed property table for mechanical anchors (anchor group 1), used for bulk
 * calculation. The method formats a single SQL statement from the caller's filter values and runs
 * it through ExecuteQueryForDataSet. It wraps the first result table in a DataView and copies it
 * into a new table that keeps only distinct rows over a fixed column list. That table is returned
 * as the only table of a new DataSet. Any other anchor group ends in NotSupportedException, so
 * callers must branch on the group before calling.
 */
namespace DALRONO.TORMEREX.DataAccess
{
	using System;
	using System.Data;
	using System.Data.SqlServerCe;
	using DALRONO.TORMEREX.Logging;
	using DALRONO.TORMEREX.Shared;

	  public  static partial class LoadLookupValues
  #region LoadLookupValues
    {
        #region LoadAdditionalPropertiesForMechanicalAnchorsCalculateAll
        /// <summary>
        /// Returns one DataSet whose single table holds one row per distinct combination of anchor,
        /// embedment, base-material data, optional insert, brand and approval that passes the
        /// filters. Rows are filtered by BaseMaterialID, anchorFamilyID, materialID and
        /// anchorDisplaySize, plus the fixed conditions of group 1 and an active brand. Values are
        /// placed into the SQL text by string.Format, not bound as parameters. The caller gets a
        /// DataSet rather than a DataTable, so it reads the result as Tables[0].
        /// </summary>
        public static DataSet LoadAdditionalPropertiesForMechanicalAnchorsCalculateAll(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int anchorBrandID, double Embedement, double diameter, int BaseMaterialID)
        {
            // Assigned only inside the group 1 branch. No path returns it while it is still null,
            // because every other group reaches the throw at the end.
            DataTable temp = null; 
            // Only mechanical anchors are handled. The SQL repeats the same restriction with AG.ID
            // = 1, so both checks must change together if other groups are added.
            if (anchorGroupId == 1)
            {
                //Mechanical;
              string displaySize = (anchorDisplaySize ?? string.Empty).Replace("'", "''");
              var distinctData = new  System.Data.DataView(ExecuteQueryForDataSet(string.Format(@"SELECT  DISTINCT
			                        A.ID AS AnchorID 
			                        ,A.AnchorFamilyID
			                        ,Af.AnchorFamilyName
			                        ,AG.AnchorGroupName
			                        ,Af.AnchorTypeID
			                        ,AType.AnchorTypeName
			                        ,AG.ID AS AnchorGroupID
			                        ,A.IsAnchorActive
			                        ,A.IsPrePositioned
			                        ,A.IsThroughFixtured
			                        ,A.IsFlushMounted
			                        ,A.IsStandoffPermitted
			                        ,A.IsClampingRequired
			                        ,A.IsAnchorCrackApproved
			                        ,A.AnchorDiameter
			                        ,InteractionExponet
			                        ,0 AS IsInteractionSP
			                        ,A.AnchorDiameterInsert
			                        ,A.AnchorDiameterFixture
			                        ,A.ConnectionStyleID
			                        ,A.AnchorDisplaySize
			                        ,ACIME.ID AS ACIMechanicalEmbedmentID
			                        ,ACIME.ACIMechanicalID
			                        ,ACIME.EmbedmentNominal
			                        ,ACIME.EmbedmentEffective
			                        ,ACIME.HoleDepth
			                        ,ACIME.AnchorLength
			                        ,ACIME.AnchorLengthEffective
			                        ,ACIME.Category
			                        ,ACIME.Kuncr
			                        ,ACIME.Kcr
			                        ,0 AS KCP
			                        ,ACIME.FutaN
			                        ,ACIME.Nsa
			                        ,ACIME.nExp
			                        ,ACIME.InstallationTorque
			                        ,ACIMM.ID AS ACIMechanicalMaterial
			                        ,FyaV 
			                        ,FutaV   
			                        ,TestStrength
			                        ,ACIMM.BaseMaterialID
			                        ,ACIMM.Hmin
			                        ,ACIMM.Cmin
			                        ,ACIMM.SminC
			                        ,ACIMM.Smin
			                        ,ACIMM.CminS
			                        ,ACIMM.Cac
			                        ,ACIMM.NpUncr
			                        ,ACIMM.NpCr
			                        ,ACIMM.NpEq
			                        ,ACIMM.Vsa
			                        ,ACIMM.VsaEq
			                        ,ACIMM.Clearance
			                        ,ACIM.DrillBitID
			                        ,ACIM.SettingAccessoryID
			                        ,ACIM.MaterialID
			                        ,ACIM.MaterialSteelID
			                        ,ACIM.IsDuctile
			                        ,ACIM.AseN
			                        ,ACIM.AseV
			                        ,ACIM.PsiCN
			                        ,ACIM.PsiCP
			                        ,ACIM.Abrg
			                        ,MS.MaterialClassID
			                        ,MS.SpecificationID
                                    ,S.SpecificationName
			                        ,MS.MaterialGrade
									,MS.MaterialYield
									,MS.MaterialUltimate
			                        ,MS.IsBrittle
			                        ,IG.ID AS InsertGeometryID
			                        ,IG.InsertFamilyID
			                        ,IG.NominalDiameter
			                        ,IG.DisplayNominalDiameter
			                        ,IG.ThreadsPerInch
			                        ,IG.EffectiveSteelArea
			                        ,IG.DistanceF
			                        ,IG.DistanceFMin
			                        ,IG.DistanceFMax
			                        ,IG.DistanceC
			                        ,IG.DistanceCMin
			                        ,IG.DistanceCMax
			                        ,IG.DistanceH
			                        ,IG.DistanceHMin
			                        ,IG.DistanceHMax
			                        ,IG.DistanceAH
			                        ,IG.DistanceAD
			                        ,IG.BearingArea
			                        ,AB.ID AS AnchorBrandId
			                        ,AB.AnchorBrandName
			                        ,Appr.ApprovalEndDate
			                        ,Appr.ApprovalReportNumber
			                        ,Appr.ApprovalReportTitle
			                        ,Appr.ApprovalStartDate
			                        ,Appr.OrganizationID
			                        ,Appr.ApprovalReportNumber as Approval
			                        ,IMG.ID AS ImageId
			                        ,ApprOrg.OrganizationAbbreviation
                                    ,ACIMMat.MaterialType
									,ACIMMatCl.MaterialClassName
                                    ,CASE WHEN  InsF.InsertFamilyName IS NULL THEN A.AnchorDisplaySize +' ' + ACIMMat.MaterialType + ' ' + ACIMMatCl.MaterialClassName 
									ELSE IG.DisplayNominalDiameter +' ' + InsF.InsertFamilyName + ' ' + OrgSp.OrganizationAbbreviation + ' ' + S.SpecificationName + ' '  + Ms.MaterialGrade  END AS AnchorMaterialForReport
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
						AND ACIMM.BaseMaterialID = {0}
						AND AF.ID = {1}
						AND ACIM.MaterialID = {2}
						AND (A.AnchorDisplaySize = '{3}' OR IG.DisplayNominalDiameter = '{4}')
						--AND A.AnchorDiameter = {5} 
						--AND AB.ID = {6}
						AND AB.IsAnchorBrandActive = 1
						--AND EmbedmentNominal = {7}
						", BaseMaterialID, anchorFamilyID, materialID, displaySize, displaySize, diameter, anchorBrandID, Embedement)).Tables[0]);

                // ToTable(true, ...) builds a new, detached DataTable and keeps only rows that are
                // distinct across the listed columns. The list matches the SELECT aliases,
                // including renamed ones such as AnchorID, ACIMechanicalMaterial,
                // InsertGeometryID, AnchorBrandId, Approval and ImageId. Any column added to,
                // renamed in or removed from the SELECT must be changed here too. A name that is
                // not in the result table makes ToTable throw. Column order here sets the column
                // order of the returned table.
                temp = distinctData.ToTable(true, "AnchorID", "AnchorFamilyID", "AnchorFamilyName", "AnchorGroupName", "AnchorTypeID", "AnchorTypeName", "AnchorGroupID", "IsAnchorActive", "IsPrePositioned", "IsThroughFixtured", "IsFlushMounted", "IsStandoffPermitted", "IsClampingRequired",
                                                  "IsAnchorCrackApproved", "AnchorDiameter", "InteractionExponet", "IsInteractionSP", "AnchorDiameterInsert", "AnchorDiameterFixture", "ConnectionStyleID", "AnchorDisplaySize", "ACIMechanicalEmbedmentID", "ACIMechanicalID",
                                                  "EmbedmentNominal", "EmbedmentEffective", "HoleDepth", "AnchorLength", "AnchorLengthEffective", "Category", "Kuncr", "Kcr", "KCP", "FutaN", "Nsa", "nExp", "InstallationTorque", "ACIMechanicalMaterial", "FyaV", "FutaV", "TestStrength", "BaseMaterialID", "Hmin",
                                                  "Cmin", "SminC", "Smin", "CminS", "Cac", "NpUncr", "NpCr", "NpEq", "Vsa", "VsaEq", "Clearance", "DrillBitID", "SettingAccessoryID", "MaterialID", "MaterialSteelID", "IsDuctile", "AseN", "AseV", "PsiCN", "PsiCP", "Abrg",
                                                  "MaterialClassID", "SpecificationID", "SpecificationName", "MaterialGrade","MaterialYield","MaterialUltimate" ,"IsBrittle", "InsertGeometryID", "InsertFamilyID", "NominalDiameter", "DisplayNominalDiameter", "ThreadsPerInch", "EffectiveSteelArea",
                                                  "DistanceF", "DistanceFMin", "DistanceFMax", "DistanceC", "DistanceCMin", "DistanceCMax", "DistanceH", "DistanceHMin", "DistanceHMax", "DistanceAH", "DistanceAD", "BearingArea", "AnchorBrandId", "ApprovalEndDate",
                                                  "ApprovalReportNumber", "ApprovalReportTitle", "ApprovalStartDate", "OrganizationID", "Approval", "ImageId", "OrganizationAbbreviation", "MaterialType", "MaterialClassName","AnchorMaterialForReport");

               
                // The table from ToTable belongs to no DataSet yet, so it can be added to the new
                // one without an ownership exception. It becomes Tables[0] and keeps the name
                // ToTable gave it.
                return new DataSet { Tables = { temp } };            
            }
           

            // Reached for every anchorGroupId except 1. No query is run for those groups.
            throw new NotSupportedException();
        }
        #endregion

    }
  #endregion

}
