/*
 * Loads lookup data for the PIR screens from the lookup database: anchor families with their
 * approvals and brands, insert families, materials and sizes, stored images with a placeholder
 * fallback, localized labels and error messages, design methods, topography types and a table's
 * revision version. Most methods call ChangeDecimalSeperatorToPeriod first, pass SQL text (inline
 * or from QueryBuilder) to ExecuteQueryForDataSet and return the DataSet unchanged. A few reshape
 * the result. The anchor selector keeps distinct rows in a fresh DataSet, and LoadImage
 * substitutes the placeholder when LoadImageOnImageId returns null. The label loaders build
 * dictionaries and throw when empty, and GetVersion falls back to 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Shared;
using ApplicationException = System.ApplicationException;
using System.Windows.Forms;
using DALRONO.TORMEREX.Logging;

namespace DALRONO.TORMEREX.DataAccess
{
	public static partial class LoadLookupValues
	{
		/// <summary>
		/// Loads the Anchor families for PIR.
		/// </summary>
		/// <returns></returns>
		public static DataSet GetAnchorsForPIRAnchorSelector(AnchorTypes anchorType)
		{

			// Called before the query is run, as in most query methods here; LoadDesignMethods and
			// the placeholder loaders do not call it.
			ChangeDecimalSeperatorToPeriod();

			string query = string.Empty;
			DataSet anchorDataSet = null;
			// Holds the projected, de-duplicated rows that replace the raw query table before
			// returning.
			DataTable distinctAnchorDataTable = null;

			// SdsAnchorPIR and TormerexChemAnchorPIR leave anchorDataSet null, so callers get null for
			// those types; Unknown and any unlisted value take the default query.
			switch (anchorType) {
				case AnchorTypes.SdsAnchorPIR:
					break;

				case AnchorTypes.AciChemAnchorPIR:
					
					// The text has no format items, so String.Format returns it unchanged. Most
					// joined tables contribute no columns; they only restrict which anchors count.
					// Each row is one family, approval and brand combination, so a family with two
					// approvals comes back twice. ImageID is NULL when the family has no image,
					// because Image is reached by a LEFT JOIN.
					anchorDataSet = ExecuteQueryForDataSet(String.Format(@"SELECT DISTINCT
                                                     AF.ID AS AnchorFamilyID
                                                    ,AF.AnchorFamilyName
                                                    ,AType.ID AS AnchorTypeID
                                                    ,AType.AnchorTypeName
                                                    ,Img.[ID] AS ImageID
                                                    ,Appr.ID AS ApprovalID
                                                    ,Appr.ApprovalReportNumber
                                                    ,Appr.ApprovalReportTitle
                                                    ,Appr.ApprovalStartDate
                                                    ,Appr.ApprovalEndDate
                                                    ,ApprOrg.OrganizationAbbreviation
                                                    ,AB.AnchorBrandName
                                                    FROM
                                                    Anchor A
	                                                    INNER JOIN Anchorfamily AF on a.AnchorFamilyID = Af.ID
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
	                                                     INNER JOIN ACIChemicalPIR ACIPIR ON ACIPIR.AnchorID = A.ID
	                                                     INNER JOIN ACIChemicalPIRInsertLink ACICPITIL ON ACICPITIL.ACIChemicalPIRID = ACIPIR.ID
                                                         INNER JOIN DrillBit DB ON DB.ID = ACIPIR.DrillBitID
	                                                     INNER JOIN DrillingMethod DM ON DM.ID = DB.DrillingMethodID
	                                                    ---------------INSERT JOINS---------------------------------------------------------
	                                                    INNER JOIN [Insert] I ON I.ID = ACICPITIL.InsertID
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
	                                                    LEFT JOIN  [Image] Img ON Img.ID = AF.ImageID
	                                                    WHERE
	                                                      AF.IsAnchorFamilyActive = 1
	                                                      AND  AB.IsAnchorBrandActive = 1 
								        "));
					// Requires the query result to contain at least one table, since Tables[0] is
					// read without a check.
					DataView view = new DataView(anchorDataSet.Tables[0]);
					// ToTable(true, ...) keeps one row per distinct combination of the listed
					// columns and drops any other columns. The names must match the SQL aliases,
					// so renaming an alias in the query means renaming it here as well.
					distinctAnchorDataTable = view.ToTable(true, "AnchorFamilyID", "AnchorFamilyName", "AnchorTypeID", "AnchorTypeName", "ImageId", "ApprovalID", "ApprovalReportNumber", "ApprovalReportTitle", "ApprovalStartDate", "ApprovalEndDate", "OrganizationAbbreviation","AnchorBrandName");
					// The table made by ToTable belongs to no DataSet, so it can be added to a new
					// one; callers then find the distinct rows as Tables[0], and the raw result is
					// discarded.
					anchorDataSet = new DataSet();
					anchorDataSet.Tables.Add(distinctAnchorDataTable);
					break;

				case AnchorTypes.TormerexChemAnchorPIR:
					break;

				// Unknown and every value not matched above fall through to the same query as the
				// ACI case.
				case AnchorTypes.Unknown:
				default :
					// Same joins and filters as the ACI case. Every INNER JOIN means a family only
					// appears if it has at least one approval, brand, drill bit and insert.
					anchorDataSet = ExecuteQueryForDataSet(@"SELECT  DISTINCT
                                     AF.ID AS AnchorFamilyID
                                    ,AF.AnchorFamilyName
                                    ,AType.ID AS AnchorTypeID
                                    ,AType.AnchorTypeName
                                    ,Img.[ID] AS ImageID
                                    ,Appr.ID AS ApprovalID
                                    ,Appr.ApprovalReportNumber
                                    ,Appr.ApprovalReportTitle
                                    ,Appr.ApprovalStartDate
                                    ,Appr.ApprovalEndDate
                                    ,ApprOrg.OrganizationAbbreviation
                                    ,AB.AnchorBrandName
                                    FROM 
	                                    Anchor A
	                                    INNER JOIN Anchorfamily AF on a.AnchorFamilyID = Af.ID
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
	                                     INNER JOIN ACIChemicalPIR ACIPIR ON ACIPIR.AnchorID = A.ID
	                                     INNER JOIN ACIChemicalPIRInsertLink ACICPITIL ON ACICPITIL.ACIChemicalPIRID = ACIPIR.ID
                                         INNER JOIN DrillBit DB ON DB.ID = ACIPIR.DrillBitID
	                                     INNER JOIN DrillingMethod DM ON DM.ID = DB.DrillingMethodID
	                                    ---------------INSERT JOINS---------------------------------------------------------
	                                    INNER JOIN [Insert] I ON I.ID = ACICPITIL.InsertID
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
	                                    LEFT JOIN  [Image] Img ON Img.ID = AF.ImageID
	                                    WHERE
	                                      AF.IsAnchorFamilyActive = 1
	                                      AND  AB.IsAnchorBrandActive = 1 ");
					// Same projection and wrap as the ACI branch, so both branches return
					// identical column sets.
					DataView viewTormerex = new DataView(anchorDataSet.Tables[0]);
					distinctAnchorDataTable = viewTormerex.ToTable(true, "AnchorFamilyID", "AnchorFamilyName", "AnchorTypeID", "AnchorTypeName", "ImageId", "ApprovalID", "ApprovalReportNumber", "ApprovalReportTitle", "ApprovalStartDate", "ApprovalEndDate", "OrganizationAbbreviation", "AnchorBrandName");
					anchorDataSet = new DataSet();
					anchorDataSet.Tables.Add(distinctAnchorDataTable);
					break;

			}


			// Null for the two empty cases; otherwise a DataSet holding only the distinct table.
			return anchorDataSet;

		}

		/// <summary>
		/// Loads the placeholder image.
		/// </summary>
		public static Byte[] LoadPlaceholderImage()
		{
			string query = string.Empty;

			// The path is built by concatenation, so it resolves to Images\Placeholder.png under
			// whatever folder GetApplicationFolder returns; Image.FromFile throws if the file is
			// absent or not a readable image.
			string path = Utilities.GetApplicationFolder();

            Image placeholderImage = Image.FromFile(path + @"\Images\Placeholder.png");

            // Write it out to a MemoryStream
			using (MemoryStream mStream = new MemoryStream())
			{
				// Re-encodes the PNG as JPEG, so callers receive JPEG bytes rather than the file's
				// own bytes.
				placeholderImage.Save(mStream, ImageFormat.Jpeg);
				// ToArray copies the stream contents into a new array, so the returned bytes stay
				// valid after the using block disposes the stream.
				return mStream.ToArray();
			}

		}

		/// <summary>
		/// Loads the image, falling back to the placeholder image.
		/// </summary>
		public static Byte[] LoadImage(int imageID, string tableName = "Image")
		{
			// Null means the DataSet was not usable, the row was missing or the cell was not a
			// byte array; any of these selects the placeholder path below.
			Byte[] buffer = LoadImageOnImageId(imageID, tableName);
			if (buffer != null)
			{
				return buffer;
			}

			string path = Utilities.GetApplicationFolder();

            // The fallback works like LoadPlaceholderImage: the placeholder file is loaded from
            // the Images folder and re-encoded as JPEG.
            Image placeholderImage = Image.FromFile(path + @"\\Images\\Placeholder.png");

            // Write it out to a MemoryStream
			using (MemoryStream mStream = new MemoryStream())
			{
				placeholderImage.Save(mStream, ImageFormat.Jpeg);
				return mStream.ToArray();
			}

		}


		/// <summary>
		/// Load Image Method takes Image id as parameter
		/// </summary>
		/// <param name="imageID"></param>
		/// <returns></returns>
		public static Byte[] LoadImageOnImageId(int imageID, string tableName = "Image")
		{
			// Table name and ID are concatenated into the SQL text, so tableName must name a table
			// with ID and [Image] columns; for imageID 42 and the default table the query reads
			// Select [Image] From Image Where ID = 42.
			ChangeDecimalSeperatorToPeriod();

			// Create the query
			string query = "Select [Image] From " + tableName + " Where ID = " + imageID;

			// Execute the query
			DataSet anchorDataSet = ExecuteQueryForDataSet(query);
			Byte[] result;
			// The first cell is read only when Utilities.IsDataSetUsable accepts the result;
			// otherwise the method returns null directly.
			if (Utilities.IsDataSetUsable(anchorDataSet))
			{
				try
				{
					// Reads row 0, column 0. A NULL image arrives as DBNull and the cast throws
					// InvalidCastException, which the catch turns into null; a missing row is
					// handled the same way.
					result = (Byte[])anchorDataSet.Tables[0].Rows[0][0];
				}
				catch (Exception)
				{
					result = null;
				}
			}
			else
				return null;
			// Non-null only when the cell held a byte array, which is what LoadImage checks to
			// decide on the fallback.
			return result;
		}


		/// <summary>
		/// Loads all the associations between insert families and insert materials
		/// </summary>
		public static DataSet LoadAllInsertMaterialForPIR(int familyID)
		{
			ChangeDecimalSeperatorToPeriod();

			// The family ID is handed to QueryBuilder, which produces the localized query text.
			return ExecuteQueryForDataSet(QueryBuilder.GetLoadAllInsertMaterialForPIRLocalizedQuery(familyID));
		}

		/// <summary>
		/// Loads the insert sizes based on family id and specification id.
		/// </summary>
		public static DataSet LoadAllInsertSizesOnFamilyIdSpecificationID(int familyID, string productMaterial)
		{

			ChangeDecimalSeperatorToPeriod();

			// Returns one row per distinct size entry of the family, ordered by bar diameter, with
			// familyID placed into the WHERE clause by String.Format. Unlike the anchor selector
			// query, the coating specification and its organization are INNER JOINs, so inserts
			// without a coating specification are left out. ProductMaterial joins organization,
			// specification, coating specification and grade with spaces: for example, ABC, X1, C2
			// and 60 give "ABC X1, C2 Grade 60". ProductMaterialFilter drops most of those spaces,
			// giving "ABCX1, C2Grade60".
			return
				ExecuteQueryForDataSet(string.Format(@"SELECT DISTINCT
                                        Af.ID AS FamilyId
                                        ,Af.AnchorFamilyName
                                        ,A.AnchorDisplaySize AS DisplayNominalDiameter
                                        ,ACIPIR.BarDiameter As NominalDiameter
                                        ,ACIPIR.CCMin
                                        ,DB.NominalDiameter AS DrillHoleSize
                                        ,Ms.MaterialYield 
                                        ,DB.LengthMax
                                        ,OrgSp.OrganizationAbbreviation + ' ' + S.SpecificationName + ', ' + CotSp.SpecificationName + ' ' + 'Grade' + ' ' + Ms.MaterialGrade  AS ProductMaterial
                                        ,OrgSp.OrganizationAbbreviation + S.SpecificationName + ', ' + CotSp.SpecificationName + 'Grade' + Ms.MaterialGrade AS ProductMaterialFilter
                                        FROM 
                                        Anchor A
	                                        INNER JOIN Anchorfamily AF on a.AnchorFamilyID = Af.ID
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
	                                        INNER JOIN ACIChemicalPIR ACIPIR ON ACIPIR.AnchorID = A.ID
	                                        INNER JOIN ACIChemicalPIRInsertLink ACICPITIL ON ACICPITIL.ACIChemicalPIRID = ACIPIR.ID
	                                        INNER JOIN DrillBit DB ON DB.ID = ACIPIR.DrillBitID
	                                        INNER JOIN DrillingMethod DM ON DM.ID = DB.DrillingMethodID
	                                        ---------------INSERT JOINS---------------------------------------------------------
	                                        INNER JOIN [Insert] I ON I.ID = ACICPITIL.InsertID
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
	                                        LEFT JOIN  [Image] Img ON Img.ID = AF.ImageID
	                                        WHERE
	                                          AF.IsAnchorFamilyActive = 1
	                                          AND  AB.IsAnchorBrandActive = 1 
	                                          AND Af.ID  = {0}
                                           Order by ACIPIR.BarDiameter", familyID));
		}

		/// <summary>
		/// Gets all the Insert Families.
		/// </summary>
		public static DataSet GetAllInsertFamilies()
		{
			ChangeDecimalSeperatorToPeriod();

			// Returns every InsertFamily row, unfiltered and unordered, with ID aliased as
			// InsertFamilyID.
			return
				ExecuteQueryForDataSet(
					"SELECT ID AS [InsertFamilyID],InsertFamilyName AS [InsertFamilyName] FROM InsertFamily");
		}

		/// <summary>
		/// Gets all the Insert materials based on the Insert Family Id
		/// </summary>
		public static DataSet GetAllInsertMaterialOnFamilyId(int insertFamilyID)
		{
			// DISTINCT means a material type used by several inserts of the family is listed once;
			// the family ID goes into the WHERE clause through String.Format.
			ChangeDecimalSeperatorToPeriod();

			// Inserts are joined through their geometry, so the materials returned are those of
			// the inserts whose geometry belongs to the family.
			return
				ExecuteQueryForDataSet(string.Format(@"SELECT DISTINCT
									MType.MaterialTypeName as InsertMaterialName
									,MType.ID AS InsertMaterialID
									FROM InsertFamily InsF
									INNER JOIN InsertGeometry IG ON IG.InsertFamilyID = InsF.ID
									INNER JOIN [Insert] Ins ON Ins.InsertGeometryID = IG.ID
									INNER JOIN MaterialSteel Mat ON Mat.ID = Ins.MaterialSteelID
									INNER JOIN MaterialType MType ON MType.ID = Mat.MaterialtypeID 
									WHERE
										Insf.ID = {0}
									", insertFamilyID));
		}

		/// <summary>
		/// Gets the base materials.
		/// </summary>
		internal static DataSet GetBaseMaterials()
		{
			ChangeDecimalSeperatorToPeriod();

			// The query text comes from QueryBuilder, and the result is returned without
			// post-processing.
			return ExecuteQueryForDataSet(QueryBuilder.GetBaseMaterialsLocalizedQuery());
		}

		/// <summary>
		/// Executes the query for the Localized Labels For the TORMEREX Program
		/// </summary>
		/// <returns>Dictionary<string, string></returns>
		internal static Dictionary<string, string> LoadAllLocalizedLabels(Cultures currentCulture)
		{
			ChangeDecimalSeperatorToPeriod();

			// Built fresh on each call and handed to the caller.
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			try
			{
				DataSet localizedLabelTable = ExecuteQueryForDataSet(QueryBuilder.GetLocalizedLabelsQuery(currentCulture));

				if (Utilities.IsDataSetUsable(localizedLabelTable))
				{
					foreach (DataRow localizedLabel in localizedLabelTable.Tables[0].AsEnumerable())
					{
						// Dictionary.Add throws ArgumentException on a repeated LabelName, and
						// that exception leaves the method through the catch below. DBNull values
						// become empty strings through ToString.
						dictionary.Add(localizedLabel["LabelName"].ToString(), localizedLabel["LabelLocalName"].ToString());
					}
				}

				// Covers both an unusable DataSet and a table with zero rows, so callers never
				// receive an empty dictionary.
				if (dictionary.Count < 1)
				{
					throw new ApplicationException("Unable to Load Localized Labels.");
				}
			}
			catch (Exception exp)
			{
				// Every failure, including the ApplicationException above, is passed on to the
				// caller; nothing is logged here.
				throw exp;
			}
			return dictionary;
		}

		/// <summary>
		/// Executes the query for the Localized Error Messages For the TORMEREX Program
		/// </summary>
		/// <returns>Dictionary<string, string></returns>
		internal static Dictionary<string, string> LoadAllLocalizedErrorMessages(Cultures currentCulture)
		{
			ChangeDecimalSeperatorToPeriod();

			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			try
			{
				DataSet localizedLabelTable = ExecuteQueryForDataSet(QueryBuilder.GetLocalizedErrorMessagesQuery(currentCulture));

				if (Utilities.IsDataSetUsable(localizedLabelTable))
				{
					foreach (DataRow localizedLabel in localizedLabelTable.Tables[0].AsEnumerable())
					{
						// Same rules as the label loader: a repeated ErrorMessageName throws, and
						// DBNull values become empty strings.
						dictionary.Add(localizedLabel["ErrorMessageName"].ToString(), localizedLabel["ErrorMessageLocalName"].ToString());
					}
				}

				// An empty result is an error here too, so callers never get an empty dictionary.
				if (dictionary.Count < 1)
				{
					throw new ApplicationException("Unable to Load Localized ErrorMessages.");
				}
			}
			catch (Exception exp)
			{
				throw exp;
			}
			return dictionary;
		}



		/// <summary>
		/// Lists specifications whose SpecificationType is 'Design Method' as Value/Name pairs,
		/// where the name is the organization abbreviation, a space and the specification name;
		/// this method does not call ChangeDecimalSeperatorToPeriod.
		/// </summary>
		public static DataSet LoadDesignMethods()
		{
			return ExecuteQueryForDataSet(@"Select S.ID AS [Value], O.OrganizationAbbreviation + ' ' + SpecificationName AS [Name]
									FROM Specification S
									Inner Join Organization O ON S.OrganizationID = O.ID  
									Where SpecificationType = 'Design Method'");
		}

		/// <summary>
		/// Returns Value/Name pairs from TopographyTypes, ordered by DISPLAYORDER.
		/// </summary>
		public static DataSet LoadTTypes()
		{
			ChangeDecimalSeperatorToPeriod();

			return
				ExecuteQueryForDataSet("Select ID as Value, Name FROM TopographyTypes ORDER BY DISPLAYORDER");
		}




		/// <summary>
		/// Reads one table's version number from Revision. It returns 0 when the result is not
		/// usable or anything fails, so callers cannot tell a missing entry from a stored 0.
		/// </summary>
		public static double GetVersion(string tableName = "AnchorFamily")
		{
			ChangeDecimalSeperatorToPeriod();
			double retValue = 0;
			DataSet ds = null;
			try
			{
				// A null name becomes empty, and each single quote is doubled before the name goes
				// into the literal, so it's becomes 'it''s' in the WHERE clause.
				ds = ExecuteQueryForDataSet(String.Format("Select Version FROM Revision WHERE TableName = '{0}'", (tableName ?? string.Empty).Replace("'", "''")));
				if (Utilities.IsDataSetUsable(ds))
				{
					retValue = Convert.ToDouble(ds.Tables[0].Rows[0]["Version"]);
				}
			}
			catch (Exception ex)
			{
				// Only the message is logged; the exception is swallowed and retValue keeps 0.
				Log.WriteLog("Error in GetVersion(): " + ex.Message, LogType.ERROR);
			}
			return retValue;
		}
	}
}
