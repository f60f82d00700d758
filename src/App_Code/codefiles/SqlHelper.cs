/*
 * Runs stored procedures or SQL text against SQL Server for the cls classes. Each call opens its
 * own connection from the given string, PrepareCommand attaches the parameters, and the connection
 * is disposed when the call returns.
 */
using System.Data;
using System.Data.SqlClient;

namespace FileSharing.DAL
{
    public sealed class SqlHelper
    {
        /// <summary>
        /// Private because the class has only static members and is never instantiated.
        /// </summary>
        private SqlHelper()
        {
        }

        private static SqlCommand PrepareCommand(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            SqlCommand command = new SqlCommand(commandText, connection);
            command.CommandType = commandType;
            if (commandParameters != null)
            {
                foreach (SqlParameter p in commandParameters)
                {
                    // A parameter whose Value is null is sent as not supplied, so a procedure with
                    // no default for it fails. DBNull sends SQL NULL instead, as for an unset
                    // clsUserProfile.PhoneNo. Output parameters keep null.
                    if (p.Value == null && p.Direction != ParameterDirection.Output)
                        p.Value = System.DBNull.Value;
                    command.Parameters.Add(p);
                }
            }
            return command;
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand command = PrepareCommand(connection, commandType, commandText, commandParameters);
                int result = command.ExecuteNonQuery();
                // A SqlParameter can belong to only one command's collection, so detaching them
                // lets a caller pass the same parameters again.
                command.Parameters.Clear();
                return result;
            }
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                SqlCommand command = PrepareCommand(connection, commandType, commandText, commandParameters);
                DataSet ds = new DataSet();
                // Fill opens the closed connection itself and closes it afterwards. Each result
                // set becomes one table, which is why callers read Tables[0].
                new SqlDataAdapter(command).Fill(ds);
                command.Parameters.Clear();
                return ds;
            }
        }
    }
}
