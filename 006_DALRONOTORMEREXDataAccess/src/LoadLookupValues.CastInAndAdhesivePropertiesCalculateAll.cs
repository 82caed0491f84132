/*
 * Fetches the extra properties for one chosen anchor family, brand, display size and steel, and
 * returns each result as a DataSet. Both methods first call ChangeDecimalSeperatorToPeriod. They
 * then splice their arguments straight into SQL text with string.Format, doubling single quotes in
 * the display size, and pass that text to ExecuteQueryForDataSet. The cast-in method picks one of
 * two queries from the anchor group and family. The adhesive method always runs a single query
 * over the chemical bond tables. Both are static members of the partial LoadLookupValues class and
 * keep no state of their own between calls.
 */
using System;
using System.Data;

namespace DALRONO.TORMEREX.DataAccess
{
    public static partial class LoadLookupValues
    {
       
        /// <summary>
        /// Returns the cast-in-place properties for one anchor selection. Which arguments matter
        /// depends on the branch taken. The insert branch binds family, brand, display size, anchor
        /// type and insert steel, and leaves out the base material. The other group-3 branch binds
        /// group, base material, family, insert steel and the anchor's display size, and leaves out
        /// brand, anchor type and embedment. A caller changing one of these parameters should check
        /// which query actually reads it.
        /// </summary>
        public static DataSet LoadAdditionalPropertiesForCastInPlaceBoltAnchorsCalculateAll(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int anchorBrandID, double Embedement, int baseMaterialId)
        {
            // string.Format renders the double arguments with the current culture, so this call is
            // made before any query text is built. Moving it after the Format calls would build
            // the SQL under whatever culture was active before.
            ChangeDecimalSeperatorToPeriod();

            // Stays empty when neither branch below matches, which is every call whose
            // anchorGroupId is not 3. That empty text is still passed to ExecuteQueryForDataSet at
            // the end of the method.
            string Query = string.Empty;

            // The two conditions split group 3 into two disjoint sets by family ID, so at most one
            // branch runs. For example, group 3 with family 36 takes this branch, and group 3 with
            // family 12 takes the else-if. Group 2 with family 20 matches neither and leaves Query
            // empty. The family list is written out in both conditions, so adding a family to one
            // test without changing the other would let a family fall into both or into neither.
            if (anchorGroupId == 3 &&
                    (anchorFamilyID == 20 || anchorFamilyID == 36 || anchorFamilyID == 37 || anchorFamilyID == 38))
            {
                // Insert-based cast-in-place query. Coating, its specification and organization
                // are LEFT joined, so an insert with no coating, or whose coating has no
                // specification row, still appears. DISTINCT collapses the repeats produced by
                // the approval, design-type and brand link tables. Only active brands and active
                // families are returned, and the group is fixed to 3 in the SQL as well as in the
                // branch test. Placeholders map as {0} family, {1} brand, {2} display size, {4}
                // anchor type and {5} insert steel. The ordinal {3} is still passed in, so the
                // argument list keeps its positions.
                Query = string.Format(@"SELECT DISTINCT
                                Af.ID AS AnchorFamilyID,
                                Af.AnchorGroupID,
                                Af.AnchorTypeID,
                                AB.ID AS AnchorBrandID,
                                 ACICIP.AnchorID
                                ,ACICIP.BaseMaterialID 
                                ,ACICIP.HefMax
                                ,ACICIP.HefMin
                                ,ACICPIL.InsertID 
                                ,MS.ID AS MaterialSteelID
                                ,MS.MaterialClassID
                                ,MS.SpecificationID
                                ,S.SpecificationName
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
                                ,Appr.ApprovalReportNumber as Approval
                                ,Appr.ApprovalStartDate as IssuedDate
                                ,Appr.ApprovalEndDate
                                ,IMG.ID AS ImageId
                                ,ApprOrg.OrganizationAbbreviation
                                ,M.MaterialType
                                ,MC.MaterialClassName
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
                            LEFT JOIN [IMAGE] IMG ON IMG.ID = AF.ImageID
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
            	AF.ID = {0}
            	AND AF.AnchorGroupId = 3
            	AND AB.ID={1}
            	AND AB.IsAnchorBrandActive = 1
            	AND AF.IsAnchorFamilyActive = 1
            	AND IG.DisplayNominalDiameter = '{2}'
            	--AND IG.NominalDiameter={3}
            	AND AType.ID = {4}
            	AND Ms.ID = {5}
            	", anchorFamilyID, anchorBrandID, (anchorDisplaySize ?? string.Empty).Replace("'", "''"), Embedement, anchorTypeID, materialID);
            }
            else if (anchorFamilyID != 20 && anchorFamilyID != 36 && anchorFamilyID != 37 && anchorFamilyID != 38 && anchorGroupId == 3)
            {
                // Mechanical-anchor query that reads embedment and per-base-material rows from
                // ACIMechanical, ACIMechanicalEmbedment and ACIMechanicalMaterial. Insert data is
                // LEFT joined. Because the WHERE clause tests MST.ID, only anchors linked to an
                // insert with that steel come back. IsInteractionSP and KCP are fixed at 0. Yield,
                // ultimate and brittleness come from the insert's steel (MST), while grade comes
                // from the anchor's own steel (MS). Placeholders map as {0} group, {1} base
                // material, {2} family, {3} insert steel and {4} display size, and the size is
                // compared with A.AnchorDisplaySize rather than the insert geometry.
                Query = string.Format(@"SELECT  DISTINCT
								A.ID AS AnchorID 
								,A.AnchorFamilyID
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
								,ACIML.DrillBitID
								,ACIML.SettingAccessoryID
								,ACIML.MaterialID
								,ACIML.MaterialSteelID
								,ACIML.IsDuctile
								,ACIML.AseN
								,ACIML.AseV
								,ACIML.PsiCN
								,ACIML.PsiCP
								,ACIML.Abrg
								,MS.MaterialClassID
								,MS.SpecificationID
                                ,MST.IsBrittle
								,MST.MaterialUltimate
								,MST.MaterialYield
								,MS.MaterialGrade
								--,MS.MaterialYield
								--,MS.MaterialUltimate
								--,MS.IsBrittle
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
                                ,Appr.ApprovalReportNumber as Approval
            	                ,Appr.ApprovalStartDate as IssuedDate
                                ,Appr.ApprovalEndDate
            	                ,I.ID AS ImageId
            	                ,OC.OrganizationAbbreviation
                                ,M.MaterialType
                                ,MC.MaterialClassName
                                ,MSS.SpecificationName
                                ,A.IsStandoffPermitted
                                ,A.IsClampingRequired
                                ,A.IsAnchorCrackApproved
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
                                            ---------------INSERT JOINS---------------------------------------------------------
                                            LEFT JOIN [Insert] INST ON INST.ID = ACIMIL.InsertID
                                            LEFT JOIN InsertGeometry IGY ON IGY.ID = INST.InsertGeometryID
                                            LEFT JOIN InsertFamily InsFY ON InsFY.ID = IGY.InsertFamilyID
                                            LEFT JOIN Coating CT ON CT.ID = INST.CoatingID
                                            LEFT JOIN Specification CotSp ON CotSp.ID = CT.SpecificationID
                                            LEFT JOIN Organization OrgCotSp On OrgCotSp.ID = CotSp.OrganizationID
                                            LEFT JOIN MaterialSteel MST ON MST.ID = INST.MaterialSteelID
                                            LEFT JOIN Material ML ON ML.ID = MST.MaterialID
                                            LEFT JOIN MaterialClass MCS ON MCS.ID = ML.MaterialClassID
                                            LEFT JOIN MaterialCategory MatCat ON MatCat.ID = MCS.MaterialCategoryID
                                            LEFT JOIN Specification S ON S.ID = MS.SpecificationID 
                                            LEFT JOIN Organization OrgSp ON OrgSp.ID = S.OrganizationID
                                            LEFT JOIN [IMAGE] IMG ON IMG.ID = InsF.ImageID
								Where AG.ID = {0}
						AND ACIMM.BaseMaterialID = {1}
						AND AF.ID = {2}
						AND MST.ID = {3}
						AND A.AnchorDisplaySize = '{4}'
						AND AB.IsAnchorBrandActive = 1", anchorGroupId, baseMaterialId, anchorFamilyID, materialID, (anchorDisplaySize ?? string.Empty).Replace("'", "''"));
            }

            // Both branches end here, so the group-3 queries and the empty text for other groups
            // go through the same ExecuteQueryForDataSet call. The returned DataSet is whatever
            // that call builds from the text.
            return ExecuteQueryForDataSet(Query);
        }

        /// <summary>
        /// Returns adhesive-anchor properties for one family, group, insert steel, display size and
        /// brand. The Embedment value selects bond rows by exact equality with ACICB.HefMin, so it
        /// has to match a stored minimum embedment exactly; a value between two stored minimums
        /// returns no rows. Unlike the cast-in method, the group comes from the caller instead of
        /// being fixed in the SQL.
        /// </summary>
        public static DataSet LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAll(int anchorFamilyId, int anchorGroupId, int materialID, string anchorDisplaySize, int anchorBrandID, double Embedment)
        {
            // Needed here because Embedment is a double inserted into the SQL as {5}. If it were
            // formatted with a comma separator, 3.5 would reach the query as 3,5 and the HefMin
            // comparison would no longer be one number.
            ChangeDecimalSeperatorToPeriod();

            // Placeholders map as {0} family, {1} group, {2} insert steel, {3} display size, {4}
            // brand and {5} HefMin. Single quotes in the size are doubled, so a size of 5/8'
            // reaches SQL as 5/8''. The three temperature ranges are LEFT joined and wrapped in
            // COALESCE, so a chemical row whose TempRange2ID matches no ACITauTempRange row still
            // appears, with A_TempLong2 and A_TempShort2 both 0 instead of null. Insert, geometry
            // and steel joins are INNER, so anchors without an insert link are dropped.
            // ApprovalReportNumber is selected under two aliases, Approval and
            // ApprovalReportNumber, so readers using either column name find it.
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
                                        ,S.SpecificationName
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
		                                ,Img.ID AS ImageId
		                                ,Appr.ApprovalEndDate AS ApprovalEndDate
		                                ,Appr.ApprovalReportNumber AS ApprovalReportNumber
		                                ,Appr.ApprovalReportTitle AS ApprovalReportTitle
		                                ,Appr.ApprovalStartDate AS ApprovalStartDate
		                                ,Appr.OrganizationID
		                                ,Appr.ApprovalReportNumber as Approval 
		                                ,ApprOrg.OrganizationAbbreviation
                                        ,M.MaterialType
                                        ,MC.MaterialClassName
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
									AF.ID =  {0} 
									AND AF.AnchorGroupId = {1}																									
									AND Ms.ID = {2}
									AND IG.DisplayNominalDiameter='{3}'
									AND AB.ID={4}
									AND ACICB.HefMin={5}
									"
									, anchorFamilyId, anchorGroupId, materialID, (anchorDisplaySize ?? string.Empty).Replace("'", "''"), anchorBrandID, Embedment));
        }
    }
}
