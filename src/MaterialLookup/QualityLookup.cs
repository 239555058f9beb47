/*
 * Each kind maps to its own fixed table. The public methods pass row[0] as the name and every
 * array to Fill, which queries with the name as a parameter and copies values from the first
 * matching row only.
 */
using System;
using Evaporate.Entity;
using MySql.Data.MySqlClient;

namespace MaterialLookup
{
    /// <summary>
    /// 物料、物性、化学品、工艺参数查询：slot 0 holds the name; the columns after the name of the
    /// matching row of that kind's table fill slots 1 onward, and every slot from 1 is blank when
    /// no row matches.
    /// </summary>
    internal static class QualityLookup
    {
        public static Results MaterialQuality(string[] row)
        {
            // row must have at least one element; an empty array throws IndexOutOfRangeException
            // before Fill runs.
            return Fill("material", row[0], row);
        }

        public static Results PropertyQuality(string[] row)
        {
            return Fill("property", row[0], row);
        }

        public static Results ChemicalQuality(string[] row, string[] unitRow, string[] noteRow)
        {
            return Fill("chemical", row[0], row, unitRow, noteRow);
        }

        public static Results ProcessQuality(string[] row)
        {
            return Fill("process", row[0], row);
        }

        private static Results Fill(string table, string name, params string[][] rows)
        {
            Results results = new Results();
            try
            {
                foreach (string[] row in rows)
                {
                    for (int i = 1; i < row.Length; i++) row[i] = "";
                }
                DataAccess.MySqlDatabase db = new DataAccess.MySqlDatabase("");
                using (MySqlDataReader reader = db.ExecuteReader("SELECT * FROM " + table + " WHERE name = @name", new MySqlParameter("@name", name)))
                {
                    // Only the first row is read; further rows with the same name are ignored.
                    if (reader.Read())
                    {
                        foreach (string[] row in rows)
                        {
                            // Column i goes to slot i, so a five-column row fills slots 1 to 4 of
                            // a longer array and the rest stay empty; DBNull becomes an empty
                            // string.
                            for (int i = 1; i < reader.FieldCount && i < row.Length; i++) row[i] = reader[i].ToString();
                        }
                    }
                }
                results.Success = true;
                results.Message = "success";
            }
            catch (Exception ex)
            {
                results.Success = false;
                results.Message = "fail," + ex.Message;
            }
            return results;
        }
    }
}
