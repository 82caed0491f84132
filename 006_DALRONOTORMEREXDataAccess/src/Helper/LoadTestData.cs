/*
 * Reads every worksheet of an Excel workbook through the ACE OLE DB provider into one DataSet,
 * with one DataTable per sheet named after the sheet. A preset selects a sample workbook under the
 * application's TestData folder; any other preset uses `filePath`. The result replaces the static
 * `TestData` and is also stored in `Globals.Default.TestData`.
 */
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public static class LoadTestData
    {
        #region Public Properties
        public static DataSet TestData = new DataSet();
        #endregion
        #region Public Methods
        public static DataSet LoadDataFromExcel(DesignPresets presets = DesignPresets.None, string filePath = "")
        {
            // A fresh DataSet on each call keeps sheets from an earlier workbook out. Reusing one
            // would also make `Tables.Add` throw on the second table with an existing name.
            TestData = new DataSet();
            string startPath = Application.StartupPath;
            string excelFilePath = null;
            switch (presets)
            {
                case DesignPresets.LapSpliceSimple0: excelFilePath = startPath + @"\TestData\SampleDataLapSplice.xlsx"; break;
                case DesignPresets.ShearDowels1: excelFilePath = startPath + @"\TestData\SampleDataShearDowels.xlsx"; break;
                case DesignPresets.SpecialMomentFrame2: excelFilePath = startPath + @"\TestData\SampleDataSpecialMomentFrame.xlsx"; break;
                case DesignPresets.SpecialStructuralWall3: excelFilePath = startPath + @"\TestData\SampleDataSpecialStructuralWall.xlsx"; break;
                case DesignPresets.StarterBar4: excelFilePath = startPath + @"\TestData\SampleDataStarterBar.xlsx"; break;
                // `DesignPresets.None` and unlisted presets use `filePath`. With its default empty
                // value, the data source is empty and `conn.Open()` throws.
                default: excelFilePath = filePath; break;
            }
            // HDR=YES takes the first row of each sheet as column names. IMEX=1 makes the provider
            // read mixed-type columns as text.
            using (OleDbConnection conn = new OleDbConnection(@"Provider=Microsoft.ACE.OLEDB.12.0; data source='" + excelFilePath
                + @"';Extended Properties=""Excel 12.0;HDR=YES;IMEX=1"" "))
            {
            conn.Open();
            //Get All Sheets Name
            DataTable sheets = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            for (int i = 0; i <= sheets.Rows.Count - 1; i++)
            {
                // Each sheet is read through a separate connection. The outer connection is used
                // only to list sheet names.
                DataTable dt = MakeDataTableFromSheetName(excelFilePath, sheets.Rows[i]["TABLE_NAME"].ToString());
                // "Sheet1$" becomes "Sheet1". `Trim` removes '$' from both ends of the name.
                dt.TableName = sheets.Rows[i]["TABLE_NAME"].ToString().Trim('$'); ;
                TestData.Tables.Add(dt);
            }
            }
            Globals.Default.TestData = TestData;
            return TestData;
        }
        #endregion
        #region Private Methods
        private static DataTable MakeDataTableFromSheetName(string filename, string sheetName)
        {
            OleDbConnection conn = new OleDbConnection(@"Provider=Microsoft.ACE.OLEDB.12.0; data source='" + filename
                + @"';Extended Properties=""Excel 12.0;HDR=YES;IMEX=1"" ");

            DataTable dt = new DataTable();
            // The sheet name is bracketed because it ends in '$' and may contain spaces.
            OleDbDataAdapter cmd = new OleDbDataAdapter("select * from [" + sheetName + "]", conn);
            // `Fill` opens the closed connection for the query and closes it again afterwards.
            cmd.Fill(dt);
            return dt;
        }
        #endregion
    }
}
