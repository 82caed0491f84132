/*
 * Loads engineering properties for one mechanical anchor selection, returned as a DataSet holding
 * one table, from a database reached through ExecuteQueryForDataSet. Each of the two methods
 * formats the caller's IDs and display size into a fixed SQL SELECT and runs it. It then trims the
 * result to a fixed list of columns, dropping duplicate rows. The first method reads
 * ACIMechanicalMaterial rows and can narrow them by base material and steel grade. The second
 * reads ACIMechanicalDeck rows instead, fills several columns with constants or NULL, and adds
 * approval, image, deck and material name columns; both call ChangeDecimalSeperatorToPeriod first
 * and handle only the mechanical anchor group.
 */
using System.Data;

namespace DALRONO.TORMEREX.DataAccess
{
    public static partial class LoadLookupValues
    {
        /// <summary>
        /// Returns one table of the distinct embedment and material combinations that match a
        /// family, material, display size and base material, optionally narrowed to one steel
        /// grade. Throws NotImplementedException for any group other than mechanical anchors.
        /// </summary>
        public static DataSet LoadAdditionalPropertiesForMechanicalAnchors(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int anchorBrandID = 1, int designType = 2, int baseMaterialID = 1, string materialGrade = "")
        {
            // Runs before any value is formatted into the query text, as in the deck variant
            // below.
            ChangeDecimalSeperatorToPeriod();

            // A base material ID of 0 is treated as the default 1. A caller passing 0 therefore
            // gets the same filter, ACIMM.BaseMaterialID = 1, as one that omits the argument.
            if (baseMaterialID == 0)
            {
                baseMaterialID = 1;
            }

            // Always-true placeholder that keeps the fixed AND {5} slot at the end of the WHERE
            // clause valid SQL. An empty, null or whitespace grade yields AND 1 = 1 and filters
            // nothing.
            var materialGradeFilter = "1 = 1";
            if (!string.IsNullOrWhiteSpace(materialGrade))
            {
                // Single quotes are doubled so they stay inside the SQL string literal; for
                // example a grade of GR'5 becomes ACIMMS.MaterialGrade = 'GR''5'. MaterialSteel is
                // LEFT JOINed, so an anchor with no steel record has a NULL grade, fails this
                // comparison and is dropped once a grade is given.
                materialGradeFilter = string.Format("ACIMMS.MaterialGrade = '{0}'", materialGrade.Replace("'", "''"));
            }

            // Stays null unless the mechanical branch runs, and only that branch returns.
            DataTable dtEmbedment = null;
            // Only this group is handled. The query below also fixes AG.ID = 1 in its WHERE
            // clause, independent of anchorGroupId.
            if (anchorGroupId == (int)AnchorGroupEnum.MECHANICAL_ANCHOR)
            {
                #region "Mechanical Anchors"

                // The INNER JOINs drop any anchor that lacks an approval link, a design type with
                // a linked specification, the organizations behind both, a brand link, a
                // connection style, an ACIMechanical record with embedment and material rows, a
                // base material, or a material and class. The LEFT JOINs keep anchors without a
                // drill bit, setting accessory, steel or insert, leaving those columns NULL.
                // Several approvals or design types for one anchor yield rows identical in every
                // selected column, which DISTINCT collapses. A null display size is matched as the
                // empty string, and quotes in it are doubled. Only the first result table is used.
                var dataView = new DataView(ExecuteQueryForDataSet(string.Format(@"SELECT  DISTINCT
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
								,ACIMMS.MaterialClassID
								,ACIMMS.SpecificationID
								,ACIMMS.MaterialGrade
								,ACIMMS.MaterialYield
								,ACIMMS.MaterialUltimate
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
						AND ACIMMat.ID = {2}
						AND A.AnchorDisplaySize = '{3}'
						--AND AB.ID = {4}
						AND AB.IsAnchorBrandActive = 1
                        AND {5}
						", baseMaterialID, anchorFamilyID, materialID,
                        (anchorDisplaySize ?? string.Empty).Replace("'", "''"), anchorBrandID, materialGradeFilter)).Tables[0]);

                // ToTable(true, ...) keeps only the listed columns and removes rows that are equal
                // across all of them. AnchorBrandName is selected but not listed, so two rows that
                // differ only in brand name merge into one. Each name must match a query column
                // alias exactly, or the call throws.
                dtEmbedment = dataView.ToTable(true, "AnchorID", "AnchorFamilyID", "AnchorGroupID", "IsAnchorActive", "IsPrePositioned", "IsThroughFixtured",
"IsFlushMounted", "IsStandoffPermitted", "IsClampingRequired", "IsAnchorCrackApproved",
 "AnchorDiameter",
"InteractionExponet", "IsInteractionSP", "AnchorDiameterInsert", "AnchorDiameterFixture", "ConnectionStyleID", "AnchorDisplaySize",
"ACIMechanicalEmbedmentID", "ACIMechanicalID", "EmbedmentNominal", "EmbedmentEffective", "HoleDepth", "AnchorLength", "AnchorLengthEffective", "Category",
"Kuncr", "Kcr", "KCP", "FutaN", "Nsa", "nExp",
"InstallationTorque", "ACIMechanicalMaterial", "FyaV", "FutaV", "TestStrength", "BaseMaterialID",
"Hmin", "Cmin", "SminC", "Smin", "CminS", "Cac", "NpUncr", "NpCr", "NpEq", "Vsa", "VsaEq", "Clearance",
"DrillBitID", "SettingAccessoryID", "MaterialID", "MaterialSteelID",
"IsDuctile", "AseN", "AseV", "PsiCN", "PsiCP", "Abrg",
"MaterialClassID", "SpecificationID", "MaterialGrade", "MaterialYield", "MaterialUltimate", "IsBrittle",
"InsertGeometryID", "InsertFamilyID", "NominalDiameter", "DisplayNominalDiameter", "ThreadsPerInch", "EffectiveSteelArea",
"DistanceF", "DistanceFMin", "DistanceFMax",
"DistanceC", "DistanceCMin", "DistanceCMax",
"DistanceH", "DistanceHMin", "DistanceHMax",
"DistanceAH", "DistanceAD", "BearingArea",
"AnchorBrandId");

                // ToTable returns a new table that no DataSet owns, so it can be added here;
                // callers find it at Tables[0].
                var ds = new DataSet { Tables = { dtEmbedment } };
                return ds;

                #endregion "Mechanical Anchors"
            }
            // Reached for every anchorGroupId other than mechanical anchors.
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Deck variant of the loader above. It reads embedment values from ACIMechanicalDeck and
        /// has no base material or grade filter, so rows for every base material come back. It also
        /// extends the column list with HoleLocationID, DeckSize, the approval number and dates,
        /// the image ID, the approving organization's abbreviation, and the material type and class
        /// name.
        /// </summary>
        public static DataSet LoadAdditionalPropertiesForMechanicalAnchorsSODM(int anchorFamilyID, int anchorGroupId, int anchorTypeID, int materialID, string anchorDisplaySize, int anchorBrandID = 1)
        {
            ChangeDecimalSeperatorToPeriod();
            DataTable dtEmbedment = null;
            // Same group guard as above; any other group falls through to the throw.
            if (anchorGroupId == (int)AnchorGroupEnum.MECHANICAL_ANCHOR)
            {
                #region "Mechanical Anchors"

                var dataView = new DataView(ExecuteQueryForDataSet(string.Format(@"SELECT  DISTINCT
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
								,0  AS FyaV 
								,0 AS FutaV   
								,3000 AS TestStrength -- Hardcoded AS PER Business Requirement
								,ACIMM.BaseMaterialID
								,ACIMM.Hmin
								,ACIMM.Cmin
								,ACIMM.SminC
								,NULL AS Smin --,ACIMM.Smin
								,NULL AS CminS--,ACIMM.CminS
								,NULL AS Cac--,ACIMM.Cac
								,ACIMM.NpUncr
								,ACIMM.NpCr
								,ACIMM.NpEq
								,ACIMM.Vsa
								,ACIMM.VsaEq
								,ACIMM.Clearance
                                ,ACIMM.HoleLocationID
                                ,ACIMM.DeckSize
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
								,MS.MaterialGrade
								--,MS.MaterialYield
								--,MS.MaterialUltimate
                                ,MSL.MaterialYield
								,MSL.MaterialUltimate
								,MSL.IsBrittle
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
                                ,I.ID
								,Appr.ApprovalReportNumber as Approval
            					,Appr.ApprovalStartDate as ApprovalStartDate
								,Appr.ApprovalEndDate
            					,I.ID AS ImageId
            					,OC.OrganizationAbbreviation
								,M.MaterialType
								,MC.MaterialClassName                                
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
                               ---------------INSERT JOINS---------------------------------------------------------
								LEFT JOIN [Insert] IST ON IST.ID = ACIMIL.InsertID
								LEFT JOIN InsertGeometry IGY ON IGY.ID = IST.InsertGeometryID
								LEFT JOIN InsertFamily InsFY ON InsFY.ID = IGY.InsertFamilyID
								LEFT JOIN Coating CT ON CT.ID = IST.CoatingID
								LEFT JOIN Specification CotSp ON CotSp.ID = CT.SpecificationID
								LEFT JOIN Organization OrgCotSp On OrgCotSp.ID = CotSp.OrganizationID
								LEFT JOIN MaterialSteel MSL ON MSL.ID = IST.MaterialSteelID
								LEFT JOIN Material ML ON ML.ID = MSL.MaterialID
								LEFT JOIN MaterialClass MCS ON MCS.ID = ML.MaterialClassID
								LEFT JOIN MaterialCategory MatCat ON MatCat.ID = MCS.MaterialCategoryID
								LEFT JOIN Specification S ON S.ID = MSL.SpecificationID 
								LEFT JOIN Organization OrgSp ON OrgSp.ID = S.OrganizationID
								LEFT JOIN [IMAGE] IMG ON IMG.ID = InsFY.ImageID
						Where AG.ID = 1
						AND AF.ID = {0}
						AND M.ID = {1}
						AND A.AnchorDisplaySize = '{2}'
						--AND AB.ID = {3}
						AND AB.IsAnchorBrandActive = 1
						", anchorFamilyID, materialID, (anchorDisplaySize ?? string.Empty).Replace("'", "''"), anchorBrandID)).Tables[0]);

                // Same distinct projection as the first method, plus the deck, approval, image and
                // material name columns. Approval and its dates are kept, so an anchor with two
                // approvals stays as two rows instead of collapsing. AnchorBrandName and the plain
                // ID column are dropped.
                dtEmbedment = dataView.ToTable(true, "AnchorID", "AnchorFamilyID", "AnchorGroupID", "IsAnchorActive", "IsPrePositioned", "IsThroughFixtured",
                "IsFlushMounted", "IsStandoffPermitted", "IsClampingRequired", "IsAnchorCrackApproved",
                 "AnchorDiameter",
                "InteractionExponet", "IsInteractionSP", "AnchorDiameterInsert", "AnchorDiameterFixture", "ConnectionStyleID", "AnchorDisplaySize",
                "ACIMechanicalEmbedmentID", "ACIMechanicalID", "EmbedmentNominal", "EmbedmentEffective", "HoleDepth", "AnchorLength", "AnchorLengthEffective", "Category",
                "Kuncr", "Kcr", "KCP", "FutaN", "Nsa", "nExp",
                "InstallationTorque", "ACIMechanicalMaterial", "FyaV", "FutaV", "TestStrength", "BaseMaterialID",
                "Hmin", "Cmin", "SminC", "Smin", "CminS", "Cac", "NpUncr", "NpCr", "NpEq", "Vsa", "VsaEq", "Clearance",
                "DrillBitID", "SettingAccessoryID", "MaterialID", "MaterialSteelID",
                "IsDuctile", "AseN", "AseV", "PsiCN", "PsiCP", "Abrg",
                "MaterialClassID", "SpecificationID", "MaterialGrade", "MaterialYield", "MaterialUltimate", "IsBrittle",
                "InsertGeometryID", "InsertFamilyID", "NominalDiameter", "DisplayNominalDiameter", "ThreadsPerInch", "EffectiveSteelArea",
                "DistanceF", "DistanceFMin", "DistanceFMax",
                "DistanceC", "DistanceCMin", "DistanceCMax",
                "DistanceH", "DistanceHMin", "DistanceHMax",
                "DistanceAH", "DistanceAD", "BearingArea",
                "AnchorBrandId", "HoleLocationID", "DeckSize", "Approval",
                "ApprovalStartDate", "ApprovalEndDate", "ImageId", "OrganizationAbbreviation", "MaterialType", "MaterialClassName");

                // Returned the same way, as the only table of a new DataSet.
                var ds = new DataSet { Tables = { dtEmbedment } };
                return ds;

                #endregion "Mechanical Anchors"
            }
            // Reached for every group other than mechanical anchors.
            throw new System.NotImplementedException();
        }
    }
}
