/*
 * Builds one SQL query that lists selectable anchors for a rectangular slab or top-of-deck design
 * and returns its rows as a DataSet. The query is five SELECT DISTINCT branches joined by UNION
 * ALL: mechanical anchors without an insert, mechanical anchors with an insert, adhesive anchors,
 * cast-in-place bolts, and cast-in-place anchors stored in the mechanical tables. Branches are
 * filtered by the base material, the drilling method and a generated adhesive clause. The
 * isForTODM flag only swaps the adhesive clause, so a TODM call still gets the other four
 * branches.
 */
using System.Data;

namespace DALRONO.TORMEREX.DataAccess
{
    public static partial class LoadLookupValues
    {
        #region Anchor List from ACI Mechanical

        // get ACI Mechanical and ACI Chemical data for TOD and TODM
        public static DataSet GetAnchorTreeDataForRectangularSlabAndTopOfDeck(int selectedMethod,
            int specificationID, int designType, int baseMaterialID, bool isForTODM = false)
            {

            // Runs before the query text is assembled, so its effect is in place when the integer
            // arguments are concatenated and formatted into the SQL string.
            ChangeDecimalSeperatorToPeriod();

            //where clause of the adhesive part of the query
            string additionalWhereClauseParam = " AF.AnchorGroupId=2 " +
                        "AND AB.IsAnchorBrandActive = 1 " +
                        "AND AF.IsAnchorFamilyActive = 1 " +
                        "AND DB.DrillingMethodID = " + selectedMethod + " " +
                        "AND DT.ID= " + designType + " " +
                        "AND DTSPL.SpecificationID=" + specificationID + " ";

            //TODM leaves the adhesive anchors out
            if (isForTODM == true)
            {
                // A constant-false condition empties the adhesive branch but keeps it in the UNION
                // ALL, so the column layout stays the same. Because designType and specificationID
                // are read only by the adhesive clause, a TODM call ignores both. For example, a
                // TODM call with designType 3 and one with designType 5 return the same rows.
                additionalWhereClauseParam = " 1=0";
            }



                // Placeholders {0}, {2} and {5} take baseMaterialID, {1} and {3} take
                // selectedMethod, and {4} takes the adhesive clause. Every branch must return the
                // same 18 columns in the same order, and the column names come from the first
                // branch. DISTINCT removes duplicates only within a branch, because UNION ALL does
                // not remove them across branches. Each "--" SQL comment ends with \r\n, since
                // without it the rest of the text would be commented out. Where DrillBit is a LEFT
                // JOIN, the DrillingMethodID filter still drops rows that have no drill bit. The
                // cast-in-place-bolt branch ignores base material and drilling method entirely.
                return ExecuteQueryForDataSet(string.Format(
                "--//Mechanical without Insert\r\n" +

                " SELECT DISTINCT" +
                " AF.AnchorGroupId" +
                " ,AG.AnchorGroupName as [AnchorGroup]" +
                " ,AType.ID AS [AnchorTypeID]" +
                " ,AType.AnchorTypeName AS [AnchorType]" +
                " ,AB.ID AS [AnchorBrandId]" +
                " ,AB.AnchorBrandName AS [AnchorBrand]" +
                " ,Af.ID AS [AnchorFamilyId] " +
                " ,Af.AnchorFamilyName AS [AnchorFamily]" +
                " ,CS.ID AS [ConnectionStyleId]" +
                " ,CS.ConnectionStyleName AS [Style]" +
                " ,ACIM.MaterialID" +
                " --,COALESCE(ACIMMatCl.MaterialClassName,'') + ' ' +  ACIMMat.MaterialType + ' ' + COALESCE(ACIMMS.MaterialGrade,'') AS [Material]\r\n" +
                " ,ACIMMat.MaterialType + ' ' + COALESCE(ACIMMS.MaterialGrade,'') + '' +COALESCE(ACIMMatCl.MaterialClassName,'')  AS [Material]" +
                " ,A.AnchorDiameter AS [Diameter]" +
                " ,COALESCE(ACIME.EmbedmentNominal,0) AS Embedment" +
                " ,COALESCE(ACIME.EmbedmentNominal,0) AS InitialEmbedment" +
                " ,A.AnchorDisplaySize" +
                " ,0 AS InsertFamilyId" +
                " ,'' AS InsertFamilyName" +
                " FROM " +
                " Anchor A" +
                " INNER JOIN Anchorfamily Af on a.AnchorFamilyID = Af.ID" +
                " INNER JOIN AnchorGroup AG on AG.ID = Af.AnchorGroupID" +
                " INNER JOIN AnchorType AType ON AType.ID = AF.AnchorTypeID" +
				" INNER JOIN AnchorApprovalLink AAL ON AAL.AnchorId = A.ID" +
				" INNER JOIN Approval Appr ON Appr.ID = AAL.ApprovalID" +
                " INNER JOIN DesignType DT ON DT.ID = AAL.DesignTypeID" +
                " INNER JOIN DesignTypeSpecificationLink DTSPL ON DTSPL.DesignTypeID = DT.ID" +
                " INNER JOIN Specification DTSP ON DTSP.ID = DTSPL.SpecificationID" +
	            " INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID " +
	            " INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID" +
	            " INNER JOIN ConnectionStyle CS ON CS.ID = A.ConnectionStyleID" +
                " INNER JOIN Organization ApprOrg ON ApprOrg.ID = Appr.OrganizationID" +
                " INNER JOIN Organization DTSPOrg ON DTSPOrg.ID = DTSP.OrganizationID" +
				" ------------------------------------------------------------------------------------\r\n" +
                " INNER JOIN ACIMechanical ACIM ON ACIM.AnchorID = A.ID " +
	            " INNER JOIN ACIMechanicalEmbedment ACIME ON ACIME.ACIMechanicalID = ACIM.ID " +
	            " INNER JOIN ACIMechanicalMaterial ACIMM ON ACIMM.ACIMechanicalEmbedmentID = ACIME.ID " +
	            " INNER JOIN BaseMaterial BM ON BM.ID = ACIMM.BaseMaterialID " +
	            " LEFT JOIN DrillBit DB ON DB.ID = ACIM.DrillBitID " +
                " LEFT JOIN DrillingMethod DM ON DM.ID = DB.DrillingMethodID" +
	            " LEFT JOIN SettingAccessory SA ON SA.ID = ACIM.SettingAccessoryID" +
	            " LEFT JOIN MaterialSteel ACIMMS ON ACIMMS.ID = ACIM.MaterialSteelID" +
	            " INNER JOIN Material ACIMMat ON ACIMMat.ID = ACIM.MaterialID" +
                " INNER JOIN MaterialClass ACIMMatCl ON ACIMMatCl.ID = ACIMMat.MaterialClassID" +
                " LEFT JOIN ACIMechanicalInsertLink ACIMIL ON ACIMIL.ACIMechanicalID = ACIM.ID" +
	            " " +
	            " ---------------INSERT JOINS---------------------------------------------------------\r\n" +
                " LEFT JOIN [Insert] I ON I.ID = ACIMIL.InsertID" +
                " LEFT JOIN InsertGeometry IG ON IG.ID = I.InsertGeometryID" +
                " LEFT JOIN InsertFamily InsF ON InsF.ID = IG.InsertFamilyID" +
                " LEFT JOIN Coating C ON C.ID = I.CoatingID" +
                " LEFT JOIN Specification CotSp ON CotSp.ID = C.SpecificationID" +
                " LEFT JOIN Organization OrgCotSp On OrgCotSp.ID = CotSp.OrganizationID" +
                " LEFT JOIN MaterialSteel MS ON Ms.ID = I.MaterialSteelID" +
                " LEFT JOIN Material M ON M.ID = MS.MaterialID" +
                " LEFT JOIN MaterialClass MC ON Mc.ID = M.MaterialClassID" +
                " LEFT JOIN MaterialCategory MatCat ON MatCat.ID = MC.MaterialCategoryID" +
                " LEFT JOIN Specification S ON S.ID = MS.SpecificationID " +
                " LEFT JOIN Organization OrgSp ON OrgSp.ID = S.OrganizationID" +
                " LEFT JOIN [IMAGE] IMG ON IMG.ID = AF.ImageID" +
                @" Where AG.ID = 1
		                AND Af.IsAnchorFamilyActive = 1
		                AND  AB.IsAnchorBrandActive = 1
		                AND ConnectionStyleID <> 2 
		                AND BM.ID = {0}
                        AND DB.DrillingMethodID = {1}
		" +

                " " +
                " " +
                " UNION ALL" +

                " --//Mechanical With Insert\r\n" +
                " SELECT DISTINCT" +
                " AF.AnchorGroupID" +
                " ,AG.AnchorGroupName as [AnchorGroup]" +
                " ,AType.ID AS [AnchorTypeID]" +
                " ,AType.AnchorTypeName AS [AnchorType]" +
                " ,AB.ID AS [AnchorBrandId]" +
                " ,AB.AnchorBrandName AS [AnchorBrand]" +
                " ,Af.ID AS [AnchorFamilyId] " +
                " ,Af.AnchorFamilyName AS [AnchorFamily]" +
                " ,CS.ID AS [ConnectionStyleId]" +
                " ,CS.ConnectionStyleName AS [Style]" +
                " ,ACIM.MaterialID AS MaterialID" +
                " ,OrgSp.OrganizationAbbreviation + ' ' + S.SpecificationName + ' ' + Ms.MaterialGrade  AS Material" +
                " ,IG.NominalDiameter AS [Diameter]" +
                " ,EmbedmentNominal AS Embedment" +
                " ,EmbedmentNominal AS InitialEmbedment" +
                " ,IG.DisplayNominalDiameter AS AnchorDisplaySize" +
                " ,InsF.ID AS InsertFamilyId" +
                " ,InsF.InsertFamilyName" +
                " FROM " +
                " Anchor A" +
                " INNER JOIN Anchorfamily Af on a.AnchorFamilyID = Af.ID" +
                " INNER JOIN AnchorGroup AG on AG.ID = Af.AnchorGroupID" +
                " INNER JOIN AnchorType AType ON AType.ID = AF.AnchorTypeID" +
				" INNER JOIN AnchorApprovalLink AAL ON AAL.AnchorId = A.ID" +
				" INNER JOIN Approval Appr ON Appr.ID = AAL.ApprovalID" +
                " INNER JOIN DesignType DT ON DT.ID = AAL.DesignTypeID" +
                " INNER JOIN DesignTypeSpecificationLink DTSPL ON DTSPL.DesignTypeID = DT.ID" +
                " INNER JOIN Specification DTSP ON DTSP.ID = DTSPL.SpecificationID" +
	            " INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID" +
	            " INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID" +
	            " INNER JOIN ConnectionStyle CS ON CS.ID = A.ConnectionStyleID" +
                " INNER JOIN Organization ApprOrg ON ApprOrg.ID = Appr.OrganizationID" +
                " INNER JOIN Organization DTSPOrg ON DTSPOrg.ID = DTSP.OrganizationID" +
				" ------------------------------------------------------------------------------------\r\n" +
                " INNER JOIN ACIMechanical ACIM ON ACIM.AnchorID = A.ID " +
	            " INNER JOIN ACIMechanicalEmbedment ACIME ON ACIME.ACIMechanicalID = ACIM.ID " +
	            " INNER JOIN ACIMechanicalMaterial ACIMM ON ACIMM.ACIMechanicalEmbedmentID = ACIME.ID " +
	            " INNER JOIN BaseMaterial BM ON BM.ID = ACIMM.BaseMaterialID " +
	            " LEFT JOIN DrillBit DB ON DB.ID = ACIM.DrillBitID " +
                " LEFT JOIN DrillingMethod DM ON DM.ID = DB.DrillingMethodID" +
	            " LEFT JOIN SettingAccessory SA ON SA.ID = ACIM.SettingAccessoryID" +
	            " LEFT JOIN MaterialSteel ACIMMS ON ACIMMS.ID = ACIM.MaterialSteelID" +
                " INNER JOIN Material ACIMMat ON ACIMMat.ID = ACIM.MaterialID" +
                " INNER JOIN MaterialClass ACIMMatCl ON ACIMMatCl.ID = ACIMMat.MaterialClassID" +
                " LEFT JOIN ACIMechanicalInsertLink ACIMIL ON ACIMIL.ACIMechanicalID = ACIM.ID" +
                " " +
	            " ---------------INSERT JOINS---------------------------------------------------------\r\n" +
                " LEFT JOIN [Insert] I ON I.ID = ACIMIL.InsertID" +
                " LEFT JOIN InsertGeometry IG ON IG.ID = I.InsertGeometryID" +
                " LEFT JOIN InsertFamily InsF ON InsF.ID = IG.InsertFamilyID" +
                " LEFT JOIN Coating C ON C.ID = I.CoatingID" +
                " LEFT JOIN Specification CotSp ON CotSp.ID = C.SpecificationID" +
                " LEFT JOIN Organization OrgCotSp On OrgCotSp.ID = CotSp.OrganizationID" +
                " LEFT JOIN MaterialSteel MS ON Ms.ID = I.MaterialSteelID" +
                " LEFT JOIN Material M ON M.ID = MS.MaterialID" +
                " LEFT JOIN MaterialClass MC ON Mc.ID = M.MaterialClassID" +
                " LEFT JOIN MaterialCategory MatCat ON MatCat.ID = MC.MaterialCategoryID" +
                " LEFT JOIN Specification S ON S.ID = MS.SpecificationID " +
                " LEFT JOIN Organization OrgSp ON OrgSp.ID = S.OrganizationID" +
                " LEFT JOIN [IMAGE] IMG ON IMG.ID = AF.ImageID" +
                    @" Where AG.ID = 1
		                AND Af.IsAnchorFamilyActive = 1
		                AND  AB.IsAnchorBrandActive = 1
		                AND ConnectionStyleID = 2
                        AND BM.ID = {2}
                        AND DB.DrillingMethodID = {3}
		" +

                " " +
                " UNION ALL" +

                " --//Adhesive\r\n" +
                " SELECT DISTINCT" +
                " AF.AnchorGroupID" +
                " ,AG.AnchorGroupName as [AnchorGroup]" +
                " ,AType.ID AS [AnchorTypeID]" +
                " ,AType.AnchorTypeName AS [AnchorType]" +
                " ,AB.ID AS [AnchorBrandId]" +
                " ,AB.AnchorBrandName AS [AnchorBrand]" +
                " ,Af.ID AS [AnchorFamilyId] " +
                " ,Af.AnchorFamilyName AS [AnchorFamily]" +
                " ,CS.ID AS [ConnectionStyleId]" +
                " ,CS.ConnectionStyleName AS [Style]" +
                " ,I.MaterialSteelID AS MaterialID" +
                " ,OrgSp.OrganizationAbbreviation + ' ' + S.SpecificationName + ' ' + Ms.MaterialGrade  AS Material" +
                " --,IG.NominalDiameter AS [Diameter]\r\n" +
                " ,A.AnchorDiameter AS [Diameter]" +
                " ,HefMin AS Embedment" +
                " ,HefMin AS InitialEmbedment" +
                " ,IG.DisplayNominalDiameter AS AnchorDisplaySize" +
                " ,InsF.ID AS InsertFamilyId" +
                " ,InsF.InsertFamilyName" +

                " FROM " +
                " Anchor A" +
                " INNER JOIN Anchorfamily Af on a.AnchorFamilyID = Af.ID" +
                " INNER JOIN AnchorGroup AG on AG.ID = Af.AnchorGroupID" +
                " INNER JOIN AnchorType AType ON AType.ID = AF.AnchorTypeID" +
				" INNER JOIN AnchorApprovalLink AAL ON AAL.AnchorId = A.ID" +
				" INNER JOIN Approval Appr ON Appr.ID = AAL.ApprovalID" +
                " INNER JOIN DesignType DT ON DT.ID = AAL.DesignTypeID" +
                " INNER JOIN DesignTypeSpecificationLink DTSPL ON DTSPL.DesignTypeID = DT.ID" +
                " INNER JOIN Specification DTSP ON DTSP.ID = DTSPL.SpecificationID" +
	            " INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID" +
	            " INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID" +
	            " INNER JOIN ConnectionStyle CS ON CS.ID = A.ConnectionStyleID" +
                " INNER JOIN Organization ApprOrg ON ApprOrg.ID = Appr.OrganizationID" +
                " INNER JOIN Organization DTSPOrg ON DTSPOrg.ID = DTSP.OrganizationID" +
				" ------------------------------------------------------------------------------------\r\n" +
                " INNER JOIN ACIChemical ACIC ON ACIC.AnchorID = A.ID" +
                " INNER JOIN DrillBit DB ON DB.ID = ACIC.DrillBitID" +
                " INNER JOIN DrillingMethod DM ON DM.ID = DB.DrillingMethodID" +
                " INNER JOIN BaseMaterial BM ON BM.ID = ACIC.BaseMaterialID" +
                " INNER JOIN MaterialClass BmMC ON BmMC.ID = BM.MaterialClassID" +
                " INNER JOIN MaterialCategory BmMatCat ON BmMatCat.ID = BmMC.MaterialCategoryID" +
                " LEFT JOIN ACITauTempRange TR1 ON TR1.ID = ACIC.TempRange1ID" +
                " LEFT JOIN ACITauTempRange TR2 ON TR2.ID = ACIC.TempRange2ID" +
                " LEFT JOIN ACITauTempRange TR3 ON TR3.ID = ACIC.TempRangeID3" +
                " INNER JOIN ACIChemicalBond ACICB ON ACICB.ACIChemicalID = ACIC.ID" +
                " INNER JOIN HoleCondition HC ON HC.ID = ACICB.HoleConditionID" +
                " INNER JOIN ACIChemicalInsertLink ACICLIL ON ACICLIL.ACIChemicalID =  ACIC.ID" +
                " ---------------INSERT JOINS---------------------------------------------------------\r\n" +
                " INNER JOIN [Insert] I ON I.ID = ACICLIL.InsertID" +
                " INNER JOIN InsertGeometry IG ON IG.ID = I.InsertGeometryID" +
                " INNER JOIN InsertFamily InsF ON InsF.ID = IG.InsertFamilyID" +
                " LEFT JOIN Coating C ON C.ID = I.CoatingID" +
                " LEFT JOIN Specification CotSp ON CotSp.ID = C.SpecificationID" +
                " LEFT JOIN Organization OrgCotSp On OrgCotSp.ID = CotSp.OrganizationID" +
                " INNER JOIN MaterialSteel MS ON Ms.ID = I.MaterialSteelID" +
                " INNER JOIN Material M ON M.ID = MS.MaterialID" +
                " INNER JOIN MaterialClass MC ON Mc.ID = M.MaterialClassID" +
                " INNER JOIN MaterialCategory MatCat ON MatCat.ID = MC.MaterialCategoryID" +
                " INNER JOIN Specification S ON S.ID = MS.SpecificationID " +
                " INNER JOIN Organization OrgSp ON OrgSp.ID = S.OrganizationID" +
                " LEFT JOIN [IMAGE] IMG ON IMG.ID = AF.ImageID" +
                @" Where
                            {4}
		" +

                " " +

                    " UNION ALL " +
                    " --//For Cast In Place Bolts\r\n" +
                    " SELECT DISTINCT" +
                    " AF.AnchorGroupID" +
                    " ,AG.AnchorGroupName as [AnchorGroup]" +
                    " ,AType.ID AS [AnchorTypeID]" +
                    " ,AType.AnchorTypeName AS [AnchorType]" +
                    " ,AB.ID AS [AnchorBrandId]" +
                    " ,AB.AnchorBrandName AS [AnchorBrand]" +
                    " ,Af.ID AS [AnchorFamilyId] " +
                    " ,Af.AnchorFamilyName AS [AnchorFamily]" +
                    " ,CS.ID AS [ConnectionStyleId]" +
                    " ,CS.ConnectionStyleName AS [Style]" +
                    " ,I.MaterialSteelID AS MaterialID" +
                    " ,OrgSp.OrganizationAbbreviation + ' ' + S.SpecificationName + ' ' + Ms.MaterialGrade  AS Material" +
                    " ,IG.NominalDiameter AS [Diameter]" +
                    " ,HefMin AS Embedment --as range of values are set\r\n" +
                    " ,HefMin AS InitialEmbedment" +
                    " ,IG.DisplayNominalDiameter AS AnchorDisplaySize" +
                    " ,InsF.ID AS InsertFamilyId" +
                    " ,InsF.InsertFamilyName" +
                    " FROM" +
                    " Anchor A" +
	                " INNER JOIN Anchorfamily Af on a.AnchorFamilyID = Af.ID " +
                    " INNER JOIN AnchorGroup AG on AG.ID = Af.AnchorGroupID" +
                    " INNER JOIN AnchorType AType ON AType.ID = AF.AnchorTypeID" +
					" INNER JOIN AnchorApprovalLink AAL ON AAL.AnchorId = A.ID" +
					" INNER JOIN Approval Appr ON Appr.ID = AAL.ApprovalID" +
                    " INNER JOIN DesignType DT ON DT.ID = AAL.DesignTypeID" +
                    " INNER JOIN DesignTypeSpecificationLink DTSPL ON DTSPL.DesignTypeID = DT.ID" +
                    " INNER JOIN Specification DTSP ON DTSP.ID = DTSPL.SpecificationID" +
	                " INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID" +
	                " INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID" +
	                " INNER JOIN ConnectionStyle CS ON CS.ID = A.ConnectionStyleID" +
                    " INNER JOIN Organization ApprOrg ON ApprOrg.ID = Appr.OrganizationID" +
                    " INNER JOIN Organization DTSPOrg ON DTSPOrg.ID = DTSP.OrganizationID" +
				    " ------------------------------------------------------------------------------------\r\n" +
                    " INNER JOIN ACICastInPlace ACICIP ON ACICIP.AnchorID = A.ID" +
                    " INNER JOIN ACICastInPlaceInsertLink ACICPIL ON ACICPIL.ACICastInPlaceID = ACICIP.ID " +
                    " ---------------INSERT JOINS---------------------------------------------------------\r\n" +
                    " INNER JOIN [Insert] I ON I.ID = ACICPIL.InsertID" +
                    " INNER JOIN InsertGeometry IG ON IG.ID = I.InsertGeometryID" +
                    " INNER JOIN InsertFamily InsF ON InsF.ID = IG.InsertFamilyID" +
                    " LEFT JOIN Coating C ON C.ID = I.CoatingID" +
                    " LEFT JOIN Specification CotSp ON CotSp.ID = C.SpecificationID" +
                    " LEFT JOIN Organization OrgCotSp On OrgCotSp.ID = CotSp.OrganizationID" +
                    " INNER JOIN MaterialSteel MS ON Ms.ID = I.MaterialSteelID" +
                    " INNER JOIN Material M ON M.ID = MS.MaterialID" +
                    " INNER JOIN MaterialClass MC ON Mc.ID = M.MaterialClassID" +
                    " INNER JOIN MaterialCategory MatCat ON MatCat.ID = MC.MaterialCategoryID" +
                    " INNER JOIN Specification S ON S.ID = MS.SpecificationID " +
                    " INNER JOIN Organization OrgSp ON OrgSp.ID = S.OrganizationID" +
                    " Where " +
	                " AF.AnchorTypeID in (8,12)" +
                    "   AND AF.AnchorGroupId = 3" +
                    "   AND AB.IsAnchorBrandActive = 1" +
                    "   AND AF.IsAnchorFamilyActive = 1" +

                    " " +

                " UNION ALL" +
			    
                " --For CastInPlace\r\n" +
                " SELECT  DISTINCT" +
	                " AF.AnchorGroupId" +
	                " ,AG.AnchorGroupName as [AnchorGroup]" +
	                " ,AType.ID AS [AnchorTypeID]" +
	                " ,AType.AnchorTypeName AS [AnchorType]" +
	                " ,AB.ID AS [AnchorBrandId]" +
	                " ,AB.AnchorBrandName AS [AnchorBrand]" +
	                " ,Af.ID AS [AnchorFamilyId] " +
	                " ,Af.AnchorFamilyName AS [AnchorFamily]" +
	                " ,CS.ID AS [ConnectionStyleId]" +
	                " ,CS.ConnectionStyleName AS [Style]" +
                    " --,ACIM.MaterialID\r\n" +
                    " ,I.MaterialSteelID AS MaterialID" +
                            " --,COALESCE(Mc.MaterialClassName,'') + ' ' + COALESCE(Ms.MaterialGrade,'') AS [Material]\r\n" +
                    " ,OrgSp.OrganizationAbbreviation + ' ' + S.SpecificationName + ' ' + Ms.MaterialGrade  AS Material" +
	                " ,A.AnchorDiameter AS [Diameter]" +
	                " ,ACIME.EmbedmentNominal AS Embedment" +
                    " ,ACIME.EmbedmentNominal AS InitialEmbedment" +
	                " ,A.AnchorDisplaySize" +
	                " ,COALESCE(InsF.ID,0) AS InsertFamilyId" +
	                " ,COALESCE(InsF.InsertFamilyName,'') AS InsertFamilyName" +
                " FROM " +
                " Anchor A" +
	                " INNER JOIN Anchorfamily Af on a.AnchorFamilyID = Af.ID" +
	                " INNER JOIN AnchorGroup AG on AG.ID = Af.AnchorGroupID" +
	                " INNER JOIN AnchorType AType ON AType.ID = AF.AnchorTypeID" +
					" INNER JOIN AnchorApprovalLink AAL ON AAL.AnchorId = A.ID" +
					" INNER JOIN Approval Appr ON Appr.ID = AAL.ApprovalID" +
	                " INNER JOIN DesignType DT ON DT.ID = AAL.DesignTypeID" +
	                " INNER JOIN DesignTypeSpecificationLink DTSPL ON DTSPL.DesignTypeID = DT.ID" +
	                " INNER JOIN Specification DTSP ON DTSP.ID = DTSPL.SpecificationID" +
	                " INNER JOIN AnchorBrandAnchorFamilyLink ABFL ON ABFL.AnchorFamilyID = Af.ID" +
	                " INNER JOIN AnchorBrand AB on AB.ID = ABFL.AnchorBrandID" +
	                " INNER JOIN ConnectionStyle CS ON CS.ID = A.ConnectionStyleID" +
                    " INNER JOIN Organization ApprOrg ON ApprOrg.ID = Appr.OrganizationID" +
                    " INNER JOIN Organization DTSPOrg ON DTSPOrg.ID = DTSP.OrganizationID" +
				    " ------------------------------------------------------------------------------------\r\n" +
                    " INNER JOIN ACIMechanical ACIM ON ACIM.AnchorID = A.ID " +
	                " INNER JOIN ACIMechanicalEmbedment ACIME ON ACIME.ACIMechanicalID = ACIM.ID " +
	                " INNER JOIN ACIMechanicalMaterial ACIMM ON ACIMM.ACIMechanicalEmbedmentID = ACIME.ID " +
	                " INNER JOIN BaseMaterial BM ON BM.ID = ACIMM.BaseMaterialID " +
	                " LEFT JOIN DrillBit DB ON DB.ID = ACIM.DrillBitID " +
                    " LEFT JOIN DrillingMethod DM ON DM.ID = DB.DrillingMethodID" +
	                " LEFT JOIN SettingAccessory SA ON SA.ID = ACIM.SettingAccessoryID" +
	                " LEFT JOIN MaterialSteel ACIMMS ON ACIMMS.ID = ACIM.MaterialSteelID" +
	                " INNER JOIN Material ACIMMat ON ACIMMat.ID = ACIM.MaterialID" +
                    " INNER JOIN MaterialClass ACIMMatCl ON ACIMMatCl.ID = ACIMMat.MaterialClassID" +
                    " LEFT JOIN ACIMechanicalInsertLink ACIMIL ON ACIMIL.ACIMechanicalID = ACIM.ID" +
	                " ---------------INSERT JOINS---------------------------------------------------------\r\n" +
                    " LEFT JOIN [Insert] I ON I.ID = ACIMIL.InsertID" +
                    " LEFT JOIN InsertGeometry IG ON IG.ID = I.InsertGeometryID" +
                    " LEFT JOIN InsertFamily InsF ON InsF.ID = IG.InsertFamilyID" +
                    " LEFT JOIN Coating C ON C.ID = I.CoatingID" +
                    " LEFT JOIN Specification CotSp ON CotSp.ID = C.SpecificationID" +
                    " LEFT JOIN Organization OrgCotSp On OrgCotSp.ID = CotSp.OrganizationID" +
                    " LEFT JOIN MaterialSteel MS ON Ms.ID = I.MaterialSteelID" +
                    " LEFT JOIN Material M ON M.ID = MS.MaterialID" +
                    " LEFT JOIN MaterialClass MC ON Mc.ID = M.MaterialClassID" +
                    " LEFT JOIN MaterialCategory MatCat ON MatCat.ID = MC.MaterialCategoryID" +
                    " LEFT JOIN Specification S ON S.ID = MS.SpecificationID " +
                    " LEFT JOIN Organization OrgSp ON OrgSp.ID = S.OrganizationID" +
                    " LEFT JOIN [IMAGE] IMG ON IMG.ID = InsF.ImageID" +
	                @" Where   ACIMM.BaseMaterialID = {5}
                                AND AG.ID = 3
		                        AND Af.IsAnchorFamilyActive = 1
		                        AND AB.IsAnchorBrandActive = 1
                                AND AF.AnchorTypeID in (6)
		",
                baseMaterialID, selectedMethod, baseMaterialID, selectedMethod, additionalWhereClauseParam, baseMaterialID));
            }
        #endregion
    }
}
