/*
 * Static sizing routines that read and write numbered slots of one double array in place. Each
 * method takes the caller's array, fills its output slots from inputs and from slots it has just
 * filled, and returns the same array, or a Results status for the single-effect routine. Statement
 * order matters inside each method, because later formulas read slots written a few lines earlier.
 * No method checks its inputs, and since all arithmetic is on doubles, zero or equal values give
 * Infinity or NaN rather than exceptions.
 */
using Evaporate.Entity;
using System;
using System.Text;

namespace EvaporatorDesign
{
    class EvaporatorDesigner
    {
        /// <summary>
        /// 单效结晶计算
        /// </summary>
        /// <param name="Paramter">工艺参数-计算所需参数</param>
        public static Results CalculateGeometry(double[] Paramter)
        {
            // Results carries only the success flag and message. The computed values go back
            // through Paramter itself, so callers read slots 11 to 13 after the call.
            Results results = new Results();
            // Double division by zero does not throw, so the catch mainly sees an index error when
            // the array has fewer than 14 slots, a null array, or a failing localization lookup.
            try
            {
                // Dividing by 5, rounding to a whole number (halves go to even) and multiplying
                // back gives the nearest multiple of 5: a raw 37 becomes 7.4, then 7, then 35.
                Paramter[11] = Math.Round(Paramter[7] * Paramter[8] / (Paramter[1] * Paramter[3] * Paramter[10]) / 5) * 5;//循环液量=结晶热（KJ/h）*mm/（周期时间(h)*安息角的漏斗结晶器进料面积m2*冷凝温度下的汽化潜热(KJ/kg)）再圆整成5的倍数
                // Adding 0.5 before rounding pushes fractional results up, so 12.3 becomes 12.8
                // and then 13. Slot 12 must be set here because the next formula takes its square
                // root.
                Paramter[12] = Math.Round(Paramter[11] * 1000000 / (Paramter[4] * Paramter[5] * 3.1415926) + 0.5, 0);//文丘里管喉道流速=循环液量*1000000/(喉道直径*液体密度*3.1415926)+0.5四舍五入取整数位
                // Rounding the quotient and scaling it back by 100 yields whole hundreds: 1234
                // gives 12.34, then 12, then 1200.
                Paramter[13] = Math.Round((Paramter[5] * 1.3 * (Math.Pow(Paramter[12], 0.5) * 1.1 - 1) + Paramter[5] * 3 + 50) / 100, 0) * 100;//文丘里管上液位差应为=管道内径*1.3*(流速的根号下*1.1-1)+管道内径*3+50）/100，四舍五入，出将数放大100倍
                results.Success = true;
                results.Message = LocalizationHelper.GetString("Msg_CalcSuccess");
            }
            catch (Exception ex)
            {
                results.Success = false;
                results.Message = LocalizationHelper.GetString("Msg_CalcFailed") + ex.Message;
            }
            return results;
        }
        /// <summary>
        /// 双效结晶器
        /// </summary>
        public static double[] CalculateFullDesign(double[] Paramter)
        {
            // Log-mean of the differences slot 4 − slot 6 and slot 3 − slot 5, with the base
            // argument making it a natural log. Equal differences give 0/0, so NaN. The result
            // goes into slot 7, which is used below as a divisor.
            Paramter[7] = Math.Round((Paramter[4] - Paramter[6] - (Paramter[3] - Paramter[5])) / (Math.Log((Paramter[4] - Paramter[6]) / (Paramter[3] - Paramter[5]), 2.71828182)), 2);
            // Cubic in slot 3, the same polynomial as LatentHeat in EvaporatorFormulas, kept to
            // four decimals. It must come before the next line, which reads slot 10.
            Paramter[10] = Math.Round(-0.000004 * (Math.Pow(Paramter[3], 3)) + 0.0003 * (Math.Pow(Paramter[3], 2)) - 0.5784 * Paramter[3] + 597.47, 4);
            // Slot 14 = slot 12 × (slot 10 + slot 3 − slot 4). It feeds both slot 13 and slot 15.
            Paramter[14] = Math.Round(Paramter[10] * Paramter[12] + Paramter[12] * (Paramter[3] - Paramter[4]), 4);
            Paramter[13] = Math.Round(Paramter[14] * 4.183 / (Paramter[11] * (Paramter[5] - Paramter[6])), 4);
            // Rounded to the nearest multiple of 5 as in CalculateGeometry. It depends on slots 7
            // and 14 set above.
            Paramter[15] = Math.Round(Paramter[14] * Paramter[16] / Paramter[7] / Paramter[8] / 5) * 5;
            // Slot 15 × 10^6 divided by π × slot 17 × slot 18, pushed up by adding 0.5 before
            // rounding to a whole number.
            Paramter[22] = Math.Round((1000000 * Paramter[15]) / (Paramter[17] * Paramter[18] * 3.1415926) + 0.5, 0);
            // The bracket subtracts twice slot 19 from slot 18 and divides by 1000. If that
            // bracket is zero, or slot 22 is zero, the result is Infinity.
            Paramter[23] = Math.Round(Paramter[21] / 3600 / (Paramter[22] / Paramter[20] * 0.785 * Math.Pow((Paramter[18] / 1000 - Paramter[19] * 2 / 1000), 2)), 2);
            // Same rounding to whole hundreds as CalculateGeometry, reading slot 22 from two lines
            // above.
            Paramter[24] = Math.Round((Paramter[18] * 1.3 * (Math.Sqrt(Paramter[22]) * 1.1 - 1) + Paramter[18] * 3 + 50) / 100, 0) * 100;
            Paramter[25] = Paramter[17] + 600;
            return Paramter;
        }
        /// <summary>
        /// 双效结晶器-循环液次数计算
        /// </summary>
        public static double[] CalculateDesignVariantA(double[] Paramter)
        {
            // Unlike CalculateFullDesign, slot 14 is computed first from slots 12 and 10 and the
            // slot 3 − slot 4 difference, because the next line needs it to derive slot 5.
            Paramter[14] = Math.Round(Paramter[12] * Paramter[10] * (Paramter[3] - Paramter[4]) / 4.183, 2);
            // Slot 5 becomes an output here: slot 6 plus a term scaled by slot 9 / 100. The
            // log-mean on the next line reads this new value, so these two lines cannot be
            // swapped.
            Paramter[5] = Math.Round(Paramter[14] * Paramter[10] * Paramter[9] / 100 / (Paramter[11] * Paramter[13]) + Paramter[6], 2);
            Paramter[7] = Math.Round((Paramter[4] - Paramter[6] - (Paramter[3] - Paramter[5])) / (Math.Log((Paramter[4] - Paramter[6]) / (Paramter[3] - Paramter[5]), 2.71828182)), 2);
            // Slot 9 enters as a percentage (divided by slot 9, times 100). Adding 0.5 and
            // rounding with halves to even turns 3.0 into 4 but leaves 4.0 as 4.
            Paramter[15] = Math.Round(Paramter[14] * Paramter[16] / Paramter[7] / Paramter[8] / Paramter[9] * 100 + 0.5);
            Paramter[22] = Math.Round((1000000 * Paramter[15]) / (Paramter[17] * Paramter[18] * 3.1415926) + 0.5);
            Paramter[23] = Math.Round(Paramter[21] / 3600 / (Paramter[22] / Paramter[20] * 0.785 * Math.Pow((Paramter[18] / 1000 - Paramter[19] * 2 / 1000), 2)), 2);
            // This formula has no +50 inside the bracket, unlike CalculateFullDesign.
            Paramter[24] = Math.Round((Paramter[18] * 1.3 * (Math.Sqrt(Paramter[22]) * 1.1 - 1) + Paramter[18] * 3) / 100, 0) * 100;
            Paramter[25] = Paramter[17] + 600;
            return Paramter;
        }
        /// <summary>
        /// 双效结晶器-循环液次数计算
        /// </summary>
        public static double[] CalculateDesignVariantB(double[] Paramter)
        {
            // The log-mean comes first here and uses slot 5 as the caller supplied it, not a
            // derived value.
            Paramter[7] = Math.Round((Paramter[4] - Paramter[6] - (Paramter[3] - Paramter[5])) / (Math.Log((Paramter[4] - Paramter[6]) / (Paramter[3] - Paramter[5]), 2.71828182)), 2);
            Paramter[14] = Math.Round(Paramter[12] * Paramter[10] * (Paramter[3] - Paramter[4]) / 4.183, 4);
            // Divides by slot 11 and by slot 5 − slot 6; equal slots 5 and 6 give Infinity.
            Paramter[13] = Math.Round(Paramter[14] * 4.183 / Paramter[11] / (Paramter[5] - Paramter[6]), 2);//循环液量
            Paramter[15] = Math.Round(Paramter[14] * Paramter[16] / Paramter[7] / Paramter[8] / Paramter[9] * 100 + 0.5);
            // Slot 21 is overwritten from slot 13 / 1000 before the velocity formula reads it, so
            // whatever the caller put in slot 21 is discarded.
            Paramter[21] = Math.Round((Paramter[13] / 1000), 2);
            Paramter[22] = Math.Round((1000000 * Paramter[15]) / (Paramter[17] * Paramter[18] * 3.1415926) + 0.5);
            Paramter[23] = Math.Round(Paramter[21] / 3600 / (Paramter[22] / Paramter[20] * 0.785 * Math.Pow((Paramter[18] / 1000 - Paramter[19] * 2 / 1000), 2)), 2);
            Paramter[24] = Math.Round((Paramter[18] * 1.3 * (Math.Sqrt(Paramter[22]) * 1.1 - 1) + Paramter[18] * 3) / 100, 0) * 100;
            Paramter[25] = Paramter[17] + 600;
            return Paramter;
        }
    }
}
