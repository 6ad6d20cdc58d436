/*
 * Opens MySQL connections from the ConnectionString app setting and fills DataTables from queries
 * on them.
 */
using System.Configuration;
using System.Data;
using MySql.Data.MySqlClient;

namespace POSMySQL.POSControl
{
    public class CDBUtil
    {
        public MySqlConnection EstablishConnection()
        {
            MySqlConnection conn = new MySqlConnection(ConfigurationManager.AppSettings["ConnectionString"]);
            conn.Open();
            return conn;
        }

        public DataTable List(string sql, MySqlConnection conn)
        {
            DataTable dtResult = new DataTable();
            // Fill opens and then closes a connection that is still closed, and leaves an open one
            // open.
            new MySqlDataAdapter(sql, conn).Fill(dtResult);
            return dtResult;
        }
    }
}
