/*
 * Runs SQL text against one SQL Server database through a shared SqlConnection field, which each
 * method reopens when its state is Closed. IUD runs a statement and returns its affected-row count
 * as text. getTable buffers every result set into a DataSet. DRselect returns a live reader. IUD
 * and getTable close the connection before they return, while DRselect leaves it open until its
 * reader is closed.
 */
using Microsoft.Data.SqlClient;
using System.Data.Common;
using System.Data;

namespace RennoVex.Patient.Params
{
    class DB
    {
        public SqlConnection sqlcon = new SqlConnection();
        public String connectionString = "data source=db.example;initial catalog=app_db;persist security info=True;user id=app_user;password=<DB_PASSWORD>";

        /// <summary>
        /// Replaces sqlcon with a new SqlConnection on every call rather than reopening the old
        /// one. Open errors are written to the console and rethrown to the caller.
        /// </summary>
        public void openCon()
        {
            connectionString = "data source=db.example;initial catalog=app_db;persist security info=True;user id=app_user;password=<DB_PASSWORD>";
            try
            {
                sqlcon = new SqlConnection(connectionString);
                sqlcon.Open();
            }
            catch (Exception e)
            {
                Console.Write(e);
                throw;
            }
        }



        public string IUD(string s)
        {
            try
            {
                if (sqlcon.State == System.Data.ConnectionState.Closed)
                {
                    openCon();
                }
                var cmd = new SqlCommand(s, sqlcon);
                // ExecuteNonQuery reports rows affected, so an UPDATE touching 3 rows gives "3".
                // Statements that report no count give "-1".
                var x = cmd.ExecuteNonQuery().ToString();

                sqlcon.Close();
                return x;
            }
            catch (Exception)
            {
                // "0" is what the callers take for a statement that changed nothing.
                sqlcon.Close();
                return "0";
            }

        }

        public SqlDataReader DRselect(string s)
        {
            if (sqlcon.State == System.Data.ConnectionState.Closed)
            {
                openCon();
            }
            SqlDataReader DR;
            var cmd = new SqlCommand(s, sqlcon);
            // Because of CloseConnection, closing the returned reader also closes sqlcon. Until
            // then, the connection stays open and later calls reuse it as it is.
            DR = cmd.ExecuteReader(CommandBehavior.CloseConnection);

            return DR;
        }

        public DataSet getTable(string s)
        {
            if (sqlcon.State == System.Data.ConnectionState.Closed)
            {
                openCon();
            }

            DataSet data = new DataSet();
            try
            {

                SqlDataAdapter adapter = new SqlDataAdapter(s, sqlcon);
                // Handle Results
                adapter.Fill(data);
            }
            catch (Exception)
            {
                sqlcon.Close();
                throw;
            }
            // Closing here, after Fill, is safe for the caller because the DataSet holds every row
            // in memory and needs no open connection.
            sqlcon.Close();
            return data;
        }
    }

}
