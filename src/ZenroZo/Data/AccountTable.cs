using ZenroZo.Model;

namespace ZenroZo.Data
{
    public class AccountTable
    {
        /// <summary>
        /// Get the Account from the Database.
        /// </summary>
        public Account GetAccount()
        {
            // Returns the first stored Account, or null when the table is empty.
            return App.Database._database.Table<Account>().FirstOrDefault();
        }
        /// <summary>
        /// Insert a Account in the Database.
        /// </summary>
        public int InsertAccount(Account _account)
        {
            // Returns the number of rows inserted. A repeated ac_id fails the primary key.
            return App.Database._database.Insert(_account);
        }
    }
}
