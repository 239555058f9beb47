/*
 * Solves a small mass balance held in a shared double array. The relations applied are slot 1 =
 * slot 6 + slot 12, and slots 13, 14 and 15 = slots 2, 3 and 4 scaled by slot 1 / slot 12. Each
 * SolveMode method checks that three chosen slots are nonzero, derives other slots from those
 * relations in place, writes its own mode number into slot 0 and returns the same array. When the
 * check fails, it zeroes some output slots, shows a message box and returns without touching slot
 * 0, so slot 0 keeps the previous mode. Mass slots are rounded to integers and ratio slots to
 * three decimals.
 */
using Evaporate.Entity;
using System;
using System.Text;
using System.Windows.Forms;

namespace MassBalanceTools
{
    class MassBalanceSolver
    {
        /// <summary>
        /// 溶质进料加对应的结晶溶质质量
        /// </summary>
        public static double[] SolveMode0(double[] Paramters)
        {
            // The zero checks do not cover slot 1 equal to slot 6. In that case slot 12 is 0 and
            // the three ratios become Infinity or NaN rather than throwing.
            if (Paramters[1] != 0 && Paramters[2] != 0 && Paramters[6] != 0)
            {
                Paramters[12] = Math.Round(Paramters[1] - Paramters[6], 0);
                // Example: slot 1 = 1000, slot 6 = 400 and slot 2 = 0.2 give slot 12 = 600 and
                // slot 13 = 1000 × 0.2 / 600 = 0.333.
                Paramters[13] = Math.Round(Paramters[1] * Paramters[2] / Paramters[12], 3);
                Paramters[14] = Math.Round(Paramters[1] * Paramters[3] / Paramters[12], 3);
                Paramters[15] = Math.Round(Paramters[1] * Paramters[4] / Paramters[12], 3);
                Paramters[0] = 0;
                return Paramters;
            }
            else
            {
                // Slot 15 is left as it was on this path.
                Paramters[12] = 0; Paramters[13] = 0; Paramters[14] = 0;
                // The caller still receives the array, with the cleared slots.
                MessageBox.Show(LocalizationHelper.GetString("Msg_CalcParameterError"));
                return Paramters;
            }

        }
        /// <summary>
        /// 溶质进料量-结晶溶质
        /// </summary>
        public static double[] SolveMode1(double[] Paramters)
        {
            if (Paramters[1] != 0 && Paramters[2] != 0 && Paramters[12] != 0)
            {
                // Inverse of SolveMode0: slot 12 is given and slot 6 is the remainder.
                Paramters[6] = Math.Round(Paramters[1] - Paramters[12], 0);
                Paramters[13] = Math.Round(Paramters[1] * Paramters[2] / Paramters[12], 3);
                Paramters[14] = Math.Round(Paramters[1] * Paramters[3] / Paramters[12], 3);
                Paramters[15] = Math.Round(Paramters[1] * Paramters[4] / Paramters[12], 3);
                Paramters[0] = 1;
                return Paramters;
            }
            else
            {
                Paramters[6] = 0;
                Paramters[13] = 0; Paramters[14] = 0;
                MessageBox.Show(LocalizationHelper.GetString("Msg_CalcParameterError"));
                return Paramters;
            }

        }
        /// <summary>
        /// 溶质进料-结晶溶液饱和浓度
        /// </summary>
        public static double[] SolveMode2(double[] Paramters)
        {
            if (Paramters[1] != 0 && Paramters[2] != 0 && Paramters[13] != 0)
            {
                // Slot 12 comes from the ratio relation rearranged as slot 1 × slot 2 / slot 13.
                // For example, 1000 × 0.2 / 0.5 = 400, which leaves slot 6 = 600.
                Paramters[12] = Math.Round(Paramters[1] * Paramters[2] / Paramters[13], 0);
                Paramters[6] = Math.Round(Paramters[1] - Paramters[12], 0);
                // A nonzero slot 15 is first turned back into slot 4, and the next check
                // recomputes slot 15 from that rounded slot 4, so the pair agrees after rounding.
                // A zero slot 15 with a nonzero slot 4 gets slot 15 filled instead. Slots 3 and 14
                // are untouched in this mode.
                if (Paramters[15] != 0)
                {
                    Paramters[4] = Math.Round(Paramters[12] * Paramters[15] / Paramters[1], 3);
                }
                if (Paramters[4] != 0)
                {
                    Paramters[15] = Math.Round(Paramters[1] * Paramters[4] / Paramters[12], 3);
                }
                Paramters[0] = 2;
                return Paramters;
            }
            else
            {
                Paramters[12] = 0;
                Paramters[6] = 0;
                MessageBox.Show(LocalizationHelper.GetString("Msg_CalcParameterError"));
                return Paramters;
            }

        }
        /// <summary>
        /// 溶质进料-结晶溶液浓度
        /// </summary>
        public static double[] SolveMode3(double[] Paramters)
        {
            // This mode only checks that slots 1, 6 and 12 are set and records the mode; it
            // computes nothing.
            if (Paramters[1] != 0 && Paramters[6] != 0 && Paramters[12] != 0)
            {
                Paramters[0] = 3;
                return Paramters;
            }
            else
            {
                // On failure, slots 2 and 3 and their scaled counterparts 13 and 14 are cleared.
                Paramters[2] = 0; Paramters[3] = 0;
                Paramters[13] = 0; Paramters[14] = 0;
                MessageBox.Show(LocalizationHelper.GetString("Msg_CalcParameterError"));
                return Paramters;
            }

        }
        /// <summary>
        /// 进料浓度-结晶溶液浓度
        /// </summary>
        public static double[] SolveMode4(double[] Paramters)
        {
            if (Paramters[1] != 0 && Paramters[6] != 0 && Paramters[13] != 0)
            {
                // Of slots 13 to 15, only slot 13 is checked, so a zero slot 14 or 15 gives a zero
                // slot 3 or 4.
                Paramters[12] = Math.Round(Paramters[1] - Paramters[6], 0);
                Paramters[2] = Math.Round(Paramters[12] * Paramters[13] / Paramters[1], 3);
                Paramters[3] = Math.Round(Paramters[12] * Paramters[14] / Paramters[1], 3);
                Paramters[4] = Math.Round(Paramters[12] * Paramters[15] / Paramters[1], 3);
                Paramters[0] = 4;
                return Paramters;
            }
            else
            {
                // The failure path clears slots 12, 2 and 3 but leaves slot 4.
                Paramters[12] = 0; Paramters[2] = 0; Paramters[3] = 0;
                MessageBox.Show(LocalizationHelper.GetString("Msg_CalcParameterError"));
                return Paramters;
            }

        }
        /// <summary>
        /// 进料浓度-结晶溶质
        /// </summary>
        public static double[] SolveMode5(double[] Paramters)
        {
            if (Paramters[1] != 0 && Paramters[12] != 0 && Paramters[13] != 0)
            {
                // Reverse scaling: slot 2 = slot 12 × slot 13 / slot 1, so 400 × 0.5 / 1000 = 0.2.
                Paramters[2] = Math.Round(Paramters[12] * Paramters[13] / Paramters[1], 3);
                Paramters[3] = Math.Round(Paramters[12] * Paramters[14] / Paramters[1], 3);
                Paramters[4] = Math.Round(Paramters[12] * Paramters[15] / Paramters[1], 3);
                Paramters[6] = Math.Round(Paramters[1] - Paramters[12], 0);
                Paramters[0] = 5;
                return Paramters;
            }
            else
            {
                Paramters[2] = 0;
                Paramters[3] = 0; Paramters[6] = 0;
                MessageBox.Show(LocalizationHelper.GetString("Msg_CalcParameterError"));
                return Paramters;
            }

        }
        /// <summary>
        /// 溶液浓度-结晶溶质质量
        /// </summary>
        public static double[] SolveMode6(double[] Paramters)
        {
            if (Paramters[2] != 0 && Paramters[12] != 0 && Paramters[6] != 0)
            {
                // The total is rebuilt as slot 6 + slot 12, then the ratios follow as in
                // SolveMode0. Slots 3 and 4 are not checked, so zeros there give zeros in slots 14
                // and 15.
                Paramters[1] = Math.Round(Paramters[6] + Paramters[12], 0);
                Paramters[13] = Math.Round(Paramters[1] * Paramters[2] / Paramters[12], 3);
                Paramters[14] = Math.Round(Paramters[1] * Paramters[3] / Paramters[12], 3);
                Paramters[15] = Math.Round(Paramters[1] * Paramters[4] / Paramters[12], 3);
                Paramters[0] = 6;
                return Paramters;
            }
            else
            {
                Paramters[1] = 0;
                Paramters[13] = 0; Paramters[14] = 0;
                MessageBox.Show(LocalizationHelper.GetString("Msg_CalcParameterError"));
                return Paramters;
            }

        }
        /// <summary>
        /// 溶液浓度-剩余溶液量-结晶溶质
        /// </summary>
        public static double[] SolveMode7(double[] Paramters)
        {
            if (Paramters[2] != 0 && Paramters[6] != 0 && Paramters[13] != 0)
            {
                // Solves slot 2 × (slot 6 + slot 12) = slot 13 × slot 12 for slot 12: 0.2 × 600 /
                // (0.5 − 0.2) = 400, so slot 1 = 1000. Equal slots 2 and 13 divide by zero and
                // give Infinity, and slot 13 below slot 2 gives a negative mass.
                Paramters[12] = Math.Round(Paramters[2] * Paramters[6] / (Paramters[13] - Paramters[2]), 0);
                Paramters[1] = Math.Round(Paramters[6] + Paramters[12], 0);
                // Same slot 4 / slot 15 reconciliation as SolveMode2.
                if (Paramters[15] != 0)
                {
                    Paramters[4] = Math.Round(Paramters[12] * Paramters[15] / Paramters[1], 3);
                }
                if (Paramters[4] != 0)
                {
                    Paramters[15] = Math.Round(Paramters[1] * Paramters[4] / Paramters[12], 3);
                }
                Paramters[0] = 7;
                return Paramters;
            }
            else
            {
                Paramters[12] = 0;
                Paramters[1] = 0;
                MessageBox.Show(LocalizationHelper.GetString("Msg_CalcParameterError"));
                return Paramters;
            }

        }
        /// <summary>
        /// 剩余溶质量-溶液浓度-结晶溶质
        /// </summary>
        public static double[] SolveMode8(double[] Paramters)
        {
            if (Paramters[6] != 0 && Paramters[12] != 0 && Paramters[13] != 0)
            {
                // Slot 1 is rebuilt first because the three concentration lines divide by it.
                Paramters[1] = Math.Round(Paramters[6] + Paramters[12], 0);
                Paramters[2] = Math.Round(Paramters[12] * Paramters[13] / Paramters[1], 3);
                Paramters[3] = Math.Round(Paramters[12] * Paramters[14] / Paramters[1], 3);
                Paramters[4] = Math.Round(Paramters[12] * Paramters[15] / Paramters[1], 3);
                Paramters[0] = 8;
                return Paramters;
            }
            else
            {
                Paramters[1] = 0; Paramters[2] = 0; Paramters[3] = 0;
                MessageBox.Show(LocalizationHelper.GetString("Msg_CalcParameterError"));
                return Paramters;
            }

        }
        /// <summary>
        /// 溶液浓度-结晶溶质-剩余溶液量
        /// </summary>
        public static double[] SolveMode9(double[] Paramters)
        {
            if (Paramters[2] != 0 && Paramters[12] != 0 && Paramters[13] != 0)
            {
                // Slot 1 = slot 12 × slot 13 / slot 2, so 400 × 0.5 / 0.2 = 1000, and then slot 6
                // = 600.
                Paramters[1] = Math.Round(Paramters[12] * Paramters[13] / Paramters[2], 0);
                Paramters[6] = Math.Round(Paramters[1] - Paramters[12], 0);
                if (Paramters[15] != 0)
                {
                    Paramters[4] = Math.Round(Paramters[12] * Paramters[15] / Paramters[1], 3);
                }
                if (Paramters[4] != 0)
                {
                    Paramters[15] = Math.Round(Paramters[1] * Paramters[4] / Paramters[12], 3);
                }
                Paramters[0] = 9;
                return Paramters;
            }
            else
            {
                // Failure leaves slots 4 and 15 as they were.
                Paramters[1] = 0; Paramters[6] = 0;
                MessageBox.Show(LocalizationHelper.GetString("Msg_CalcParameterError"));
                return Paramters;
            }

        }
    }
}
