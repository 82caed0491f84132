/*
 * Runs SELECT text against a SQL Server Compact lookup database through one shared connection. The
 * static constructor builds the connection string once: from the ClickOnce data directory when
 * network deployed, and from Globals settings otherwise. GetConnection opens that connection
 * lazily and reuses it, while ExecuteQueryForDataSet serializes queries under a lock, fills a
 * DataSet and returns a copy.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Threading;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System.Deployment.Application;


namespace DALRONO.TORMEREX.DataAccess
{
	public static class SDFQueryExecuter
	{
		public static string connString { get; set; }

		private static readonly object _lockObject = new object();

		static SDFQueryExecuter()
		{
			string path = string.Empty;
			if (ApplicationDeployment.IsNetworkDeployed)
			{
				path = ApplicationDeployment.CurrentDeployment.DataDirectory;
				connString = "Data Source='" + path + "\\SDF\\Lookups.sdf' ; Max Database Size = 2056 ; Max Buffer Size = 1024";
			}
			else
			{
				path = Path.Combine(Globals.Default.SdfFilePath, Globals.Default.SdfFileName);
				connString = "Data Source='" + path + "' ; Max Database Size = 2056 ; Max Buffer Size = 1024";
			}
		}

		public static DataSet ExecuteQueryForDataSet(string strSelectCommAnd)
		{
			lock (_lockObject)
			{
				DataSet returnDataSet = new DataSet();
				try
				{
					// The culture stays set on the calling thread after the method returns.
					Thread.CurrentThread.CurrentCulture = (CultureInfo)Globals.CurrentCultureInfo.Clone();
					Thread.CurrentThread.CurrentUICulture = (CultureInfo)Globals.CurrentCultureInfo.Clone();

					returnDataSet.Tables.Clear();
					returnDataSet.Clear();

					using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(strSelectCommAnd, GetConnection))
					{
						adapter.Fill(returnDataSet);
					}
				}
				catch (Exception exp)
				{
					// Failures are logged and swallowed, so the caller gets a DataSet, possibly
					// empty or partly filled, instead of an exception.
					Log.WriteLog("Error in ExecuteQuery For DataSet :" + exp, LogType.ERROR, exp);
				}
				return returnDataSet.Copy();
			}
		}
		


		private static SqlCeConnection sqlCeLookupConnection;
		public static SqlCeConnection GetConnection
		{
			get
			{
				try
				{
					//If the shared connection doesn't exist then create
					if (sqlCeLookupConnection == null)
					{
						sqlCeLookupConnection = new SqlCeConnection(connString);
						sqlCeLookupConnection.Open();
					}
						//If the connection isn't open then open it
					else if (sqlCeLookupConnection.State == ConnectionState.Closed)
					{
						sqlCeLookupConnection.Open();
					}

					//return the shared connection
					return sqlCeLookupConnection;
				}
				catch (Exception exp)
				{
					// A null return makes Fill fail in ExecuteQueryForDataSet, where the error is
					// logged and an empty DataSet is returned.
					Log.WriteLog("GetConnection: " + exp.Message, LogType.Fatal);
					return null;
				}
			}
		}
	}
}
