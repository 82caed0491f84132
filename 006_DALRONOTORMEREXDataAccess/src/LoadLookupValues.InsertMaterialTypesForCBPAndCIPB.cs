/*
 * Looks up insert material options for one anchor family, insert family and nominal insert
 * diameter. It builds SQL text with those values formatted into it and runs it through
 * ExecuteQueryForDataSet. Both public methods first switch the calling thread's number format to a
 * period decimal separator, so the double insertSize prints as a numeric literal that SQL can
 * read. LoadAllInsertMaterialTypesForCBP picks one of four query shapes from the anchor group id,
 * and for cast-in-place bolts also from a short list of anchor family ids;
 * LoadAllInsertMaterialTypeForCIPB serves only that list. The returned column sets differ between
 * shapes, so callers should read columns by name.
 */
using System;
using System.Data;
using System.Globalization;
using System.Threading;
using DALRONO.TORMEREX.DataAccess;

namespace DALRONO.TORMEREX.DataAccess
{
    public static partial class LoadLookupValues
    {
        /// <summary>
        /// Returns one row per distinct insert material for the given anchor family, insert family
        /// and insert diameter, or null when anchorGroupId matches none of the branches below. Each
        /// branch returns right after its query runs, so only one query is sent per call. The
        /// branch order matters: the cast-in-place test with the four family ids must come before
        /// the plain cast-in-place test, or the plain branch would take those families too.
        /// </summary>
        public static DataSet LoadAllInsertMaterialTypesForCBP(int insertFamilyId, int anchorFamilyID, int anchorGroupId, int anchorTypeID, string anchorDisplaySize, double insertSize)
        {
            // Must run before any string.Format below. For example, insertSize 0.625 then prints
            // as "0.625". Under a culture that uses a comma it would print as "0,625", which the
            // SQL would not read as one number.
            ChangeDecimalSeperatorToPeriod();
            var query = String.Empty;
            // Stays null if no branch matches, and the final return then hands null back to the
            // caller.
            System.Data.DataSet dataSet = null;
            // This test is a literal 1, not a Global.AnchorGroup member. The query below uses the
            // mechanical tables (ACIMechanical and its embedment and material links) and also
            // filters on AnchorGroupId = 1.
            if (anchorGroupId == 1)
            {
                // Placeholders {0}, {2} and {3} take anchorFamilyID, insertSize and
                // insertFamilyId. The insert tables are joined with LEFT JOIN, but the WHERE
                // conditions on IG.NominalDiameter and InsF.ID drop every row where no insert
                // matched. The approval, design type, brand and embedment joins can repeat one
                // insert many times, and DISTINCT folds those repeats into one row per unique
                // column combination. ProductMaterial is organization abbreviation, specification
                // name and grade joined by spaces; ProductMaterialFilter is the same text with no
                // spaces.
                dataSet = ExecuteQueryForDataSet(string.Format(@"
										SELECT DISTINCT
	                                InsF.ID AS InsertFamilyId
	                                ,Af.ID AS AnchorFamilyId
	                                ,IG.DisplayNominalDiameter
	                                ,IG.NominalDiameter As NominalDiameter
	                                ,DB.NominalDiameter AS DrillHoleSize
	                                ,Ms.MaterialYield 
		                            ,Ms.IsBrittle
		                            ,IG.EffectiveSteelArea
		                            ,Ms.MaterialUltimate
		                            ,IG.ThreadsPerInch
	                                ,DB.LengthMax
	                                ,OrgSp.OrganizationAbbreviation + ' ' + S.SpecificationName + ' '  + Ms.MaterialGrade  AS ProductMaterial
	                                ,OrgSp.OrganizationAbbreviation   + S.SpecificationName    +  Ms.MaterialGrade  AS ProductMaterialFilter
	                                ,OrgSp.ID AS MaterialSteelOrganizationID
	                                ,S.ID AS MaterialSteelSpecificationID
	                                ,C.ID   AS CoatingID
	                                ,Ms.ID  AS MaterialSteelID
	                                ,Ms.MaterialGrade
	                                ,IMG.ID AS ImageId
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
									Where AF.ID = {0}
										AND AF.AnchorGroupId = 1
										--AND A.AnchorDisplaySize = @anchorDisplaySize 
										AND IG.NominalDiameter = {2}     
										AND InsF.ID = {3}
										", anchorFamilyID, anchorDisplaySize, insertSize, insertFamilyId));
                // The caller receives DrillHoleSize and LengthMax from the left-joined drill bit,
                // so both can be null when the mechanical record has no drill bit.
                return dataSet;
            }
            else if (anchorGroupId == (int)Global.AnchorGroup.Adhesives)
            {
                // Uses the chemical tables (ACIChemical and ACIChemicalInsertLink) and filters on
                // AnchorGroupId = 2. Placeholders {0}, {1} and {2} take anchorFamilyID, insertSize
                // and insertFamilyId. The drill bit, insert, steel, specification and organization
                // tables are inner-joined here, so an insert missing any of them yields no row.
                // The CASE expressions add the material class name to the label only when the
                // insert has no coating row. For example, an uncoated insert reads "Org Spec Class
                // Grade" and a coated one reads "Org Spec Grade". Unlike the mechanical branch,
                // this result also carries InsertFamilyName and AnchorFamilyName, but not
                // IsBrittle, EffectiveSteelArea, MaterialUltimate or ThreadsPerInch.
                dataSet = ExecuteQueryForDataSet(string.Format(@"SELECT DISTINCT
	                            InsF.ID AS InsertFamilyId
	                            ,InsF.InsertFamilyName
	                            ,Af.ID AS AnchorFamilyId
	                            ,Af.AnchorFamilyName
	                            ,IG.DisplayNominalDiameter
	                            ,IG.NominalDiameter As NominalDiameter
	                            ,DB.NominalDiameter AS DrillHoleSize
	                            ,Ms.MaterialYield 
	                            ,DB.LengthMax
								,CASE WHEN C.ID IS NULL 
									THEN 
										OrgSp.OrganizationAbbreviation + ' ' + S.SpecificationName + ' ' + MC.MaterialClassName + ' ' + Ms.MaterialGrade   
									ELSE
										OrgSp.OrganizationAbbreviation + ' ' + S.SpecificationName + ' '  + Ms.MaterialGrade
									END AS ProductMaterial
								--,OrgSp.OrganizationAbbreviation + ' ' + S.SpecificationName + ' '  + Ms.MaterialGrade  AS ProductMaterial
								,CASE WHEN C.ID IS NULL 
									THEN 
										OrgSp.OrganizationAbbreviation   + S.SpecificationName + MC.MaterialClassName +  Ms.MaterialGrade 
									ELSE
										OrgSp.OrganizationAbbreviation   + S.SpecificationName    +  Ms.MaterialGrade
									END AS ProductMaterialFilter
								--,OrgSp.OrganizationAbbreviation   + S.SpecificationName    +  Ms.MaterialGrade  AS ProductMaterialFilter
	                            ,OrgSp.ID AS MaterialSteelOrganizationID
	                            ,S.ID AS MaterialSteelSpecificationID
	                            ,C.ID   AS CoatingID
	                            ,Ms.ID  AS MaterialSteelID
	                            ,Ms.MaterialGrade
	                            ,IMG.ID AS ImageId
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
	                            INNER JOIN DrillBit DB ON DB.ID = ACIC.DrillBitID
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
	                            LEFT JOIN Coating C ON C.ID = I.CoatingID
								LEFT JOIN Specification CotSp ON CotSp.ID = C.SpecificationID
								LEFT JOIN Organization OrgCotSp On OrgCotSp.ID = CotSp.OrganizationID
	                            INNER JOIN MaterialSteel MS ON Ms.ID = I.MaterialSteelID
	                            INNER JOIN Material M ON M.ID = MS.MaterialID
	                            INNER JOIN MaterialClass MC ON Mc.ID = M.MaterialClassID
	                            INNER JOIN MaterialCategory MatCat ON MatCat.ID = MC.MaterialCategoryID
	                            INNER JOIN Specification S ON S.ID = MS.SpecificationID 
	                            INNER JOIN Organization OrgSp ON OrgSp.ID = S.OrganizationID 
	                            LEFT JOIN Image IMG ON IMG.ID =  InsF.ImageID
								Where AF.ID =  {0}
								AND AF.AnchorGroupId = 2 -- For Adhesive
								AND IG.NominalDiameter = {1}     
								AND InsF.ID = {2}   
								", anchorFamilyID, insertSize, insertFamilyId));
                // The result always has a DrillHoleSize and LengthMax, because DrillBit is
                // inner-joined in this branch.
                return dataSet;
            }
            else if (anchorGroupId == (int)Global.AnchorGroup.CastInPlaceBolt &&
                     (anchorFamilyID == 20 ||
                      anchorFamilyID == 36 ||
                      anchorFamilyID == 37 ||
                      anchorFamilyID == 38))
            {
                // Reads from the cast-in-place tables and filters on AnchorGroupId = 3. Coating
                // and both specification/organization chains are inner-joined, so an insert
                // without a coating gives no row here. The label is built from the steel's
                // organization, the specification name, the coating description, the word "Grade",
                // the organization again and the material grade. The filter column is the same
                // text without spaces. DrillHoleSize and LengthMax are not selected, so callers on
                // this path must not expect them.
                dataSet = ExecuteQueryForDataSet(string.Format(@"SELECT DISTINCT
									InsF.ID AS InsertFamilyId
									,InsF.InsertFamilyName
									,Af.ID AS AnchorFamilyId
									,Af.AnchorFamilyName
									,IG.DisplayNominalDiameter
									,IG.NominalDiameter As NominalDiameter
									--,DB.NominalDiameter AS DrillHoleSize
									,Ms.MaterialYield 
									--,DB.LengthMax
									,OMs.OrganizationAbbreviation + ' ' + MSS.SpecificationName + ' ' + C.CoatingDescription + ' ' + 'Grade' + ' ' + OMs.OrganizationAbbreviation + ' ' + Ms.MaterialGrade  AS ProductMaterial
									,OMs.OrganizationAbbreviation   + MSS.SpecificationName   + C.CoatingDescription   + 'Grade'   + OMs.OrganizationAbbreviation   + Ms.MaterialGrade  AS ProductMaterialFilter
									,OMs.ID AS MaterialSteelOrganizationID
									,MSS.ID AS MaterialSteelSpecificationID
									,C.ID   AS CoatingID
									,Ms.ID  AS MaterialSteelID
									,Ms.MaterialGrade
									,IMG.ID AS ImageId
									FROM 
									Anchor A
									Inner join Anchorfamily Af on a.AnchorFamilyID = Af.ID
									Inner join ACICastInPlace ACICIP ON ACICIP.AnchorID = A.ID
									Inner Join ACICastInPlaceInsertLink ACICIPIL ON ACICIPIL.ACICastInPlaceID = ACICIP.ID
									Inner Join [Insert] I ON ACICIPIL.InsertID = I.ID
									Inner Join InsertGeometry IG ON IG.ID = I.InsertGeometryID
									Inner Join InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
									Inner join Coating C ON C.ID = I.CoatingID
									Inner join Specification SC ON SC.ID = C.SpecificationID
									Inner join Organization OC ON OC.ID = SC.OrganizationID
									Inner Join MaterialSteel Ms ON Ms.ID = I.MaterialSteelID
									Inner join Specification MSS ON MSS.ID = Ms.SpecificationID
									Inner join Organization OMs ON OMs.ID = MSS.OrganizationID
									LEFT JOIN Image IMG ON IMG.ID =  InsF.ImageID
									--Inner Join DrillBit DB ON DB.ID = ACICIP.DrillBitID
									Where AF.ID =  {0}
									AND AF.AnchorGroupId = 3 -- For CastInPlace
									AND IG.NominalDiameter = {1}     
									AND InsF.ID = {2}   
									", anchorFamilyID, insertSize, insertFamilyId));
                // The result shape matches the adhesive branch except that the drill columns are
                // missing.
                return dataSet;
            }
            
            else if (anchorGroupId == (int)Global.AnchorGroup.CastInPlaceBolt)
            {
				// Handles every other cast-in-place family through the mechanical tables, not the
				// cast-in-place ones. It emits 0 for DrillHoleSize and LengthMax, so it returns
				// the same column names as the group 1 branch. Placeholders {0} to {3} take
				// anchorFamilyID, anchorGroupId, insertSize and insertFamilyId. Beyond the family,
				// diameter and insert family filters, a row must also have AnchorGroup id 3, an
				// active anchor family, an active anchor brand and anchor type 6. If anchorGroupId
				// is not 3, the two group conditions contradict each other and the result is
				// empty.
				dataSet = ExecuteQueryForDataSet(string.Format(@"
										SELECT DISTINCT
	                                InsF.ID AS InsertFamilyId
		                            ,Af.ID AS AnchorFamilyId
		                            ,IG.DisplayNominalDiameter
		                            ,IG.NominalDiameter As NominalDiameter
		                            ,0 AS DrillHoleSize
		                            ,Ms.MaterialYield 
		                            ,Ms.IsBrittle
		                            ,IG.EffectiveSteelArea
		                            ,Ms.MaterialUltimate
		                            ,IG.ThreadsPerInch
		                            ,0 AS LengthMax
		                            ,OrgSp.OrganizationAbbreviation + ' ' + S.SpecificationName + ' '  + Ms.MaterialGrade  AS ProductMaterial
	                                ,OrgSp.OrganizationAbbreviation   + S.SpecificationName    +  Ms.MaterialGrade  AS ProductMaterialFilter
	                                ,OrgSp.ID AS MaterialSteelOrganizationID
	                                ,S.ID AS MaterialSteelSpecificationID
		                            ,C.ID   AS CoatingID
		                            ,Ms.ID  AS MaterialSteelID
		                            ,Ms.MaterialGrade
		                            ,IMG.ID AS ImageId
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
									Where AF.ID = {0}
											AND AF.AnchorGroupId = {1}
											AND IG.NominalDiameter = {2}     
											AND InsF.ID = {3}
                                            AND AG.ID = 3
		                                    AND Af.IsAnchorFamilyActive = 1
		                                    AND AB.IsAnchorBrandActive = 1
                                            AND AF.AnchorTypeID in (6)
											", anchorFamilyID,
                        anchorGroupId,
                        insertSize,
                        insertFamilyId));
                // An empty DataSet is still returned here when the filters match nothing, which is
                // different from the null returned for an unmatched group.
                return dataSet;
            }
                // Reached for any anchorGroupId that is neither 1, Adhesives nor CastInPlaceBolt;
                // dataSet is still null at this point.
                return dataSet;
        }

        /// <summary>
        /// Replaces the calling thread's culture with a copy of itself that uses "." as the decimal
        /// separator and "," as the group separator. The change is not reverted, so all later
        /// number formatting and parsing on that thread uses these separators.
        /// </summary>
        private static void ChangeDecimalSeperatorToPeriod()
        {
            // The copy is taken because the culture object the thread holds may be read-only, and
            // changing a read-only NumberFormat throws InvalidOperationException. The clone is
            // writable, and every other setting of the culture, such as dates and names, is kept.
            CultureInfo currentCulture = (CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
            // string.Format uses this separator when it writes insertSize into the SQL text.
            currentCulture.NumberFormat.NumberDecimalSeparator = ".";
            currentCulture.NumberFormat.NumberGroupSeparator = ",";
            // Assigning the culture to the thread makes the new separators apply to every
            // string.Format call that does not pass its own format provider.
            Thread.CurrentThread.CurrentCulture = currentCulture;
            // The UI culture gets the same object, so resource lookups on this thread also follow
            // the copied culture.
            Thread.CurrentThread.CurrentUICulture = currentCulture;
        }

        /// <summary>
        /// Loads insert materials only for a cast-in-place bolt group whose anchor family id is 20,
        /// 36, 37 or 38; any other combination throws. The parameter order differs from
        /// LoadAllInsertMaterialTypesForCBP, so calls must be matched by position with care.
        /// </summary>
        public static DataSet LoadAllInsertMaterialTypeForCIPB(int insertFamilyId, double insertSize, int anchorGroupId, int anchorFamilyID)
        {
            // Must precede the string.Format below so that insertSize is written with a period.
            ChangeDecimalSeperatorToPeriod();
            var query = string.Empty;
            // Same group and family test as the matching branch of
            // LoadAllInsertMaterialTypesForCBP, but this method queries different tables.
            if (anchorGroupId == (int)Global.AnchorGroup.CastInPlaceBolt &&
                     (anchorFamilyID == 20 ||
                      anchorFamilyID == 36 ||
                      anchorFamilyID == 37 ||
                      anchorFamilyID == 38))
            {
                // Combines the approval, brand and design type joins from the mechanical query
                // with the cast-in-place insert link. Only anchors that have approval, design type
                // and brand rows can appear. Placeholders {0} to {3} take anchorFamilyID,
                // anchorGroupId, insertSize and insertFamilyId. Coating is left-joined here, so
                // uncoated inserts are kept, and their CoatingID comes back as null. The label is
                // organization, specification and grade only, with no coating text. No drill,
                // brittleness or grade columns are selected, so this result has fewer columns than
                // any CBP shape.
                System.Data.DataSet dataSet = ExecuteQueryForDataSet(string.Format(@"SELECT DISTINCT
	                                InsF.ID AS InsertFamilyId
	                                ,InsF.InsertFamilyName
	                                ,Af.ID AS AnchorFamilyId
	                                ,Af.AnchorFamilyName
	                                ,IG.DisplayNominalDiameter
	                                ,IG.NominalDiameter As NominalDiameter 
	                                ,MS.MaterialYield  
	                                ,OrgSp.OrganizationAbbreviation + ' ' + S.SpecificationName + ' '  + Ms.MaterialGrade  AS ProductMaterial
	                                ,OrgSp.OrganizationAbbreviation   + S.SpecificationName    +  Ms.MaterialGrade  AS ProductMaterialFilter
	                                ,OrgSp.ID AS MaterialSteelOrganizationID
	                                ,S.ID AS MaterialSteelSpecificationID
	                                ,C.ID   AS CoatingID
	                                ,Ms.ID  AS MaterialSteelID
	                                ,IMG.ID as ImageId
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
	                                LEFT JOIN Image IMG ON IMG.ID =  InsF.ImageID
									Where AF.ID =  {0}
									AND AF.AnchorGroupId = {1} -- For CastInPlace
									AND IG.NominalDiameter = {2}     
									AND InsF.ID = {3}   
									", anchorFamilyID,
                       anchorGroupId,
                       insertSize,
                       insertFamilyId));
                return dataSet;
            }


            // Thrown for every call that fails the group and family test, including a
            // cast-in-place bolt group with any other family id. Callers on those paths should use
            // LoadAllInsertMaterialTypesForCBP instead.
            throw new InvalidOperationException("Invalid method call. This method should be called only for CastInPlaceBolt");
        }
    }
}
