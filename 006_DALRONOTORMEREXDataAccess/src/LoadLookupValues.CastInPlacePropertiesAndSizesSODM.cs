#region Using directives

// System Namespaces
using System;
using System.Data;
using System.Data.SqlTypes;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;

#endregion

namespace DALRONO.TORMEREX.DataAccess
{
    public static partial class LoadLookupValues
    {
        #region public Methods
        public static DataSet LoadAdditionalPropertiesForCastInPlaceAnchorsSODM(int anchorFamilyID, int anchorGroupId,
           int anchorTypeID, int materialID, string anchorDisplaySize, int holeLocationId = 0)
        {

            // Runs first, before any query text is composed or executed. Both public methods in
            // this file start the same way.
            ChangeDecimalSeperatorToPeriod();
            string query = string.Empty;
            // Stays null unless the mechanical branch runs, which replaces it with the distinct
            // projection.
            DataTable atableDistinctRows = null;
            // "1 = 1" is always true, so when no hole location is requested the trailing AND {4}
            // in the WHERE clause keeps every row and does not leave a dangling AND. For example,
            // holeLocationId 0 leaves the filter as 1 = 1, while holeLocationId 5 makes it
            // ACIMM.HoleLocationID = 5.
            string holeLocationIDFilter = "1 = 1";
            if (holeLocationId != 0)
            {
                // The ID is an int, so it is written directly into the SQL text. It narrows rows
                // on the deck table's HoleLocationID column.
                holeLocationIDFilter = string.Format("ACIMM.HoleLocationID = {0}", holeLocationId);
            }
            // Only group 3 has a case here. Any other anchorGroupId skips the switch and reaches
            // the throw at the end of the method.
            switch (anchorGroupId)
            {
                case 3:
                    {
                        // The four excluded families are the slab families listed in
                        // TORMEREXTypes.AnchorFamilies. For them the else branch throws, so only
                        // the remaining group-3 families reach the query.
                        if (anchorFamilyID != (int)TORMEREXTypes.AnchorFamilies.ACIEleSlab
                           && anchorFamilyID != (int)TORMEREXTypes.AnchorFamilies.ACIEleSlabSladloc &&
                           anchorFamilyID != (int)TORMEREXTypes.AnchorFamilies.ACIEleSlabSlab &&
                           anchorFamilyID != (int)TORMEREXTypes.AnchorFamilies.ACIEleSlabSoloHD) //mechanical anchors
                        {
                            // Builds one SELECT over the anchor, mechanical, embedment and deck
                            // tables. The INNER JOINs drop any anchor lacking an approval link,
                            // brand link, connection style, material, embedment row or deck row.
                            // The insert chain is LEFT JOINed, so insert geometry columns are
                            // DBNull when no insert is linked. MaterialGrade, MaterialYield,
                            // MaterialUltimate and IsBrittle come from the insert's steel (MST),
                            // not the anchor's steel (MS), so they are also DBNull without an
                            // insert. Each single quote in the display size is doubled so it stays
                            // inside the quoted literal. A null size becomes an empty string,
                            // which matches only empty sizes.
                            query =
                                string.Format(@"SELECT  DISTINCT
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
								,3000 AS TestStrength --Hardcoded AS PER Business Requirement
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
                                ,ACIMM.CminF
                                ,ACIMM.HoleLocationID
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
								--,MS.MaterialGrade
								--,MS.MaterialYield
								--,MS.MaterialUltimate
								--,MS.IsBrittle
                                ,MST.MaterialGrade
								,MST.MaterialYield
								,MST.MaterialUltimate
								,MST.IsBrittle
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
                                ,Appr.ApprovalStartDate as IssuedDate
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
						AND AF.ID = {1}
						AND M.ID = {2}
						AND A.AnchorDisplaySize = '{3}'
						AND AB.IsAnchorBrandActive = 1
                        AND {4}
						", anchorGroupId, anchorFamilyID, materialID, (anchorDisplaySize ?? string.Empty).Replace("'", "''"), holeLocationIDFilter);


                            // Only the first table of the returned set is read. The view over it
                            // feeds the distinct projection below.
                            System.Data.DataView alookupView = new System.Data.DataView((ExecuteQueryForDataSet(query).Tables[0]));

                            // ToTable with true keeps one row per distinct combination of the
                            // listed columns and returns a new table holding only those columns,
                            // in this order. The many joins (approvals, brands, inserts, images)
                            // can repeat the same anchor data, and such repeats collapse into one
                            // row. The bare ID column from I.ID is left out because ImageId
                            // carries the same value. Every name here must be an alias produced by
                            // the SELECT above, so renaming an alias there means renaming it here
                            // too.
                            atableDistinctRows = alookupView.ToTable(true, new string[]
								{
								"AnchorID"
								, "AnchorFamilyID"
								,"AnchorGroupID"
								,"IsAnchorActive"
								,"IsPrePositioned"
								,"IsThroughFixtured"
								,"IsFlushMounted"
								,"IsStandoffPermitted"
								,"IsClampingRequired"
								,"IsAnchorCrackApproved"
								,"AnchorDiameter"
								,"InteractionExponet"
								,"IsInteractionSP"
								,"AnchorDiameterInsert"
								,"AnchorDiameterFixture"
								,"ConnectionStyleID"
								,"AnchorDisplaySize"
								,"ACIMechanicalEmbedmentID"
								,"ACIMechanicalID"
								,"EmbedmentNominal"
								,"EmbedmentEffective"
								,"HoleDepth"
								,"AnchorLength"
								,"AnchorLengthEffective"
								,"Category"
								,"Kuncr"
								,"Kcr"
								,"KCP"
								,"FutaN"
								,"Nsa"
								,"nExp"
								,"InstallationTorque"
								,"ACIMechanicalMaterial"
								,"FyaV"
								,"FutaV"
								,"TestStrength"
								,"BaseMaterialID"
								,"Hmin"
								,"Cmin"
								,"SminC"
								,"Smin"
								,"CminS"
								,"Cac"
								,"NpUncr"
								,"NpCr"
								,"NpEq"
								,"Vsa"
								,"VsaEq"
								,"Clearance"
                                ,"CminF"
                                ,"HoleLocationID"
								,"DrillBitID"
								,"SettingAccessoryID"
								,"MaterialID"
								,"MaterialSteelID"
								,"IsDuctile"
								,"AseN"
								,"AseV"
								,"PsiCN"
								,"PsiCP"
								,"Abrg"
								,"MaterialClassID"
								,"SpecificationID"
								,"MaterialGrade"
								,"MaterialYield"
								,"MaterialUltimate"
								,"IsBrittle"
								,"InsertGeometryID"
								,"InsertFamilyID"
								,"NominalDiameter"
								,"DisplayNominalDiameter"
								,"ThreadsPerInch"
								,"EffectiveSteelArea"
								,"DistanceF"
								,"DistanceFMin"
								,"DistanceFMax"
								,"DistanceC"
								,"DistanceCMin"
								,"DistanceCMax"
								,"DistanceH"
								,"DistanceHMin"
								,"DistanceHMax"
								,"DistanceAH"
								,"DistanceAD"
								,"BearingArea"
                                ,"AnchorBrandId"
								,"AnchorBrandName"
                                ,"Approval"
                                ,"IssuedDate"
                                ,"ApprovalEndDate"
                                ,"ImageId"
                                ,"OrganizationAbbreviation"
                                ,"MaterialType"
                                ,"MaterialClassName"



								});
                            // The table returned by ToTable belongs to no DataSet yet, so it can
                            // be added to this fresh one. Callers read the rows from Tables[0].
                            DataSet ds = new DataSet();
                            ds.Tables.Add(atableDistinctRows);
                            return ds;

                        }
                        else
                        {
                            // Reached by the four slab families within group 3.
                            throw new NotImplementedException();
                        }
                    }
            }
            // Reached for every anchorGroupId other than 3, because the switch has no other case.
            throw new NotImplementedException();
        }

        /*this function gets all anchor sizes for a particular type,group and family*/
        /*Gets Invoked when a user browses through anchors*/
        public static DataSet GetAnchorsizesForSelectedAnchorSODM(int anchorFamilyId,
            int anchorGroupId, int anchorTypeID, int materialID)
        {
            // Same first step as the property lookup above, taken before the switch chooses a
            // query.
            ChangeDecimalSeperatorToPeriod();
            string query = string.Empty;
            // Stays null for groups with no case, and that null is what the final return hands
            // back.
            DataSet ds = null;
            DataTable atableDistinctRows = null;
            // Groups 1 and 3 each run their own query and return a distinct table. Any other group
            // falls through with ds still null.
            switch (anchorGroupId)
            {
                case 1: //cast in place
                    {
                        // Group 1 is fixed in the SQL text, and the query also filters on family
                        // and material. There is no display-size filter, so the result spans every
                        // size of that family in that material. The same INNER JOINs as the
                        // property query apply, so an anchor appears only if it has approval,
                        // brand, mechanical, embedment and deck rows. The ORDER BY is commented
                        // out in the SQL, so the query does not fix the row order.
                        ds = ExecuteQueryForDataSet(string.Format(@"SELECT 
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
									INNER JOIN ACIMechanicalDeck ACIMM ON ACIMM.ACIMechanicalEmbedmentID = ACIME.ID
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
							AND AF.ID = {0}
							AND M.ID = {1}
							--ORDER BY AF.DisplayOrder", anchorFamilyId, materialID));

                        // The view wraps the first table of the raw result, which holds one row
                        // per join combination.
                        System.Data.DataView alookupView = new System.Data.DataView((ds.Tables[0]));

                        // The projection leaves out the raw Image column, so rows are compared on
                        // ImageId instead of image contents. Duplicates from repeated approvals,
                        // brands, embedments or inserts collapse, because none of their columns
                        // are listed. For example, one anchor size with two approvals and three
                        // embedments yields six raw rows but a single row here.
                        atableDistinctRows = alookupView.ToTable(true, new string[]
								{
								"AnchorFamilyID"
								,"AnchorFamilyName"
								,"AnchorGroupID"
								,"AnchorGroupName"
								,"AnchorTypeID"
								,"AnchorTypeName"
								,"ImageId"
								,"AnchorDiameterInsert"
								,"AnchorDiameter"
								,"InteractionExponet"
								,"IsInteractionSP"
								,"AnchorDiameterFixture"
								,"AnchorDisplaySize"
								,"ConnectionStyleID"
								,"MaterialID"

								});
                        // ds is reassigned to a new set holding only the projected table, so the
                        // raw result with its extra columns is not returned.
                        ds = new DataSet();
                        ds.Tables.Add(atableDistinctRows);
                        return ds;


                    }
                // Unlike group 1, this query filters on group and family only. Rows for every
                // material of the family come back, told apart by their MaterialID column.
                case 3: //mechanical anchors
                    {
                        // The group comes from the argument here instead of being fixed in the SQL
                        // text. The column list and joins match the group-1 query, so both cases
                        // return the same columns.
                        ds = ExecuteQueryForDataSet(string.Format(@"SELECT 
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
									INNER JOIN ACIMechanicalDeck ACIMM ON ACIMM.ACIMechanicalEmbedmentID = ACIME.ID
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
							--ORDER BY AF.DisplayOrder",
                            anchorGroupId, anchorFamilyId));

                        // Same view and distinct projection as the group-1 case, applied to this
                        // query's first table.
                        System.Data.DataView alookupView = new System.Data.DataView((ds.Tables[0]));

                        // The column list is identical to the group-1 case. Because material is
                        // not filtered in the query, one size offered in two materials gives two
                        // rows that differ only in MaterialID.
                        atableDistinctRows = alookupView.ToTable(true, new string[]
								{
								"AnchorFamilyID"
								,"AnchorFamilyName"
								,"AnchorGroupID"
								,"AnchorGroupName"
								,"AnchorTypeID"
								,"AnchorTypeName"
								,"ImageId"
								,"AnchorDiameterInsert"
								,"AnchorDiameter"
								,"InteractionExponet"
								,"IsInteractionSP"
								,"AnchorDiameterFixture"
								,"AnchorDisplaySize"
								,"ConnectionStyleID"
								,"MaterialID"

								});
                        // Returns a fresh set holding just the projected table, the same shape the
                        // group-1 case returns.
                        ds = new DataSet();
                        ds.Tables.Add(atableDistinctRows);
                        return ds;


                    }

            }
            // Reached only for groups other than 1 and 3, where ds is still null, so callers must
            // handle a null result.
            return ds;
        }



        #endregion


    }
}
