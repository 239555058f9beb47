/*
 * Two price lookups that work in place on a caller-supplied string array and write their findings
 * back into its slots. FindByUpperLimit reads a type from index 4 and a price from index 5, then
 * fills indexes 6 to 9. FindByRange reads a value from index 2 and fills indexes 3 to 5. Both read
 * the whole testsetting table and turn any query error text into an exception. The catch then
 * reports it as a failed Results whose message starts with "fail,".
 */
using System;
using System.Data;

namespace PriceLookup
{
    class RangeLookup
    {
        public static Evaporate.Entity.Results FindByUpperLimit(string[] data)
        {
            Evaporate.Entity.Results results = new Evaporate.Entity.Results();
            try
            {
                // Output slots are cleared first, so a value left from an earlier call can't
                // survive when nothing matches. The array needs at least ten elements; a shorter
                // one lands in the catch as a failure.
                data[6] = "";
                data[7] = "";
                data[8] = "";
                data[9] = "";

                // The GLUE case skips the database and puts the input price from data[5] straight
                // into the description.
                if (data[4] == "GLUE")
                {
                    
                    data[9] = "FrameCos = 内镜测试耗材 |固晶胶水| 易核 : " + data[5] + " 元/g";
                }
                else
                {
                    string sql = "SELECT * FROM testsetting;";
                    DataAccess.MySqlDatabase mysqlHelper = new DataAccess.MySqlDatabase("");
                    string error;
                    DataTable dt = mysqlHelper.QueryTableRaw(sql, out error);
                    // The helper reports failure through the error string rather than by throwing,
                    // so throwing here routes it into the catch.
                    if (error != "") throw new Exception(error);
                    double JiePrice = Convert.ToDouble(data[5]);
                    double num;
                    // The lowest pPice that is at least the input wins. For an input of 12 with rows
                    // priced 10, 20, 15, the row priced 15 is chosen.
                    foreach (DataRow dr in dt.Select("", "pPice"))
                    {
                        num = Convert.ToDouble(dr["pPice"]);
                        // If no row is priced at or above the input, slots 6 to 9 stay empty and
                        // the call still reports success.
                        if (JiePrice <= num)
                        {
                            data[6] = dr["pName"].ToString();
                            data[7] = dr["pPice"].ToString();
                            data[8] = dr["pSize"].ToString();
                            data[9] = "FrameCos = 内镜测试耗材 | 银胶 | 材料 : " + data[6] + " | 价格 : " + data[7] + " 元/ g/ml" + " 容量 : " + data[8];
                            break;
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
        /// <summary>
        /// Picks the first row, in table order, whose inclusive range from pSize to num contains
        /// data[2]. For example, a value of 5 matches a row with pSize 1 and num 10.
        /// </summary>
        public static Evaporate.Entity.Results FindByRange(string[] data)
        {
            Evaporate.Entity.Results results = new Evaporate.Entity.Results();

            try
            {
                string sql = "SELECT * FROM testsetting;";
                DataAccess.MySqlDatabase mysqlHelper = new DataAccess.MySqlDatabase("");
                string error;
                DataTable dt = mysqlHelper.QueryTableRaw(sql, out error);
                if (error != "") throw new Exception(error);

                double value = Convert.ToDouble(data[2]);
                double pSize;
                double num;
                foreach (DataRow dr in dt.Rows)
                {
                    num = Convert.ToDouble(dr["num"]);
                    pSize = Convert.ToDouble(dr["pSize"]);
                    // Clearing happens on every pass, but only a matching row returns, so the net
                    // effect is the same as clearing once. With an empty table these slots are
                    // left untouched.
                    data[1] = "";
                    data[3] = "";
                    data[4] = "";
                    data[5] = "";
                    if (value >= pSize && value <= num)
                    {
                        string pName = dr["pName"].ToString();
                        string pPice = dr["pPice"].ToString();
                        data[3] = pName;
                        data[4] = pPice;
                        data[5] = "FrameCos = 内镜测试耗材 | 银胶 | 材料 : " + pName + " | 价格 : " + pPice + " 元/ g" ;
                        results.Success = true;
                        // A match returns early with Message unassigned, unlike the no-match path
                        // below.
                        return results;
                    }
                }
                // When no row matches, slots 3 to 5 stay cleared and the call still reports
                // success.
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
