using SQLite;

namespace ZenroZo.Data
{
    public class BDConnection
    {
        public readonly SQLiteConnection _database;
        public BDConnection(string dbPath)
        {
            _database = new SQLiteConnection(dbPath, true);
        }
    }
}
