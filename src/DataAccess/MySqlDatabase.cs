/*
 * Wraps MySQL access for users and arbitrary tables. Each method opens its own connection from the
 * stored connection string, runs one statement and closes it, so no connection is shared between
 * calls. Write operations go through ExecuteCommand, which turns any exception into a Results with
 * Success false and an "Error: " message. Row reads go through ExecuteReader, whose exceptions
 * reach the caller. Table and column names pass through QuoteIdentifier before being spliced into
 * SQL text, values travel as MySqlParameter objects, and the DataTable queries report errors
 * through an out string instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using MySql.Data.MySqlClient;
using Models;
using Evaporate.Entity;

namespace DataAccess
{
    internal class MySqlDatabase
    {
        private string connString;

        /// <summary>
        /// A null or empty argument falls back to the application's ConnectionString setting; the
        /// chosen string is then used by every call on this instance.
        /// </summary>
        public MySqlDatabase(string connectionString)
        {
            connString = string.IsNullOrEmpty(connectionString) ? Evaporate.Properties.Settings.Default.ConnectionString : connectionString;
        }

        /// <summary>
        /// Runs one non-query statement on a fresh connection. The rows-affected count is not read,
        /// so a statement that matches no row still returns Success true with Message "Successful".
        /// Any failure while opening, binding or executing is caught and reported as Success false.
        /// </summary>
        public Results ExecuteCommand(string query, params MySqlParameter[] parameters)
        {
            Results result = new Results();
            try
            {
                using(MySqlConnection conn = new MySqlConnection(connString))
                {
                    conn.Open();
                    using(MySqlCommand cmd = new MySqlCommand(query, conn))
                    {
                        foreach(var param in parameters)
                        {
                            cmd.Parameters.Add(param);
                        }
                        cmd.ExecuteNonQuery();
                    }
                }
                result.Success = true;
                result.Message = "Successful";
            }
            catch(Exception ex)
            {
                result.Success = false;
                result.Message = "Error: " + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// The caller owns the returned reader and must dispose it; CloseConnection ties the
        /// connection's lifetime to the reader, so disposing the reader also closes the connection.
        /// Exceptions from Open or ExecuteReader propagate to the caller; a failed ExecuteReader
        /// closes the connection first.
        /// </summary>
        public MySqlDataReader ExecuteReader(string query, params MySqlParameter[] parameters)
        {
            MySqlConnection conn = new MySqlConnection(connString);
            conn.Open();
            MySqlCommand cmd = new MySqlCommand(query, conn);
            foreach(var param in parameters)
            {
                cmd.Parameters.Add(param);
            }
            try
            {
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                conn.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Quotes each dot-separated part on its own, so "db.users" becomes `db`.`users`.
        /// Surrounding spaces and backticks are stripped from each part and any inner backtick is
        /// doubled, so " `a`b` " gives `a``b`. A null name becomes the empty identifier ``.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            string[] parts = (name ?? "").Split('.');
            for (int i = 0; i < parts.Length; i++)
                parts[i] = "`" + parts[i].Trim().Trim('`').Replace("`", "``") + "`";
            return string.Join(".", parts);
        }

        public Results InsertRow(string table, string firstColumn, string secondColumn, string firstValue, string secondValue)
        {   
            string query = "INSERT INTO " + QuoteIdentifier(table) + " (" + QuoteIdentifier(firstColumn) + "," + QuoteIdentifier(secondColumn) + ") VALUES (@name,@keypass)";
            return ExecuteCommand(query, new MySqlParameter("@name", firstValue), new MySqlParameter("@keypass", secondValue));
        }
        public Results InsertUser(string name, string email, string username, string password, string keypass, string type)
        {
            // The table and column names are fixed here, and the six values are bound in the same
            // order as the column list.
            string query = "INSERT INTO login (name, email, username, password, keypass, type) VALUES (@name, @email, @username, @password, @keypass, @type)";
            return ExecuteCommand(query, new MySqlParameter("@name", name), new MySqlParameter("@email", email), new MySqlParameter("@username", username), new MySqlParameter("@password", password), new MySqlParameter("@keypass", keypass), new MySqlParameter("@type", type));
        }

        public Results UpdateUser(string table, string firstColumn, string secondColumn, string keyColumn, string keyValue, string firstValue, string secondValue)
        {
            string query = "UPDATE " + QuoteIdentifier(table) + " SET " + QuoteIdentifier(firstColumn) + " = @first, " + QuoteIdentifier(secondColumn) + " = @second WHERE " + QuoteIdentifier(keyColumn) + " = @username";
            return ExecuteCommand(query, new MySqlParameter("@first", firstValue), new MySqlParameter("@second", secondValue), new MySqlParameter("@username", keyValue));
        }

        public Evaporate.Entity.Results DeleteUser(string table, string column, string value)
        {
            // Removes every row whose column equals value; with no match it still reports success
            // through ExecuteCommand.
            string query = "DELETE FROM " + QuoteIdentifier(table) + " WHERE " + QuoteIdentifier(column) + " = @username";
            return ExecuteCommand(query, new MySqlParameter("@username", value));
        }
        
        /// <summary>
        /// Exceptions from ExecuteReader and from reading rows are not caught here. Each row must
        /// have username, password, email and UserId columns. UserId is unboxed with an int cast,
        /// so it must come back as a 32-bit integer. The password column's text is stored through
        /// SetNote.
        /// </summary>
        public List<User> GetUsersByFilter(string table, string column, string value)
        {
            string query = "SELECT * FROM " + QuoteIdentifier(table) + " WHERE " + QuoteIdentifier(column) + " = @username";
            List<User> userList = new List<User>();
            // Disposing the reader at the end of this block also closes the connection, because
            // ExecuteReader opened it with CloseConnection.
            using (MySqlDataReader reader = ExecuteReader(query, new MySqlParameter("@username", value)))
            {
                while (reader.Read())
                {
                    User user = new User()
                        {UserName = reader["username"].ToString()};
                    user.SetNote(reader["password"].ToString());
                    user.email = reader["email"].ToString();
                    user.Id = (int)reader["UserId"];
                    userList.Add(user);
                }
            }

            return userList;
        }

        /// <summary>
        /// Uses the same row mapping as GetUsersByFilter but has no WHERE clause, so every row of
        /// the table is returned.
        /// </summary>
        public List<User> GetAllUsers(string tbl)
        {
            string query = "SELECT * FROM " + QuoteIdentifier(tbl);
            List<User> userList = new List<User>();
            using (MySqlDataReader reader = ExecuteReader(query))
            {
                while (reader.Read())
                {
                    User user = new User()
                        {UserName = reader["username"].ToString()};
                    user.SetNote(reader["password"].ToString());
                    user.email = reader["email"].ToString();
                    user.Id = (int)reader["UserId"];
                    userList.Add(user);
                }
            }

            return userList;
        }

        /// <summary>
        /// On success e stays empty. On failure e holds the exception message and the returned
        /// table holds whatever Fill had loaded, which is empty if the failure came before Fill.
        /// </summary>
        public DataTable QueryTable(string tbl, out string e)
        {
            e = "";
            DataTable dataTable = new DataTable();
            try
            {
                using (MySqlConnection conn = new MySqlConnection(connString))
                {
                    conn.Open();
                    MySqlCommand cmd = new MySqlCommand("SELECT * FROM " + QuoteIdentifier(tbl),conn);
                    MySqlDataAdapter dataAdapter = new MySqlDataAdapter(cmd);
                    dataAdapter.Fill(dataTable);
                }
            }
            catch (Exception ex)
            {
                e = ex.Message;
                return dataTable;
            }

            return dataTable;
        }

        /// <summary>
        /// Runs the given SQL text unchanged, with a null query replaced by an empty string, and
        /// reports errors through e the same way as QueryTable.
        /// </summary>
        public DataTable QueryTableRaw(string query, out string e)
        {
            e = "";
            DataTable dataTable = new DataTable();
            try
            {
                using (MySqlConnection conn = new MySqlConnection(connString))
                {
                    conn.Open();
                    MySqlCommand cmd = new MySqlCommand(query??"", conn);
                    MySqlDataAdapter dataAdapter = new MySqlDataAdapter(cmd);
                    dataAdapter.Fill(dataTable);
                }
            }
            catch (Exception ex)
            {
                e = ex.Message;
                return dataTable;
            }

            return dataTable;
        }

        /// <summary>
        /// Deletes every row but keeps the table and its definition.
        /// </summary>
        public Results ClearTable(string name)
        {
            string query = "DELETE FROM " + QuoteIdentifier(name);
            return ExecuteCommand(query);
        }

        /// <summary>
        /// columns is inserted verbatim as the column definition list, for example "id INT, name
        /// TEXT"; only the table name is quoted.
        /// </summary>
        public Results CreateTable(string tableName, string columns)
        {
            string query = "CREATE TABLE " + QuoteIdentifier(tableName) + " (" + columns + ")";
            return ExecuteCommand(query);
        }

        /// <summary>
        /// Builds the table from the public properties of the object's runtime type. Int32
        /// properties become INT columns, String properties become TEXT, and all others are
        /// skipped. For a User this yields Id INT plus UserName, CheckBox, Code and email as TEXT,
        /// while the note and checked values held in fields are left out. The table name is the
        /// type's Name, used without quoting.
        /// </summary>
        public Results CreateTable<TControl>(TControl control)
        {
            Type controlType = control.GetType();
            PropertyInfo[] properties = controlType.GetProperties();
            Results result = new Results();
            List<string> columns = new List<string>();

            try
            {
                foreach (PropertyInfo property in properties)
                {
                    if (property.PropertyType == typeof(Int32))
                        columns.Add(property.Name + " INT");
                    else if(property.PropertyType == typeof(String))
                        columns.Add(property.Name + " TEXT");
                }
                string query = "CREATE TABLE " + controlType.Name + " (" + string.Join(",", columns) + ");";
                using(MySqlConnection conn = new MySqlConnection(connString))
                {
                    conn.Open();
                    using(MySqlCommand cmd = new MySqlCommand(query, conn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
                result.Success = true;
                result.Message = "Successful";
            }
            catch(Exception ex)
            {
                result.Success = false;
                result.Message = "Error: " + ex.Message;
            }
            return result;
        }

    }
}
