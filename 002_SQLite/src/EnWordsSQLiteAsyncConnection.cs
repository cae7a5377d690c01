/*
 * Gives callers an async SQLite connection bound to the file "EnWordsDb".
 */
using SQLite;

namespace SQLite
{
    public class EnWordsSQLiteAsyncConnection : SQLiteAsyncConnection
    {
        /// <summary>
        /// The true argument makes sqlite-net store DateTime values as ticks.
        /// </summary>
        public EnWordsSQLiteAsyncConnection() : base("EnWordsDb", true)
        {

        }
    }
}
