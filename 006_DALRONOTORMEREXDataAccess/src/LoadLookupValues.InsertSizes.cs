/*
 * Builds insert-size lookup queries for an anchor family, runs them through ExecuteQueryForDataSet
 * and returns the DataSet that call gives back. Each of the three public loaders first calls
 * ChangeDecimalSeperatorToPeriod. It then picks one SQL statement by anchor group id and, for the
 * cast-in-place group, also by anchor family id, and fills the placeholders with string.Format.
 * Display sizes go through QuoteSqlText before they are placed between single quotes, while
 * integer ids are formatted in directly. The columns of a result depend on the branch taken, so a
 * caller must know which group and family it asked for. LoadAllInsertSizesForSODM and
 * LoadAllInsertSizesForCBP return null for groups they do not handle, while
 * LoadAllInsertInsertSizesForCIPB throws.
 */
using System;
using System.Data;

namespace DALRONO.TORMEREX.DataAccess
{
    public static partial class LoadLookupValues
    {
        /// <summary>
        /// This method retrieves requested values from the Anchor family lookup table
        /// </summary>
        public static DataSet LoadAllInsertSizesForSODM(int insertFamilyId, int anchorFamilyId,int anchorGroupId,int anchorTypeID, string anchorDisplaySize)
        {
            // This is called before the statement is formatted, so that any decimal text produced
            // while building SQL uses a period.
            ChangeDecimalSeperatorToPeriod();
            // The statement starts empty and is filled only inside a branch. It is executed inside
            // that same branch, so the empty string is never sent to the database.
            string sqlStatementsForVolume = string.Empty;
            // Group 2 has no branch in this method, so an adhesive request gets null here even
            // though LoadAllInsertSizesForCBP does have a group 2 query.
            DataSet dataset = null;
            // Group 1 matches a literal value in the SQL. The cast-in-place branch passes the
            // group id as a parameter instead.
            if (anchorGroupId == 1)
            {
                // Every join here is inner. Anchors that lack a coating, steel specification,
                // drill bit, embedment or deck row are left out of the result.
                sqlStatementsForVolume = string.Format(@"
									SELECT DISTINCT
									InsF.ID AS InsertFamilyId
									,Af.ID AS AnchorFamilyId
									,IG.DisplayNominalDiameter
									,IG.NominalDiameter As NominalDiameter
									,DB.NominalDiameter AS DrillHoleSize
									--,Ms.MaterialYield 
									,DB.LengthMax
									--,OMs.OrganizationAbbreviation + ' ' + MSS.SpecificationName + ' ' + C.CoatingDescription + ' ' + 'Grade' + ' ' + OMs.OrganizationAbbreviation + ' ' + Ms.MaterialGrade  AS ProductMaterial
									--,OMs.OrganizationAbbreviation   + MSS.SpecificationName   + C.CoatingDescription   + 'Grade'   + OMs.OrganizationAbbreviation   + Ms.MaterialGrade  AS ProductMaterialFilter
									FROM 
									Anchor A
									Inner join Anchorfamily Af on a.AnchorFamilyID = Af.ID
									Inner join ACIMechanical ACIM ON ACIM.AnchorID = A.ID
									Inner Join ACIMechanicalInsertLink ACIMLIL ON ACIMLIL.ACIMechanicalID = ACIM.ID
									Inner Join [Insert] I ON ACIMLIL.InsertID = I.ID
									Inner Join InsertGeometry IG ON IG.ID = I.InsertGeometryID
									Inner Join InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
									Inner join Coating C ON C.ID = I.CoatingID
									Inner join Specification SC ON SC.ID = C.SpecificationID
									Inner join Organization OC ON OC.ID = SC.OrganizationID
									Inner Join MaterialSteel Ms ON Ms.ID = I.MaterialSteelID
									Inner join Specification MSS ON MSS.ID = Ms.SpecificationID
									Inner join Organization OMs ON OMs.ID = MSS.OrganizationID
									Inner Join DrillBit DB ON DB.ID = ACIM.DrillBitID
									INNER JOIN ACIMechanicalEmbedment ACIME ON ACIME.ACIMechanicalID = ACIM.ID
									INNER JOIN [ACIMechanicalDeck] ACIMD ON ACIMD.ACIMechanicalEmbedmentID = ACIME.ID
									Where AF.ID = {0}
											AND AF.AnchorGroupId = 1
											AND A.AnchorDisplaySize = '{1}'
											", 
									anchorFamilyId, QuoteSqlText(anchorDisplaySize));
                // The result has six columns: InsertFamilyId, AnchorFamilyId,
                // DisplayNominalDiameter, NominalDiameter, DrillHoleSize and LengthMax. DISTINCT
                // keeps one row per size and drill bit pair, so a size drilled with two different
                // bits gives two rows.
                dataset = ExecuteQueryForDataSet(sqlStatementsForVolume);
            }
            else if (anchorGroupId == (int)TORMEREXConstants.AnchorGroup.CastInPlace)
            {
                // Joins and columns are the same as in group 1, so both branches return the same
                // six columns. Because the group id is formatted in as {1}, the display size moves
                // to {2}. A display size of 3/8 gives A.AnchorDisplaySize = '3/8'. A null display
                // size stays null after QuoteSqlText, and string.Format writes null as empty text,
                // so the filter becomes = '' and matches only anchors with an empty display size.
                sqlStatementsForVolume = string.Format(@"SELECT DISTINCT
									InsF.ID AS InsertFamilyId
									,Af.ID AS AnchorFamilyId
									,IG.DisplayNominalDiameter
									,IG.NominalDiameter As NominalDiameter
									,DB.NominalDiameter AS DrillHoleSize
									--,Ms.MaterialYield 
									,DB.LengthMax
									--,OMs.OrganizationAbbreviation + ' ' + MSS.SpecificationName + ' ' + C.CoatingDescription + ' ' + 'Grade' + ' ' + OMs.OrganizationAbbreviation + ' ' + Ms.MaterialGrade  AS ProductMaterial
									--,OMs.OrganizationAbbreviation   + MSS.SpecificationName   + C.CoatingDescription   + 'Grade'   + OMs.OrganizationAbbreviation   + Ms.MaterialGrade  AS ProductMaterialFilter
									FROM 
									Anchor A
									Inner join Anchorfamily Af on a.AnchorFamilyID = Af.ID
									Inner join ACIMechanical ACIM ON ACIM.AnchorID = A.ID
									Inner Join ACIMechanicalInsertLink ACIMLIL ON ACIMLIL.ACIMechanicalID = ACIM.ID
									Inner Join [Insert] I ON ACIMLIL.InsertID = I.ID
									Inner Join InsertGeometry IG ON IG.ID = I.InsertGeometryID
									Inner Join InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
									Inner join Coating C ON C.ID = I.CoatingID
									Inner join Specification SC ON SC.ID = C.SpecificationID
									Inner join Organization OC ON OC.ID = SC.OrganizationID
									Inner Join MaterialSteel Ms ON Ms.ID = I.MaterialSteelID
									Inner join Specification MSS ON MSS.ID = Ms.SpecificationID
									Inner join Organization OMs ON OMs.ID = MSS.OrganizationID
									Inner Join DrillBit DB ON DB.ID = ACIM.DrillBitID
									INNER JOIN ACIMechanicalEmbedment ACIME ON ACIME.ACIMechanicalID = ACIM.ID
									INNER JOIN [ACIMechanicalDeck] ACIMD ON ACIMD.ACIMechanicalEmbedmentID = ACIME.ID
									Where AF.ID = {0}
											AND AF.AnchorGroupId = {1}
											AND A.AnchorDisplaySize = '{2}'
											",
                                        anchorFamilyId, anchorGroupId, QuoteSqlText(anchorDisplaySize));
                // A query that matches nothing still gives back whatever DataSet
                // ExecuteQueryForDataSet returns, not the null used for an unhandled group.
                dataset = ExecuteQueryForDataSet(sqlStatementsForVolume);
            }
            // The result is null unless one of the two branches ran.
            return dataset;
        }
        /// <summary>
        /// This method retrieves requested values from the Anchor family lookup table
        /// </summary>
        public static DataSet LoadAllInsertSizesForCBP(int insertFamilyId, int anchorFamilyId,int anchorGroupId,int anchorTypeID, string anchorDisplaySize)
        {
            // The decimal separator is set before formatting, just as in the other loaders in this
            // class.
            ChangeDecimalSeperatorToPeriod();
            // As in the SODM loader, the statement is filled and executed inside the same branch,
            // so the empty value never reaches the database.
            string sqlStatementsForVolume = string.Empty;
            // It stays null unless group 1, group 2 or the cast-in-place group is requested.
            DataSet dataset = null;
            // Groups other than 1, 2 and cast-in-place match no branch and return null.
            if (anchorGroupId == 1)
            {
                // Drill bit and insert tables are LEFT JOINed, so an anchor with no insert link
                // still yields a row with null insert columns. The inner joins on approval, design
                // type, brand and connection style drop anchors that lack any of those rows.
                sqlStatementsForVolume = string.Format(@"
									SELECT DISTINCT
	                                InsF.ID AS InsertFamilyId
	                                ,Af.ID AS AnchorFamilyId
	                                ,IG.DisplayNominalDiameter
	                                ,IG.NominalDiameter As NominalDiameter
	                                ,DB.NominalDiameter AS DrillHoleSize
	                                ,DB.LengthMax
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
									Where AF.ID = {0}
											AND AF.AnchorGroupId = 1
											AND A.AnchorDisplaySize = '{1}'
											",
									anchorFamilyId, QuoteSqlText(anchorDisplaySize));
                // DrillHoleSize and LengthMax come from the LEFT JOINed DrillBit table, so they
                // can be DBNull in the DataSet for an anchor with no drill bit, and readers must
                // check for that. DISTINCT merges the many approval, brand and base-material rows
                // the joins produce into one row per insert size and drill bit.
                dataset = ExecuteQueryForDataSet(sqlStatementsForVolume);
            }
            else if (anchorGroupId == 2)
            {
                // The chemical-group query filters by insert family instead of display size. Its
                // columns differ from the other groups: it adds the family names and has no drill
                // hole size or length.
                sqlStatementsForVolume = string.Format(@"SELECT DISTINCT
							InsF.ID AS InsertFamilyId
							,InsF.InsertFamilyName
							,Af.ID AS AnchorFamilyId
							,Af.AnchorFamilyName
							,IG.DisplayNominalDiameter
							,IG.NominalDiameter As NominalDiameter
							FROM 
							Anchor A
								Inner join Anchorfamily Af on a.AnchorFamilyID = Af.ID
								Inner join ACIChemical ACICL ON ACICL.AnchorID = A.ID
								Inner Join ACIChemicalInsertLink ACICMIL ON ACICMIL.ACIChemicalID = ACICL.ID
								Inner Join [Insert] I ON ACICMIL.InsertID = I.ID
								Inner Join InsertGeometry IG ON IG.ID = I.InsertGeometryID
								Inner Join InsertFamily InsF ON InsF.ID = IG.InsertFamilyID
								--Inner join Coating C ON C.ID = I.CoatingID
								--Inner join Specification SC ON SC.ID = C.SpecificationID
								--Inner join Organization OC ON OC.ID = SC.OrganizationID
								--Inner Join MaterialSteel Ms ON Ms.ID = I.MaterialSteelID
								--Inner join Specification MSS ON MSS.ID = Ms.SpecificationID
								--Inner join Organization OMs ON OMs.ID = MSS.OrganizationID
								--Inner Join DrillBit DB ON DB.ID = ACICL.DrillBitID
								--Inner join ACIChemicalBond ACICB ON ACICB.ACIChemicalID = ACICL.ID
								--Inner join HoleCondition HC ON HC.ID = ACICB.HoleConditionID
									Where AF.ID =  {0}
									AND AF.AnchorGroupId = {1} 
									ANd InsF.ID = {2}",
                                                    anchorFamilyId, anchorGroupId, insertFamilyId);
                // The group id is formatted in here and is 2 in this branch. Every active join is
                // inner, so only inserts linked to an ACIChemical record of this family and insert
                // family appear. The result has InsertFamilyId, InsertFamilyName, AnchorFamilyId,
                // AnchorFamilyName, DisplayNominalDiameter and NominalDiameter.
                dataset = ExecuteQueryForDataSet(sqlStatementsForVolume);
            }
            else if (anchorGroupId == (int)TORMEREXConstants.AnchorGroup.CastInPlace)
            {
                // Cast-in-place families split two ways. The four listed ids read the
                // cast-in-place link tables. Every other family goes through the mechanical link
                // tables with fixed zero drill values.
                switch (anchorFamilyId)
                {
                    // LoadAllInsertInsertSizesForCIPB lists the same four ids and throws for any
                    // other family. Together the two lists decide which families are read through
                    // the ACICastInPlace link tables.
                    case 20:
                    case 36:
                    case 37:
                    case 38:
                        {
                            // This query filters only by family and the fixed group 3, never by
                            // display size. It also returns every insert size of the family,
                            // together with material yield and two material text columns.
                            sqlStatementsForVolume = string.Format(@"SELECT DISTINCT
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
									--Inner Join DrillBit DB ON DB.ID = ACICIP.DrillBitID
									Where AF.ID =  {0}
									AND AF.AnchorGroupId = 3 -- For CastInPlace",
                                                anchorFamilyId);
                            // The result has InsertFamilyName, AnchorFamilyName, MaterialYield,
                            // ProductMaterial and ProductMaterialFilter but no DrillHoleSize or
                            // LengthMax, so code that reads those two columns must know this
                            // branch ran. ProductMaterial joins organization abbreviation A,
                            // specification S, coating C and grade G as "A S C Grade A G".
                            // ProductMaterialFilter joins the same parts with no spaces, as
                            // "ASCGradeAG".
                            dataset = ExecuteQueryForDataSet(sqlStatementsForVolume);
                            // Leaving the switch here returns the DataSet from this branch.
                            break;
                        }
                    // Every other family id reaches this branch, including ids with no rows. Those
                    // give an empty result from the query rather than null from the method.
                    default:
                        {
                            // Zero is returned for DrillHoleSize and LengthMax so that the columns
                            // match the other insert-size queries. A caller reading those columns
                            // gets 0 here, not a drill bit value.
                            sqlStatementsForVolume = string.Format(@"
								SELECT DISTINCT
	                                InsF.ID AS InsertFamilyId
	                                ,Af.ID AS AnchorFamilyId
	                                ,IG.DisplayNominalDiameter
	                                ,IG.NominalDiameter As NominalDiameter
	                                ,0 AS DrillHoleSize
	                                ,0 AS LengthMax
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
									Where AF.ID = {0}
											AND AF.AnchorGroupId = {1}
											AND A.AnchorDisplaySize = '{2}'
                                            AND Af.IsAnchorFamilyActive = 1
		                                    AND  AB.IsAnchorBrandActive = 1
                                            AND AG.ID = 3
											",
                                                anchorFamilyId, anchorGroupId, QuoteSqlText(anchorDisplaySize));
                            // Besides matching the passed group, the row's group must also have
                            // AG.ID = 3, and both the family and its brand must be flagged active
                            // with 1. An inactive family or brand therefore gives no rows here,
                            // while the group 1 query above does not check those flags.
                            dataset = ExecuteQueryForDataSet(sqlStatementsForVolume);
                            // The DataSet from this branch becomes the method's result after the
                            // switch.
                            break;
                        }
                }
            }
            // The result is null when no branch ran.
            return dataset;
        }
        /// <summary>
        /// This method retrieves requested values from the Anchor family lookup table
        /// </summary>
        public static DataSet LoadAllInsertInsertSizesForCIPB(int insertFamilyId, int anchorFamilyID,int anchorGroupId)
        {
            // It runs before the group check, so it takes effect even on the paths that throw.
            ChangeDecimalSeperatorToPeriod();
            // Only the listed-family case sets this value. The query runs once after the switch
            // instead of inside the case.
            string sqlStatementsForVolume = string.Empty;

            // Only cast-in-place requests get a query. Any other group throws, so callers never
            // receive a null result from this method.
            if (anchorGroupId == (int)TORMEREXConstants.AnchorGroup.CastInPlace) //CastInPlaceBolt
            {
                // Only the four family ids listed below have a cast-in-place query here. Any other
                // family id reaches the default branch and throws, even when the group is
                // cast-in-place.
                switch (anchorFamilyID)
                {
                    // These are the same four family ids as in LoadAllInsertSizesForCBP. Any
                    // family id not listed here goes to the default branch and throws.
                    case 20:
                    case 36:
                    case 37:
                    case 38:
                        {
                            // Inner joins on steel, material and organization drop any insert
                            // with no such rows; coating and its specification are LEFT joins,
                            // so an insert without a coating stays. Unlike the other cast-in-place
                            // queries, this one filters by insert family and not by display size.
                            sqlStatementsForVolume = string.Format(@"
									SELECT DISTINCT
										InsF.ID AS InsertFamilyId
										,Af.ID AS AnchorFamilyId
										,IG.DisplayNominalDiameter
										,IG.NominalDiameter As NominalDiameter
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
									Where AF.ID = {0}
											AND AF.AnchorGroupId = {1}
											AND InsF.ID = {2}
											",
                                                anchorFamilyID, anchorGroupId, insertFamilyId);
                            // Leaving the switch with the statement set leads to the single
                            // ExecuteQueryForDataSet call below.
                            break;
                        }
                    // No query is built or run on this path, so no database call happens before
                    // the exception.
                    default:
                        {
                            // This throw is for a cast-in-place group with an unlisted family. The
                            // throw after the if block covers the wrong group, and both use the
                            // same message.
                            throw new InvalidOperationException("This method should only be called for CastInPlaceBolt");
                        }
                }
                // Reached only after the switch has set the statement, because the default branch
                // throws first.
                return ExecuteQueryForDataSet(sqlStatementsForVolume);
            }
            // Any group other than cast-in-place ends here before anything is formatted or
            // executed, so a caller must check the group first or catch InvalidOperationException.
            throw new InvalidOperationException("This method should only be called for CastInPlaceBolt");
        }

        /// <summary>
        /// Doubles single quotes so that a text value can be placed inside a quoted SQL literal
        /// </summary>
        private static string QuoteSqlText(string value)
        {
            // A null value stays null. Each single quote becomes two, so that "O'Neil" becomes
            // "O''Neil" inside '...'.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
