/*
 * SQLite row for an account: an integer primary key plus an email.
 */
using SQLite;

namespace ZenroZo.Model
{
    public class Account
    {
        [PrimaryKey]
        public int ac_id { get; set; }
        public string ac_email { get; set; }
    }
}
