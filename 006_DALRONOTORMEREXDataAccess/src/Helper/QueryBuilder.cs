using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data;
using System.Linq;
using Logging = DALRONO.TORMEREX.Logging;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    /// <summary>
    /// This class is used to generate localized queries for the metadata
    /// </summary>
    public static class QueryBuilder
    {
        #region Base Materials for PQR
        public static string GetBaseMaterialsLocalizedQuery()
        {
            string englishColumnName = "BM.BaseMaterialName";
            // The culture enum's name becomes the Translation column name, so each culture needs a
            // column spelled the same way.
            string localColumnName = "TL." + Shared.Globals.Default.CurrentCulture.ToString();
            // {0} and {2} are the same local column. When that column is NULL for a row, the
            // English name is returned instead.
            string getLocalizedQuery = string.Format(@"SELECT 
                                     BM.ID AS BaseMaterialID
                                    ,CASE WHEN {0} IS NULL THEN {1} ELSE {2} END AS BaseMaterialName
                                     FROM BaseMaterial BM
                                     LEFT JOIN Translation TL ON TL.LookupID = BM.ID
                                     LEFT JOIN TranslationLookup TLL ON TLL.ID = TL.TranslationLookupID
                                     WHERE TLL.ColumnName = 'BaseMaterialName'", localColumnName, englishColumnName, localColumnName);
            return getLocalizedQuery;
        }
        #endregion

        #region Load All insert Material for PIR

        /// <summary>
        ///  Gets localaized query for InsertMaterialData querry
        /// </summary>
        /// <returns></returns>
        internal static string GetLoadAllInsertMaterialForPIRLocalizedQuery(int familyID)
        {
            // familyID is an int, so formatting it into the text can only insert digits. DISTINCT
            // collapses the repeats produced by the approval, brand and insert link joins.
            string getLocalizedQuery = string.Format(@"SELECT DISTINCT
                                Af.ID AS FamilyId
                                ,Af.AnchorFamilyName
                                ,OrgSp.OrganizationAbbreviation + ' ' + S.SpecificationName + ', ' + CotSp.SpecificationName + ' ' +'Grade' + ' ' + Ms.MaterialGrade  AS ProductMaterial
                                ,MaterialYield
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
	                                  AND Af.ID  = {0}", familyID);
            return getLocalizedQuery;
        }
        #endregion
        /// <summary>
        /// Gets the localized labels query for the localization
        /// </summary>
        /// <param name="currentCulture">pass the culture value either CultureENUS / CultureENAU</param>
        /// <returns>localized localized query</returns>
        internal static string GetLocalizedLabelsQuery(TORMEREX.Shared.Cultures currentCulture)
        {
            string englishColumnName = "L.English";
            string localColumnName = "T." + Shared.Globals.Default.CurrentCulture.ToString();
            // This must run after localColumnName is built, because it may overwrite that value.
            // The currentCulture argument is not consulted; the global culture is.
            GetColumnNameBasedOnCulture(ref englishColumnName, ref localColumnName);
            // The WHERE on TL.LookupTableName drops rows whose Translation or TranslationLookup
            // join found nothing, so only labels with a lookup row are returned.
            string getLocalizedQuery = string.Format(@" SELECT 
	                            L.LabelName AS [LabelName]
	                            ,CASE WHEN {0} IS NULL THEN {1} ELSE {2} END  AS LabelLocalName
	                            FROM Label L
	                            LEFT JOIN Translation T ON L.ID = T.LookupID
	                            LEFT JOIN TranslationLookup TL ON TL.ID =  T.TranslationLookupID
	                            WHERE
		                            TL.LookupTableName = 'Label'", localColumnName, englishColumnName, localColumnName);
            return getLocalizedQuery;
        }



        /// <summary>
        /// Gets the localized error messages query for the localization
        /// </summary>
        /// <param name="currentCulture">pass the culture value either CultureENUS / CultureENAU</param>
        /// <returns>localized error message query</returns>
        internal static string GetLocalizedErrorMessagesQuery(TORMEREX.Shared.Cultures currentCulture)
        {
            string englishColumnName = "EM.English";
            string localColumnName = "T." + Shared.Globals.Default.CurrentCulture.ToString();
            GetColumnNameBasedOnCulture(ref englishColumnName, ref localColumnName);
            // As with labels, only error messages that have a matching TranslationLookup row
            // survive the WHERE filter.
            string getLocalizedQuery = string.Format(@" SELECT 
	                            EM.ErrorMessageName AS [ErrorMessageName]
	                            ,CASE WHEN {0} IS NULL THEN {1} ELSE {2} END  AS ErrorMessageLocalName
	                            FROM ErrorMessage EM
	                            LEFT JOIN Translation T ON EM.ID = T.LookupID
	                            LEFT JOIN TranslationLookup TL ON TL.ID =  T.TranslationLookupID
	                            WHERE
		                            TL.LookupTableName = 'ErrorMessage'", localColumnName, englishColumnName, localColumnName);

            return getLocalizedQuery;
        }

        /// <summary>
        /// Gets refined column name based on the ciulture.
        /// If the current culture is the default culture, the local column name
        /// is replaced by the english column name.
        /// </summary>
        /// <param name="englishColumnName">ref. of original english column name string</param>
        /// <param name="localColumnName">ref. of original local column name string</param>
        private static void GetColumnNameBasedOnCulture(ref string englishColumnName, ref string localColumnName)
        {
            if (Shared.Globals.Default.CurrentCulture == 0)
            {
                // Culture value 0 points both placeholders at the English column. The CASE then
                // always returns English, and the Translation column for that culture is never
                // read.
                englishColumnName = localColumnName = englishColumnName;
            }
        }

        #region Load Conditions Localized Query
        /// <summary>
        /// Gets the load conditions query
        /// </summary>
        /// <returns>load conditions query</returns>
        internal static string GetLoadConditionsLocalizedQuery()
        {
            // Rows come back in DisplayOrder so lists keep the stored order. Condition text is not
            // translated here.
            string getLocalizedQuery = @"SELECT 
                                L.ID AS Value
                                ,L.Condition AS Name
                                FROM LoadCondition L
                                ORDER BY DisplayOrder";

            return getLocalizedQuery;
        }

        #endregion 

        /// <summary>
        /// Gets the localised version of the query.
        /// It extracts the tables of the input query with their columns and
        /// sorts them by whether translations exist for them in the Translation Lookup table
        /// </summary>
        /// <param name="inputQuery">InputQuery</param>
        /// <param name="outputQuery">output query with Localized version</param>
        public static void GetLocalizedQuery(ref string inputQuery, ref string outputQuery)
        {
            // step 1: extract the table names input query

            Dictionary<string, List<string>> tableMappings = GetTableColumnMappimgs(GetTableNames(inputQuery));


            #region Work on Extracting info

            Dictionary<string, List<string>> existingColumnsTableMappings = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> nonExistingColumnsTableMappings = new Dictionary<string, List<string>>();

            // for each table, check if translations exist
            // and add table name and column names to the matching mappings
            foreach (string tableName in tableMappings.Keys)
            {
                // check if the translations exists in the Translation Lookup table
                if (CheckIfTheTranslationExistsForTheTable(tableName))
                {
                    existingColumnsTableMappings.Add(tableName, tableMappings[tableName]);
                }
                else
                {
                    nonExistingColumnsTableMappings.Add(tableName, tableMappings[tableName]);
                }
            }

            #endregion Work on Extracting info
        }

        /// <summary>
        /// Check if the table has an entry in the Translation Lookup table
        /// </summary>
        /// <param name="tableName">table pname</param>
        /// <returns></returns>
        private static bool CheckIfTheTranslationExistsForTheTable(string tableName)
        {
            // check if the table is listed in the Translation Lookup table
            string selectQuery = "Select 1 From TranslationLookup Where LookupTableName = @tableName";

            DataSet resultSet = new DataSet();

            using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(selectQuery, SDFQueryExecuter.GetConnection))
            {
                // A null table name is sent as DBNull. Comparing with NULL matches no row, so such
                // a table counts as having no translations.
                adapter.SelectCommand.Parameters.AddWithValue("@tableName", (object)tableName ?? System.DBNull.Value);
                adapter.Fill(resultSet);
            }

            // The answer depends only on whether Shared.Utilities.IsDataSetUsable accepts the
            // filled set. No column of the row is read.
            return Shared.Utilities.IsDataSetUsable(resultSet);
        }

        /// <summary>
        /// gets the table column mappings
        /// </summary>
        /// <param name="tableNames">list of table names</param>
        /// <returns>tablename/columnNames dictionary</returns>
        private static Dictionary<string, List<string>> GetTableColumnMappimgs(List<string> tableNames)
        {
            Dictionary<string, List<string>> mappings = new Dictionary<string, List<string>>();

            foreach (string tableName in tableNames)
            {
                List<string> columnNames = GetColumnNames(tableName);

                // A table name that comes twice, for example when a query joins one table under
                // two aliases, keeps a single entry.
                mappings[tableName] = columnNames;
            }

            return mappings;
        }

        /// <summary>
        /// Gets the column names of this table
        /// </summary>
        /// <param name="tableName">table name</param>
        /// <returns>column names of the given table</returns>
        private static List<string> GetColumnNames(string tableName)
        {
            List<string> columnNames = new List<string>();
            // Outer brackets are trimmed and any inner "]" is doubled, so the name stays one
            // quoted identifier. "WHERE 1=0" returns no rows but still fills the column schema, so
            // Tables[0] exists with its columns.
            string query = "Select * From [" + (tableName ?? string.Empty).Trim('[', ']').Replace("]", "]]") + "] Where 1=0 ";

            DataSet resultSet = new DataSet();

            using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(query, SDFQueryExecuter.GetConnection))
            {
                adapter.Fill(resultSet);
            }

            // Column names come back as stored in the database, not in the upper case used for the
            // table key.
            foreach (DataColumn column in resultSet.Tables[0].Columns)
            {
                columnNames.Add(column.ColumnName);
            }

            return columnNames;
        }

        /// <summary>
        /// To extract all tables involved in the query (parameter)
        /// </summary>
        /// <param name="query">any query</param>
        /// <returns>list of tables in that query</returns>
        public static List<string> GetTableNames(string query)
        {
            List<string> tableNames = new List<string>();

            // search for " FROM" and get the next word - remove for empty space and add this word to TableNames
            string[] stripFromNames1 = new string[] { " FROM" };

            string[] stripFromNames2 = new string[] { " " };

            // Only the text after the first " FROM" is read, and its first space-separated word is
            // taken as the table. The keyword must have a space before it, or the split gives one
            // element and indexing [1] throws. The query is upper-cased first, so "SELECT * FROM
            // Label L" yields "LABEL".
            string[] selectQuerySplit = query.ToUpperInvariant().Split(stripFromNames1, System.StringSplitOptions.None)[1].Split(stripFromNames2, System.StringSplitOptions.RemoveEmptyEntries);

            tableNames.Add(selectQuerySplit[0]);

            selectQuerySplit = null;

            // search for " Join" and get the next word of the string - remove for empty space and add this word to TableNames
            string[] stripJoinNames = new string[] { " JOIN" };

            // The test looks for "JOIN" anywhere, but the split below needs " JOIN" with a leading
            // space. A join keyword at the start of a line after a tab or line break adds no
            // table.
            if (query.ToUpperInvariant().Contains("JOIN"))
            {
                string[] joinParts = query.ToUpperInvariant().Split(stripJoinNames, System.StringSplitOptions.None);

                // Part 0 is the text before the first join, so it is skipped. Each later part
                // starts with the joined table. "LEFT JOIN Translation T" gives "TRANSLATION". A
                // table joined twice appears twice in the list.
                for (var index = 1; index < joinParts.Length; index++)
                {
                    selectQuerySplit = joinParts[index].Split(stripFromNames2, System.StringSplitOptions.RemoveEmptyEntries);

                    tableNames.Add(selectQuerySplit[0]);
                }
            }

            // Names are upper-cased, can keep square brackets, and can repeat. Callers that key on
            // them must handle duplicates.
            return tableNames;
        }
    }
}
