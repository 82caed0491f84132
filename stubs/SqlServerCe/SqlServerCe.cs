// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): the connection and data
// adapter that the older lookup path calls, handing on to System.Data.SQLite.
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection
    {
        internal readonly SQLiteConnection Connection;

        public SqlCeConnection(string connectionString)
        {
            Connection = new SQLiteConnection(connectionString);
        }

        public ConnectionState State => Connection.State;

        public void Open() => Connection.Open();
    }

    public sealed class SqlCeDataAdapter : IDisposable
    {
        private readonly SQLiteDataAdapter adapter;

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
        {
            adapter = new SQLiteDataAdapter(selectCommandText, selectConnection.Connection);
        }

        public SQLiteCommand SelectCommand => adapter.SelectCommand;

        public int Fill(DataSet dataSet) => adapter.Fill(dataSet);

        public void Dispose() => adapter.Dispose();
    }
}
