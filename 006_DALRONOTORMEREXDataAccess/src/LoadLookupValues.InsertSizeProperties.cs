/*
 * Builds and runs SQL lookups that return one DataSet of insert-size properties for adhesive and
 * cast-in-place anchors. The queries join anchor, insert geometry, steel material and coating
 * tables, plus bond and temperature-range tables for adhesives. Each method first calls
 * ChangeDecimalSeperatorToPeriod, then writes its numeric arguments straight into the query text
 * with string.Format and passes that text to ExecuteQueryForDataSet. The two family-based loaders
 * take a group id and throw for any group they do not serve, so callers must pass the matching
 * group. The loader keyed by ACIChemical, insert and hole condition ids has no group check.
 */
using DALRONO.TORMEREX.Logging;
using System;
using System.Data;

namespace DALRONO.TORMEREX.DataAccess
{
    public static partial class LoadLookupValues
    {

        #region LOAD METHODS
        #region ADVANCED ANCHOR METHODS
        #region ADHESIVE METHODS
        /// <summary>
        /// Returns adhesive anchor rows for one anchor family, hole condition, drilling method,
        /// nominal diameter, insert family, steel specification and steel material. The Format
        /// arguments fill the placeholders in this order: {0} anchorFamilyId, {1} anchorGroupId,
        /// {2} selectedHoleConditionId, {3} selectedDrillingMethodId, {4} nominalDiameter, {5}
        /// insertFamilyId, {6} materialSteelOrganizationID, {7} materialSteelSpecificationID, {8}
        /// coatingID, {9} materialSteelID. Slot {5} takes insertFamilyId with a lowercase d, not
        /// insertFamilyID, and anchorTypeID is not among the arguments.
        /// </summary>
        public static DataSet LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors(int insertFamilyId, int anchorFamilyId, int anchorGroupId, int anchorTypeID, double nominalDiameter, int selectedHoleConditionId, int selectedDrillingMethodId, int insertFamilyID, int materialSteelOrganizationID, int materialSteelSpecificationID, int coatingID, int materialSteelID)
        {
            // This runs before string.Format, which has no format provider and so writes the
            // double nominalDiameter with the current culture's decimal separator. For 0.625 that
            // gives 0.625 under a period culture but 0,625 under a comma culture, and the SQL text
            // could not read the comma form as one number.
            ChangeDecimalSeperatorToPeriod();
            string selectStatement = string.Empty;
            // Only anchor group 2 is served here. Any other group skips the query and reaches the
            // exception at the end of the method.
            if (anchorGroupId == 2)
            {
                // DISTINCT removes the repeats produced by the approval, design type, brand and
                // specification joins; these add no columns but, as inner joins, still require
                // matching rows. The three temperature ranges are LEFT JOINs wrapped in COALESCE,
                // so an ACIChemical row without a second or third range still returns, with 0 in
                // those A_Temp columns. The coating test is OR'd with 1 = 1, so coatingID does not
                // narrow the rows. NominalDiameter is compared for exact equality with the
                // formatted double.
                return ExecuteQueryForDataSet(string.Format(@"SELECT DISTINCT
	                            ACIC.ID AS ACIChemicalID 
	                            ,ACIC.AnchorID
	                            ,ACIC.DrillBitID
	                            ,ACIC.BaseMaterialID
	                            ,ACIC.KcUncracked
	                            ,ACIC.KcCracked
	                            ,ACIC.SpacingMin
	                            ,ACIC.EdgeMin
	                            ,ACIC.EdgeMinReduced
	                            ,ACIC.AlphaSeismic
	                            ,ACIC.nExpUncr
	                            ,ACIC.nExpCr
	                            ,ACIC.TempRange1ID
	                            ,ACIC.ShortTermLF1
	                            ,ACIC.TempRange2ID
	                            ,ACIC.ShortTermLF2
	                            ,ACIC.TempRangeID3
	                            ,ACIC.ShortTermLF3
	                            ,ACICB.ID AS ACIChemicalBondID
	                            ,ACICB.ACIChemicalID
	                            ,ACICB.HoleConditionID
	                            ,ACICB.Phi
	                            ,ACICB.HefMin
	                            ,ACICB.HefMax
	                            ,ACICB.Category
	                            ,ACICB.TauUnCrackedT1
	                            ,ACICB.TauCrackedT1
	                            ,ACICB.TauUnCrackedT2
	                            ,ACICB.TauCrackedT2
	                            ,ACICB.TauUnCrackedT3
	                            ,ACICB.TauCrackedT3
	                            ,COALESCE(TR1.LongTermTemp,0)	AS A_TempLong1
	                            ,COALESCE(TR1.ShortTermTemp,0)	AS A_TempShort1
	                            ,COALESCE(TR2.LongTermTemp,0)	AS A_TempLong2
	                            ,COALESCE(TR2.ShortTermTemp,0)	AS A_TempShort2
	                            ,COALESCE(TR3.LongTermTemp,0)	AS A_TempLong3
	                            ,COALESCE(TR3.ShortTermTemp,0)	AS A_TempShort3
	                            ,MS.ID AS MaterialSteelID
	                            ,MS.MaterialClassID
	                            ,MS.SpecificationID
	                            ,MS.MaterialGrade
	                            ,MS.MaterialYield
	                            ,MS.MaterialUltimate
	                            ,MS.IsBrittle
	                            ,MS.MaterialID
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
	                            ,DB.NominalDiameter AS DrillBitNominalDiameter
	                            ,ACICLIL.AlphaSeismicV
	                            ,I.ID AS InsertId   
                                ,A.IsStandoffPermitted
                                ,A.IsClampingRequired
                                ,A.IsAnchorCrackApproved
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
								Where 
									AF.ID =  {0} AND
									AF.AnchorGroupId = {1}
									AND HC.ID = {2}
									AND DB.DrillingMethodID = {3}
									AND IG.NominalDiameter = {4}
									AND InsF.ID = {5} 
									AND S.OrganizationID = {6}
									AND S.ID = {7}
									AND (C.ID = {8} OR 1 = 1)
									AND Ms.ID = {9}
									", anchorFamilyId, anchorGroupId, selectedHoleConditionId, selectedDrillingMethodId, nominalDiameter, insertFamilyId, materialSteelOrganizationID, materialSteelSpecificationID, coatingID, materialSteelID));
            }

            // Reached for every anchorGroupId other than 2. It is a plain System.Exception, so a
            // handler must catch that base type to intercept it.
            throw new Exception("Invalid Method Call");
        }


        /// <summary>
        /// Using ACIChemicalId, InsertId, and holeconditionId get the additional properties.
        /// </summary>
        public static DataSet LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdID(int aciChemicalId, int insertId, int holeConditionId)
        {
            // Keeps the same call order as the other loaders, with this step placed before the
            // query text is built.
            ChangeDecimalSeperatorToPeriod();
            string selectStatement = string.Empty;

            // The Format arguments come in a different order from the signature: {0} is insertId,
            // {1} aciChemicalId and {2} holeConditionId, so reordering either list would swap
            // filters without any error. Coating, its specification and its organization are INNER
            // JOINs here, so an insert with no coating, or a coating without a specification,
            // returns no rows. The result carries AlphaSeismicV from the insert link and the
            // insert id as InsertID, but none of the anchor flag columns the family loaders
            // select.
            return ExecuteQueryForDataSet(string.Format(@"SELECT DISTINCT
								ACICL.ID AS ACIChemicalID 
								,ACICL.AnchorID
								,ACICL.DrillBitID
								,ACICL.BaseMaterialID
								,ACICL.KcUncracked
								,ACICL.KcCracked
								,ACICL.SpacingMin
								,ACICL.EdgeMin
								,ACICL.EdgeMinReduced
								,ACICL.AlphaSeismic
								,ACICL.nExpUncr
								,ACICL.nExpCr
								,ACICL.TempRange1ID
								,ACICL.ShortTermLF1
								,ACICL.TempRange2ID
								,ACICL.ShortTermLF2
								,ACICL.TempRangeID3
								,ACICL.ShortTermLF3
								,ACICB.ID AS ACIChemicalBondID
								,ACICB.ACIChemicalID
								,ACICB.HoleConditionID
								,ACICB.Phi
								,ACICB.HefMin
								,ACICB.HefMax
								,ACICB.Category
								,ACICB.TauUnCrackedT1
								,ACICB.TauCrackedT1
								,ACICB.TauUnCrackedT2
								,ACICB.TauCrackedT2
								,ACICB.TauUnCrackedT3
								,ACICB.TauCrackedT3
								,COALESCE(ACITau1.LongTermTemp,0)	AS A_TempLong1
								,COALESCE(ACITau1.ShortTermTemp,0)	AS A_TempShort1
								,COALESCE(ACITau2.LongTermTemp,0)	AS A_TempLong2
								,COALESCE(ACITau2.ShortTermTemp,0)	AS A_TempShort2
								,COALESCE(ACITau3.LongTermTemp,0)	AS A_TempLong3
								,COALESCE(ACITau3.ShortTermTemp,0)	AS A_TempShort3
								,MS.ID AS MaterialSteelID
								,MS.MaterialClassID
								,MS.SpecificationID
								,MS.MaterialGrade
								,MS.MaterialYield
								,MS.MaterialUltimate
								,MS.IsBrittle
								,MS.MaterialID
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
								,DB.NominalDiameter AS DrillBitNominalDiameter
								,ACICMIL.AlphaSeismicV
								,I.Id as InsertID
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
							Inner Join ACIChemicalBond ACICB ON ACICB.ACIChemicalID = ACICL.ID
							INNER JOIN HoleCondition HC ON HC.ID = ACICB.HoleConditionID
							LEFT JOIN ACITauTempRange ACITau1 ON ACITau1.ID = ACICL.TempRange1ID
							LEFT JOIN ACITauTempRange ACITau2 ON ACITau2.ID = ACICL.TempRange2ID
							LEFT JOIN ACITauTempRange ACITau3 ON ACITau3.ID = ACICL.TempRangeID3
							Where 
								I.Id = {0}
								AND ACICL.ID  = {1}
								AND HoleConditionID  = {2}
								", insertId, aciChemicalId, holeConditionId));




        }


        /// <summary>
        /// Returns cast-in-place bolt rows for one anchor family, nominal diameter, insert family,
        /// steel specification, coating and steel material. Embedment limits HefMin and HefMax come
        /// from ACICastInPlace, and no bond or temperature columns are returned. The placeholders
        /// map as {0} anchorFamilyId, {1} anchorGroupId, {2} nominalDiameter, {3} insertFamilyId,
        /// {4} materialSteelOrganizationID, {5} materialSteelSpecificationID, {6} coatingID, {7}
        /// materialSteelID. Slot {3} takes insertFamilyId, not insertFamilyId1.
        /// </summary>
        public static DataSet LoadInsertSizeAdditionalPropertiesForCastInPlaceBolt(int insertFamilyId1, int anchorFamilyId, int anchorGroupId, int anchorTypeID, double nominalDiameter, int insertFamilyId, int materialSteelOrganizationID, int materialSteelSpecificationID, int coatingID, int materialSteelID)
        {
            // Must stay before the Format call, because nominalDiameter, a double, is written into
            // the SQL text using the current culture.
            ChangeDecimalSeperatorToPeriod();
            string selectStatement = string.Empty;
            // Two guards must both pass: the group must be 3 and the family one of four listed
            // ids. A call with group 3 and family 21, for example, falls through both ifs to the
            // exception.
            if (anchorGroupId == 3)
            {
                // The four family ids are fixed in code, so serving another cast-in-place family
                // means adding its id to this condition.
                if (anchorFamilyId == 20 || anchorFamilyId == 36 || anchorFamilyId == 37 || anchorFamilyId == 38)
                {

                    // Coating is written as a LEFT JOIN, but the INNER JOIN on C.SpecificationID
                    // after it and the C.ID = {6} filter limit the rows. Only inserts whose
                    // coating id equals coatingID, and whose coating has a specification and
                    // organization, come back. DISTINCT removes repeats from the approval, design
                    // type and brand joins, which add no columns. The diameter test is exact
                    // equality against the formatted double, so 0.75 matches a stored 0.75 but not
                    // 0.7500001.
                    return ExecuteQueryForDataSet(string.Format(@"SELECT DISTINCT
                                 ACICIP.AnchorID
	                            ,ACICIP.BaseMaterialID 
	                            ,ACICIP.HefMax
	                            ,ACICIP.HefMin
	                            ,I.ID AS InsertID 
	                            ,MS.ID AS MaterialSteelID
	                            ,MS.MaterialClassID
	                            ,MS.SpecificationID
	                            ,MS.MaterialGrade
	                            ,MS.MaterialYield
	                            ,MS.MaterialUltimate
	                            ,MS.IsBrittle
	                            ,MS.MaterialID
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
                                ,A.IsStandoffPermitted
                                ,A.IsClampingRequired
                                ,A.IsAnchorCrackApproved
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
	                            INNER JOIN Specification CotSp ON CotSp.ID = C.SpecificationID
	                            INNER JOIN Organization OrgCotSp On OrgCotSp.ID = CotSp.OrganizationID
	                            INNER JOIN MaterialSteel MS ON Ms.ID = I.MaterialSteelID
	                            INNER JOIN Material M ON M.ID = MS.MaterialID
	                            INNER JOIN MaterialClass MC ON Mc.ID = M.MaterialClassID
	                            INNER JOIN MaterialCategory MatCat ON MatCat.ID = MC.MaterialCategoryID
	                            INNER JOIN Specification S ON S.ID = MS.SpecificationID 
	                            INNER JOIN Organization OrgSp ON OrgSp.ID = S.OrganizationID
	                            Where 
	                            AF.ID =  {0} AND
	                            AF.AnchorGroupId = {1}
	                            AND IG.NominalDiameter = {2}
	                            AND InsF.ID = {3} 
	                            AND S.OrganizationID = {4}
	                            AND S.ID = {5}
	                            AND C.ID = {6}
	                            AND Ms.ID = {7}	
								", anchorFamilyId, anchorGroupId, nominalDiameter, insertFamilyId, materialSteelOrganizationID, materialSteelSpecificationID, coatingID, materialSteelID));

                }
            }


            // Reached when anchorGroupId is not 3, or when the group is 3 but anchorFamilyId is
            // not one of 20, 36, 37 or 38.
            throw new Exception("Invalid Method Call");
        }

        #endregion
        #endregion
        #endregion
    }
}
