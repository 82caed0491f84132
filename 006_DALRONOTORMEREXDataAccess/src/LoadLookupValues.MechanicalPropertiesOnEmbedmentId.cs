/*
 * Loads one ACI mechanical embedment's anchor, embedment, base-material, steel, insert-geometry
 * and brand properties from the database and returns them in a new DataSet. The SQL text is filled
 * in with the embedment ID and run through the shared ExecuteQueryForDataSet helper. The first
 * result table is then reduced to distinct rows over a fixed column list. That reduced table
 * becomes the only table in the returned DataSet.
 */
using System.Data;
using System.Data.SqlClient;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.DataAccess
{
    public static partial class LoadLookupValues
    {


        /// <summary>
        /// Returns a DataSet with one table of distinct property rows for the given embedment. The
        /// table is empty when no row passes the joins and filters.
        /// </summary>
        public static DataSet LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentID(int aCIMechanicalEmbedmentID, int anchorBrandID)
        {
            // Runs before the query is built and executed, so whatever shared state it sets is
            // already in place when the result is read.
            ChangeDecimalSeperatorToPeriod();

            // Inner joins drop any embedment missing a matching row in a joined table, even in
            // tables with no selected columns, such as Organization or ConnectionStyle. The joins
            // to MaterialSteel and the insert chain are left joins, so their columns come back
            // null when no link exists. An anchor with two approvals or two brand links yields
            // several rows; DISTINCT merges only rows whose selected values all match.
            // IsInteractionSP and KCP are always returned as the constant 0.
            const string query = @"SELECT  DISTINCT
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
						AND ACIME.ID = {0}
						";
            // Only the embedment ID is substituted for the single {0} placeholder, so any literal
            // brace added to the SQL would have to be doubled. For example, an ID of 42 turns the
            // last filter into ACIME.ID = 42.
            var query1 = string.Format(query, aCIMechanicalEmbedmentID);
            var ds = LoadLookupValues.ExecuteQueryForDataSet(query1);
            // Takes the first result table; the helper must return at least one table or this
            // indexer throws.
            var dv = new DataView(ds.Tables[0]);
            // The true argument keeps only rows that are distinct across these columns, in this
            // order. AnchorBrandName is left out, so rows differing only in that column collapse
            // into one. Every name listed must exist in the query result, or ToTable throws.
            var additionalAnchorProperyTable = dv.ToTable(true, "AnchorID", "AnchorFamilyID", "AnchorGroupID", "IsAnchorActive", "IsPrePositioned", "IsThroughFixtured", "IsFlushMounted", "IsStandoffPermitted", "IsClampingRequired", "IsAnchorCrackApproved", "AnchorDiameter", "InteractionExponet", "IsInteractionSP", "AnchorDiameterInsert", "AnchorDiameterFixture", "ConnectionStyleID", "AnchorDisplaySize", "ACIMechanicalEmbedmentID", "ACIMechanicalID", "EmbedmentNominal", "EmbedmentEffective", "HoleDepth", "AnchorLength", "AnchorLengthEffective", "Category", "Kuncr", "Kcr", "KCP", "FutaN", "Nsa", "nExp", "InstallationTorque", "ACIMechanicalMaterial", "FyaV", "FutaV", "TestStrength", "BaseMaterialID", "Hmin", "Cmin", "SminC", "Smin", "CminS", "Cac", "NpUncr", "NpCr", "NpEq", "Vsa", "VsaEq", "Clearance", "DrillBitID", "SettingAccessoryID", "MaterialID", "MaterialSteelID", "IsDuctile", "AseN", "AseV", "PsiCN", "PsiCP", "Abrg", "MaterialClassID", "SpecificationID", "MaterialGrade", "MaterialYield", "MaterialUltimate", "IsBrittle", "InsertGeometryID", "InsertFamilyID", "NominalDiameter", "DisplayNominalDiameter", "ThreadsPerInch", "EffectiveSteelArea", "DistanceF", "DistanceFMin", "DistanceFMax", "DistanceC", "DistanceCMin", "DistanceCMax", "DistanceH", "DistanceHMin", "DistanceHMax", "DistanceAH", "DistanceAD", "BearingArea", "AnchorBrandId");
            // ToTable builds a table that belongs to no DataSet. A table still owned by another
            // DataSet could not be added here.
            var parentDataSet = new DataSet { Tables = { additionalAnchorProperyTable } };
            return parentDataSet;

        }
    }
}
