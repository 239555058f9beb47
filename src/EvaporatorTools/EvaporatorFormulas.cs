/*
 * Stateless helpers: one copies a WinForms grid into a DataTable, several evaluate closed-form
 * formulas of a temperature, pressure or flow and round the result, and one performs a single
 * bisection step on a pressure bracket. The bisection's state lives entirely in the caller's ref
 * variables, and the caller repeats the step until it decides to stop.
 */
using Evaporate.Entity;
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace EvaporatorTools
{
    class EvaporatorFormulas
    {
        /// <summary>
        /// datagridview数据集合转换成dataTable
        /// </summary>
        public static DataTable ConvertGridToTable(DataGridView dgv)
        {
            DataTable table = new DataTable();
            DataColumn col;
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                col = new DataColumn();
                // Column names come from header text, so two columns with the same header make
                // Columns.Add throw a DuplicateNameException.
                col.ColumnName = dgv.Columns[i].HeaderText.ToString();
                table.Columns.Add(col);
            }
            //数据插入table
            for (int i = 0; i < dgv.Rows.Count - 1; i++)
            {
                // The enclosing loop stops one short of Rows.Count, so the grid's last row is
                // never copied. Cells are copied by position, matching the column order built
                // above.
                DataRow dr = table.NewRow();
                for (int j = 0; j < dgv.Columns.Count; j++)
                {
                    dr[j] = dgv.Rows[i].Cells[j].Value;
                }
                table.Rows.Add(dr);
            }
            return table;
        }
        /// <summary>
        /// 二次压力计算饱和水蒸气分压力
        /// </summary>
        public static double VaporPressure(double T)
        {
            // Temperature is made absolute by adding 273.15, and the log with base 2.71828182 acts
            // as a natural log. The exponential is divided by 1000 before rounding to four
            // decimals.
            return Math.Round(Math.Exp(73.649 + (-7258.2 / (273.15 + T)) - (7.3037 * Math.Log((273.15 + T), 2.71828182)) + 4.1653e-06 * Math.Pow((273.15 + T), 2)) / 1000, 4);
        }
        /// <summary>
        /// 二次压力计算汽化潜热
        /// </summary>
        public static double LatentHeat(double T)
        {
            // Same cubic as the slot 10 line in EvaporatorDesigner.CalculateFullDesign; both round
            // to four decimals.
            return Math.Round(-0.000004 * Math.Pow(T, 3) + 0.0003 * Math.Pow(T, 2) - 0.5784 * T + 597.47, 4);
        }

        /// <summary>
        /// 空气水蒸气体积计算
        /// </summary>
        /// <param name="Pa0">饱和蒸汽压力</param>
        /// <param name="T">工作蒸汽温度</param>
        /// <returns>结果m3/h</returns>   
        public static double GasMoles(double Pa0, double T)
        {
            // Pa0 × 18 / 8.314, divided by the absolute temperature T + 273.15, rounded to four
            // decimals.
            return Math.Round((Pa0 * 18 / 8.314) / (273.15 + T), 4);
        }
        /// <summary>
        /// 空气出口喉管直径计算
        /// </summary>
        /// <param name="Q0">空气体积连续排放量（m3/h）</param>
        /// <param name="VS">出口声速 m/s</param>
        /// <param name="r">工况压力下泵送气体密度</param>
        /// <returns>结果mm</returns>
        public static double PipeDiameter(double Q0, double VS, double r)
        {
            // Rounding to one decimal happens before multiplying by 1000, so results come in steps
            // of 100. A root of 0.26 gives 0.3 and then 300, and any root below 0.05 gives 0.
            return Math.Round(Math.Sqrt((4 * Q0) / (11309.73336 * VS * r)), 1) * 1000;
        }
        /// <summary>
        /// 空气出口喉管直径计算
        /// </summary>
        /// <param name="Q0">气体质量排放量</param>
        /// <param name="VS">出口声速 m/s</param>
        /// <returns>结果mm</returns>
        public static double PipeDiameterByFlow(double Q0, double VS)
        {
            // Same as PipeDiameter without the density factor, with the same steps of 100.
            return Math.Round(Math.Sqrt((4 * Q0) / (11309.73336 * VS)), 1) * 1000;
        }
        /// <summary>
        /// 空气出口工况下密度计算
        /// </summary>
        /// <param name="M">空气摩尔质量</param>
        /// <param name="P">排放气体的绝对压力kPa</param>
        /// <param name="T">泵抽气体温度，℃</param>
        /// <returns> kg/m3 </returns>
        public static double GasDensity(double M, double P, double T)
        {
            // The absolute temperature appears squared in the denominator.
            return Math.Round((M * P) / (0.0038 * (273.15 + T) * (273.15 + T)), 4);
        }
        /// <summary>
        /// 压力计算抽负压，气体分压
        /// </summary>
        public static Results BisectionStep(ref double P, ref double P1, ref double P2, double Ta, double Tb)
        {
            Results result = new Results();
            // If Ta ≤ Tb, the lower bound P1 moves up to P; otherwise the upper bound P2 moves
            // down to P. Either way P becomes the new midpoint: P1 = 0, P2 = 100, P = 50 with Ta ≤
            // Tb gives P1 = 50 and P = 75.
            if (Ta <= Tb)
            {
                P1 = P;
                P = (P1 + P2) / 2;
                // Both branches report success and there is no convergence test, so the caller
                // decides when to stop.
                result.Success = true;
                result.Message = LocalizationHelper.GetString("Msg_CalcSuccess");
            }
            else
            {
                P2 = P;
                P = (P1 + P2) / 2;
                result.Success = true;
                result.Message = LocalizationHelper.GetString("Msg_CalcSuccess");
            }
            return result;
        }
    }
}
