/*
 * Opens a SQLite connection at the given path and creates the account, favorite and tools tables
 * if they are missing.
 */
using System.IO;
using SQLite;
using ZenroZo.Model;

namespace ZenroZo.Data
{
    public class BDConnection
    {
        public readonly SQLiteConnection _database;
        public BDConnection(string dbPath)
        {
            _database = new SQLiteConnection(dbPath, true);
            _database.CreateTable<Account>();
            _database.CreateTable<Favorite>();
            // The embedded SQL script runs only when the tools table is first created, so later
            // starts don't load its rows again.
            if (_database.CreateTable<ToolsInformation>() == CreateTableResult.Created)
                using (var data = new StreamReader(typeof(BDConnection).Assembly.GetManifestResourceStream("PCI_WHEELSIZE_API_ADAP_BCD_BORE.sql")))
                    _database.Execute(data.ReadToEnd());
        }
    }
}
