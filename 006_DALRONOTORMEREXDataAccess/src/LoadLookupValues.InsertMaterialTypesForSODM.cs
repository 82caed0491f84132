/*
 * Builds and runs one of three fixed SQL lookups, chosen by anchor group. Each lists the steel
 * material, coating and geometry rows available for an insert of a given family and nominal
 * diameter under an anchor family. Groups 1 and 3 go through the mechanical tables and require
 * embedment and deck rows, while group 2 goes through the chemical tables. Each query text is
 * built with string.Format and handed to ExecuteQueryForDataSet from the same partial class, and
 * the resulting DataSet is returned as is.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.SqlServerCe;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.DataAccess
{
    public static partial class LoadLookupValues
    {
        #region [Dataset for SODM[Tension and shear]]
        /// <summary>
        /// Returns the DataSet from the matching query, or null when anchorGroupId is not 1, 2 or
        /// 3. The column sets differ: groups 1 and 3 add IsBrittle, EffectiveSteelArea,
        /// MaterialUltimate and ThreadsPerInch, while group 2 adds InsertFamilyName and
        /// AnchorFamilyName instead, so callers must not assume one shape.
        /// </summary>
        public static DataSet LoadAllInsertMaterialTypesForSODM(int insertFamilyId, int anchorFamilyID, int anchorGroupId, int anchorTypeID, string anchorDisplaySize, double insertSize)
        {
            // Runs before any SQL text is built, because insertSize is a double that string.Format
            // writes into the query using the current culture, so the decimal separator decides
            // whether the literal reads as one number.
            ChangeDecimalSeperatorToPeriod();
            // Stays null when no branch matches, which is what the final return gives back.
            DataSet ds = null;
            // anchorDisplaySize only reaches the SQL inside a line starting with --. Turning
            // carriage returns and line feeds into spaces keeps the value on that comment line,
            // since a line break would end the comment and make the rest run as SQL. Null passes
            // through unchanged.
            string safeDisplaySize = anchorDisplaySize == null ? null : anchorDisplaySize.Replace("\r", " ").Replace("\n", " ");
            if (anchorGroupId == 1)
            {
                // Mechanical path. The inner joins to ACIMechanicalEmbedment and ACIMechanicalDeck
                // drop anchors lacking those rows, and DISTINCT collapses the repeats when one
                // anchor has several embedments or decks. ProductMaterial joins organization,
                // specification, coating, 'Grade', organization again and grade with spaces, and
                // ProductMaterialFilter is the same text without spaces: parts X, S, C, G give 'X
                // S C Grade X G' and 'XSCGradeXG'. Placeholder {1} appears only in the commented
                // filter, so display size does not narrow the result.
                ds = ExecuteQueryForDataSet(string.Format(@"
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
										,OMs.OrganizationAbbreviation + ' ' + MSS.SpecificationName + ' ' + C.CoatingDescription + ' ' + 'Grade' + ' ' + OMs.OrganizationAbbreviation + ' ' + Ms.MaterialGrade  AS ProductMaterial
										,OMs.OrganizationAbbreviation   + MSS.SpecificationName   + C.CoatingDescription   + 'Grade'   + OMs.OrganizationAbbreviation   + Ms.MaterialGrade  AS ProductMaterialFilter
										,OMs.ID AS MaterialSteelOrganizationID
										,MSS.ID AS MaterialSteelSpecificationID
										,C.ID   AS CoatingID
										,Ms.ID  AS MaterialSteelID
										,Ms.MaterialGrade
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
											--AND A.AnchorDisplaySize = '{1}' 
											AND IG.NominalDiameter = {2}     
											AND InsF.ID = {3}
											", anchorFamilyID, safeDisplaySize, insertSize, insertFamilyId));
                return ds;
            }
            else if (anchorGroupId == 2)
            {

                // Chemical path through ACIChemical and ACIChemicalInsertLink, with no embedment
                // or deck join. Placeholders are renumbered so {1} is insertSize and {2} is
                // insertFamilyId, and anchorDisplaySize is not passed at all.
                ds = ExecuteQueryForDataSet(string.Format(@"SELECT DISTINCT
								InsF.ID AS InsertFamilyId
								,InsF.InsertFamilyName
								,Af.ID AS AnchorFamilyId
								,Af.AnchorFamilyName
								,IG.DisplayNominalDiameter
								,IG.NominalDiameter As NominalDiameter
								,DB.NominalDiameter AS DrillHoleSize
								,Ms.MaterialYield 
								,DB.LengthMax
								,OMs.OrganizationAbbreviation + ' ' + MSS.SpecificationName + ' ' + C.CoatingDescription + ' ' + 'Grade' + ' ' + OMs.OrganizationAbbreviation + ' ' + Ms.MaterialGrade  AS ProductMaterial
								,OMs.OrganizationAbbreviation   + MSS.SpecificationName   + C.CoatingDescription   + 'Grade'   + OMs.OrganizationAbbreviation   + Ms.MaterialGrade  AS ProductMaterialFilter
								,OMs.ID AS MaterialSteelOrganizationID
								,MSS.ID AS MaterialSteelSpecificationID
								,C.ID   AS CoatingID
								,Ms.ID  AS MaterialSteelID
								,Ms.MaterialGrade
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
								Where AF.ID =  {0}
								AND AF.AnchorGroupId = 2 -- For Adhesive
								AND IG.NominalDiameter = {1}     
								AND InsF.ID = {2}   
								", anchorFamilyID, insertSize, insertFamilyId));

                return ds;
            }
            else if (anchorGroupId == 3)
            {

                // Same joins and columns as the group 1 query, but the group id is formatted in as
                // {1}, shifting the rest: {3} is insertSize and {4} is insertFamilyId. Reordering
                // the arguments without renumbering the placeholders would compare the diameter
                // against the wrong value.
                ds = ExecuteQueryForDataSet(string.Format(@"SELECT DISTINCT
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
													,OMs.OrganizationAbbreviation + ' ' + MSS.SpecificationName + ' ' + C.CoatingDescription + ' ' + 'Grade' + ' ' + OMs.OrganizationAbbreviation + ' ' + Ms.MaterialGrade  AS ProductMaterial
													,OMs.OrganizationAbbreviation   + MSS.SpecificationName   + C.CoatingDescription   + 'Grade'   + OMs.OrganizationAbbreviation   + Ms.MaterialGrade  AS ProductMaterialFilter
													,OMs.ID AS MaterialSteelOrganizationID
													,MSS.ID AS MaterialSteelSpecificationID
													,C.ID   AS CoatingID
													,Ms.ID  AS MaterialSteelID
													,Ms.MaterialGrade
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
															--AND A.AnchorDisplaySize = '{2}' 
															AND IG.NominalDiameter = {3}     
															AND InsF.ID = {4}
												", anchorFamilyID, anchorGroupId, safeDisplaySize, insertSize, insertFamilyId));
                return ds;
            }
            // Reached only for group ids other than 1, 2 and 3, returning null without running any
            // query.
            return ds;
        }

        #endregion [Dataset for SODM[Tension and shear]]
    }
}
