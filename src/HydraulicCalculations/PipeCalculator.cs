/*
 * Turns design figures into rounded flow values, stepped selections and motor power steps through
 * static routines. Those that return Results catch any exception and report it as Success false
 * with a message. Power and ClassifyLoadRange return a value directly. Most routines read and
 * write numbered slots of caller-owned double arrays, so data moves between them through shared
 * slots. CalculatePipeFlowRate or CalculateFlowVelocity fill calc slots 3, 5 and 6, which
 * CalculateMotorPowerRating then reads, together with slots 2 and 4, to fill 7 through 11. The
 * rest are stepwise lookups with inclusive upper bounds that answer through ref parameters. No
 * array routine touches index 0.
 */
using Evaporate.Entity;
using System;
using System.Windows.Forms;

namespace HydraulicCalculations
{
    /// <summary>
    /// 蒸发器浮点数计算
    /// </summary>
    class PipeCalculator
    {
        #region 风机叶轮直径和转速的计算

        /// <summary>
        /// 风机叶轮直径和转速的计算
        /// </summary>
        /// <param name="DblDesignData">基础设计数据数组</param>
        /// <param name="DblCalcData">计算数据项目数组</param>
        /// <returns></returns>
        public static Results CalculatePipeFlowRate(double[] DblDesignData, double[] DblCalcData)
        {
            // Reads design slots 2, 5, 6 and 12 with calc slots 1 and 2, and writes calc slots 3,
            // 5 and 6 in place. Arrays are reference types, so the caller sees the new values
            // after the call returns.
            Results output = new Results();

            // Only thrown exceptions reach the catch, such as a null or too-short array. Dividing
            // a double by zero does not throw; it yields infinity or NaN, which is stored as an
            // ordinary result.
            try
            {
                // The default is written into the caller's array, so later readers of design slot
                // 11 see 10000 instead of zero. Nothing further in this method reads that slot.
                if (DblDesignData[11] == 0)
                    DblDesignData[11] = 10000;

                // The result is rounded to the nearest multiple of 50. With
                // design[5]-2·design[6]=100, design[12]=1, calc[1]=10 and design[2]=1:
                // 0.785398·10000·10·3.6/1000 = 282.74, divided by 50 gives 5.65, which rounds to
                // 6, so slot 3 becomes 300.
                DblCalcData[3] = Math.Round(0.78539815 * Math.Pow(DblDesignData[5] - 2 * DblDesignData[6], 2) * DblDesignData[12] * DblCalcData[1] * 3.6 / 1000 / DblDesignData[2] / 50, 0) * 50;

                // This must run after slot 3 is set above, because it reads that value. It takes
                // the square root of 4·slot3/(3600·π·slot2), rounds it to one decimal and
                // multiplies by 1000, so the result is a multiple of 100. With slot 3 = 300 and
                // slot 2 = 10 the root is 0.103, which rounds to 0.1 and gives 100.
                DblCalcData[5] = Math.Round(Math.Pow(DblCalcData[3] / DblCalcData[2] / 3600 / 3.1415926 * 4, 0.5), 1) * 1000;

                // This is the same rule as SelectFanStages, so both must change together. The
                // sum of exactly 2 gives 3.
                if ((DblDesignData[1] + DblDesignData[2]) > 2)
                {
                    DblCalcData[6] = 4;
                }
                else
                {
                    DblCalcData[6] = 3;
                }

                output.Success = true;
                // Every routine here uses the same string-table entry for success. Each catch
                // prefixes the exception text with its own entry, except the two layout-distance
                // lookups, which share one.
                output.Message = StringTable.StringTable.GetString(41148);
            }
            catch (Exception ex)
            {
                // Nothing is rolled back on failure. Slots written before the exception keep their
                // new values.
                output.Success = false;
                output.Message = StringTable.StringTable.GetString(47746) + ex.Message;
            }
            return output;
        }

        #endregion

        #region 后向式风机叶轮直径和转速的计算

        /// <summary>
        /// 后向式风机叶轮直径和转速的计算
        /// </summary>
        /// <param name="DblDesignData">基础设计数据数组</param>
        /// <param name="DblCalcData">计算数据项目数组</param>
        /// <returns></returns>
        public static Results CalculateFlowVelocity(double[] DblDesignData, double[] DblCalcData)
        {
            // Differs from CalculatePipeFlowRate only in how slot 3 is derived and in what slot 6
            // holds: 18 to 30 here rather than 3 or 4. Whichever of the two runs last decides slot
            // 6 for later readers such as CalculateMotorPowerRating.
            Results output = new Results();

            try
            {
                // This rounds to the nearest multiple of 5. With design[12]=2, calc[1]=100 and
                // design[2]=4: 2·100/4/5 = 10, giving 50.
                DblCalcData[3] = Math.Round(DblDesignData[12] * DblCalcData[1] / DblDesignData[2] / 5, 0) * 5;
                // Same form as the slot 5 formula in CalculatePipeFlowRate, fed by the slot 3 just
                // computed, so the two lines must stay in this order.
                DblCalcData[5] = Math.Round(Math.Pow(DblCalcData[3] / DblCalcData[2] / 3600 / 3.1415926 * 4, 0.5), 1) * 1000;

                // These bands match SelectHeatExchangeRounds, but here the input is the computed
                // [3], not the design [3]. Each upper bound is inclusive, so 80 gives 18 and 80.01
                // gives 20.
                if (DblCalcData[3] <= 80)
                {
                    DblCalcData[6] = 18;
                }
                else if (DblCalcData[3] <= 300)
                {
                    DblCalcData[6] = 20;
                }
                else if (DblCalcData[3] <= 400)
                {
                    DblCalcData[6] = 22;
                }
                else if (DblCalcData[3] <= 800)
                {
                    DblCalcData[6] = 25;
                }
                else
                {
                    DblCalcData[6] = 30;
                }

                output.Success = true;
                output.Message = StringTable.StringTable.GetString(41148);
            }
            catch (Exception ex)
            {
                output.Success = false;
                output.Message = StringTable.StringTable.GetString(47816) + ex.Message;
            }
            return output;
        }

        #endregion

        #region 蒸发器换热轮数计算

        /// <summary>
        /// 蒸发器换热轮数计算
        /// </summary>
        /// <param name="DblDesignData">基础设计数据数组</param>
        /// <param name="DblRoundNoMin">返回轮数</param>
        /// <returns></returns>
        public static Results SelectHeatExchangeRounds(double[] DblDesignData, ref double DblRoundNoMin)
        {
            // Reads only design slot 3 and writes only the ref result. A NaN fails every
            // comparison and yields 30.
            Results output = new Results();

            try
            {
                if (DblDesignData[3] <= 80)
                {
                    DblRoundNoMin = 18;
                }
                else if (DblDesignData[3] <= 300)
                {
                    DblRoundNoMin = 20;
                }
                else if (DblDesignData[3] <= 400)
                {
                    DblRoundNoMin = 22;
                }
                else if (DblDesignData[3] <= 800)
                {
                    DblRoundNoMin = 25;
                }
                else
                {
                    DblRoundNoMin = 30;
                }

                output.Success = true;
                output.Message = StringTable.StringTable.GetString(41148);
            }
            catch (Exception ex)
            {
                output.Success = false;
                output.Message = StringTable.StringTable.GetString(47886) + ex.Message;
            }
            return output;
        }

        #endregion

        #region 蒸发器风机级数计算

        /// <summary>
        /// 蒸发器风机级数计算
        /// </summary>
        /// <param name="DblDesignData">基础设计数据数组</param>
        /// <param name="NLevelMin">返回风机级数</param>
        /// <returns></returns>
        public static Results SelectFanStages(double[] DblDesignData, ref double NLevelMin)
        {
            // Only design slots 1 and 2 are read. A NaN in either makes the sum NaN, which fails
            // the test and yields 3.
            Results output = new Results();

            try
            {
                if ((DblDesignData[1] + DblDesignData[2]) > 2)
                {
                    NLevelMin = 4;
                }
                else
                {
                    NLevelMin = 3;
                }

                output.Success = true;
                output.Message = StringTable.StringTable.GetString(41148);
            }
            catch (Exception ex)
            {
                output.Success = false;
                output.Message = StringTable.StringTable.GetString(47984) + ex.Message;
            }
            return output;
        }

        #endregion

        #region 计算密度和压机的蒸发温度

        /// <summary>
        /// 计算密度和压机的蒸发温度
        /// </summary>
        /// <param name="DblCalcData">计算数据项目数组</param>
        /// <returns></returns>
        public static Results CalculateMotorPowerRating(double[] DblCalcData)
        {
            // Reads calc slots 2, 4, 5 and 6 and writes slots 7 to 11 in order, each step feeding
            // the next. Slots 5 and 6 are also written by CalculatePipeFlowRate and
            // CalculateFlowVelocity, so this method sees whatever those left there if they ran
            // first.
            Results _Results = new Results();

            try
            {
                // When slot 4 is 100 or more, slot 7 is zero. Slot 8 below then reduces to exactly
                // 18 whenever slot 6 is positive.
                if (DblCalcData[4] >= 100)
                {
                    DblCalcData[7] = 0;
                }
                else
                {
                    // The threshold is inclusive, so a slot 5 of exactly 0.012 takes the first
                    // formula.
                    if (DblCalcData[5] >= 0.012)
                    {
                        // Since 10^(log10(k)·log10(x)) equals x^log10(k), this is
                        // 2·0.92·slot2^log10(4.7826…). At slot 2 = 10 it gives 2·0.92·4.7826 =
                        // 8.8. A slot 2 of zero gives 0 through a negative-infinity exponent.
                        DblCalcData[7] = Math.Pow(10, (Math.Log10(4.782608695652174) * Math.Log10(DblCalcData[2]) + Math.Log10(.92))) * 2;
                    }
                    else
                    {
                        // By the same identity this is 2·0.66·slot2^log10(5.1515…). At slot 2 = 10
                        // it gives 2·0.66·5.1515 = 6.8.
                        DblCalcData[7] = Math.Pow(10, (Math.Log10(5.151515151515151) * Math.Log10(DblCalcData[2]) + Math.Log10(.66))) * 2;
                    }
                }
                // This is a harmonic mean of 18 and 28.95 weighted by slots 6 and 7. Both slots at
                // 4 give 8/(0.2222+0.1382) ≈ 22.198. If both are zero the result is NaN, which
                // carries through slots 9 and 10.
                DblCalcData[8] = Math.Round((DblCalcData[6] + DblCalcData[7]) / (DblCalcData[6] / 18 + DblCalcData[7] / 28.95), 4);
                // With slot 8 = 18 this gives 101.325·18/2272.0617 ≈ 0.8027.
                DblCalcData[9] = Math.Round(101.325 * DblCalcData[8] / 2272.06169999999970, 4);
                // Scales slot 6 plus slot 7 by (273.15 + slot 4)/273.15 and by 0.101325, then
                // divides by slots 5 and 9. A zero in either divisor gives infinity rather than an
                // exception.
                DblCalcData[10] = Math.Round((DblCalcData[6] + DblCalcData[7]) * (273.15 + DblCalcData[4]) * .101325 / 273.15 / DblCalcData[5] / DblCalcData[9], 4);

                // Only an exact 0 takes this branch, including any value under 0.00005 that the
                // four-place rounding collapses. NaN fails every comparison in this chain and
                // reaches the final else.
                if (DblCalcData[10] == 0)
                {
                    // MessageBox.Show is modal, so calculation pauses until the user dismisses it.
                    // The zeros are written afterwards.
                    MessageBox.Show(StringTable.StringTable.GetString(48084));
                    DblCalcData[10] = 0;
                    DblCalcData[11] = 0;
                }
                else if (DblCalcData[10] <= 28)
                {
                    // Each band raises slot 10 to its band's upper bound and sets slot 11 from the
                    // same row. For example 60 becomes 65 with 2.2, and any negative value becomes
                    // 28 with 1.1.
                    DblCalcData[10] = 28;
                    DblCalcData[11] = 1.1;
                }
                else if (DblCalcData[10] <= 50)
                {
                    DblCalcData[10] = 50;
                    DblCalcData[11] = 1.5;
                }
                else if (DblCalcData[10] <= 65)
                {
                    DblCalcData[10] = 65;
                    DblCalcData[11] = 2.2;
                }
                else if (DblCalcData[10] <= 78)
                {
                    DblCalcData[10] = 78;
                    DblCalcData[11] = 3;
                }
                else if (DblCalcData[10] <= 160)
                {
                    DblCalcData[10] = 160;
                    DblCalcData[11] = 4.0;
                }
                else if (DblCalcData[10] <= 230)
                {
                    DblCalcData[10] = 230;
                    DblCalcData[11] = 5.5;
                }
                else if (DblCalcData[10] <= 280)
                {
                    DblCalcData[10] = 280;
                    DblCalcData[11] = 7.5;
                }
                else if (DblCalcData[10] <= 400)
                {
                    DblCalcData[10] = 400;
                    DblCalcData[11] = 11;
                }
                else if (DblCalcData[10] <= 500)
                {
                    DblCalcData[10] = 500;
                    DblCalcData[11] = 15;
                }
                else if (DblCalcData[10] <= 610)
                {
                    DblCalcData[10] = 610;
                    DblCalcData[11] = 18.5;
                }
                else if (DblCalcData[10] <= 760)
                {
                    DblCalcData[10] = 760;
                    DblCalcData[11] = 22;
                }
                else if (DblCalcData[10] <= 850)
                {
                    DblCalcData[10] = 850;
                    DblCalcData[11] = 30;
                }
                else if (DblCalcData[10] <= 1100)
                {
                    DblCalcData[10] = 1100;
                    DblCalcData[11] = 37;
                }
                else if (DblCalcData[10] <= 1200)
                {
                    DblCalcData[10] = 1200;
                    DblCalcData[11] = 37;
                }
                else if (DblCalcData[10] <= 1500)
                {
                    DblCalcData[10] = 1500;
                    DblCalcData[11] = 45;
                }
                else if (DblCalcData[10] <= 1700)
                {
                    DblCalcData[10] = 1700;
                    DblCalcData[11] = 45;
                }
                else if (DblCalcData[10] <= 2400)
                {
                    DblCalcData[10] = 2400;
                    DblCalcData[11] = 75;
                }
                else
                {
                    // Values above 2400 land here, as do infinities from a zero divisor and NaN
                    // from an empty slot 6 plus slot 7.
                    MessageBox.Show(StringTable.StringTable.GetString(48102));
                    DblCalcData[10] = 0;
                    DblCalcData[11] = 0;
                }
                // Success is still set to true after either message branch. The zeros in slots 10
                // and 11 are what signal that no band matched.
                _Results.Success = true;
                _Results.Message = StringTable.StringTable.GetString(41148);
            }
            catch (Exception ex)
            {
                _Results.Success = false;
                _Results.Message = StringTable.StringTable.GetString(48132) + ex.Message;
            }
            return _Results;
        }

        #endregion

        #region 计算出口静压

        /// <summary>
        /// 计算出口静压
        /// </summary>
        /// <param name="DblN2">轴流风机级数数组</param>
        /// <param name="DblN">轴流风机数数组</param>
        /// <param name="DblRoundNoMin">窄通道蒸发器所需的最小热交换轮数数组</param>
        /// <param name="DblPmin">窄通道蒸发器所需的最小热交换轮数</param>
        /// <param name="DblPressure">静压数组</param>
        /// <param name="DblMinM">理论风机功率数组</param>
        /// <returns></returns>
        public static Results CalculateSectionPowerLoads(double[] DblN2, double[] DblN, double[] DblRoundNoMin, double[] DblPmin, double[] DblPressure, double[] DblMinM)
        {
            // Fills DblPressure and DblMinM element by element from index 1 on. Every index below
            // DblMinM.Length must also exist in DblPressure. Every index except the last must
            // exist in DblN2, DblN, DblRoundNoMin and DblPmin, or the catch reports failure with
            // earlier elements already written.
            Results _Results = new Results();

            try
            {
                // Index 0 is skipped, and the last index gets separate treatment inside the loop.
                for (int i = 1; i < DblMinM.Length; i++)
                {
                    if (i == DblMinM.Length - 1)
                    {
                        // For the last element, pressure is 0.75 of the DblMinM value the caller
                        // placed there. The loop never writes that element of DblMinM.
                        DblPressure[i] = Math.Round(DblMinM[i] * 0.75, 4);
                    }
                    else
                    {
                        // With DblN2=2, DblN=3, DblRoundNoMin=20 and DblPmin=1:
                        // 100·2·3·20·9.8/3600000 = 0.032667, which rounds to 0.0327. A zero
                        // DblPmin yields infinity here instead of throwing.
                        DblPressure[i] = Math.Round(100 * DblN2[i] * DblN[i] * DblRoundNoMin[i] * 9.8 / 3600000 / DblPmin[i], 4);

                        // The factor falls from 1.8 to 1.25 as pressure rises, and the product is
                        // snapped with Power. The 0.0327 above falls in the first band: 0.0327·1.8
                        // = 0.059, which Power turns into 0.55. A pressure of 4 gives 4·1.4 = 5.6,
                        // which becomes 7.5.
                        if (DblPressure[i] <= 1.5)
                            DblMinM[i] = Power(DblPressure[i] * 1.8);
                        else if (DblPressure[i] <= 3)
                            DblMinM[i] = Power(DblPressure[i] * 1.5);
                        else if (DblPressure[i] <= 5)
                            DblMinM[i] = Power(DblPressure[i] * 1.4);
                        else if (DblPressure[i] <= 10)
                            DblMinM[i] = Power(DblPressure[i] * 1.3);
                        else
                            DblMinM[i] = Power(DblPressure[i] * 1.25);
                    }
                }

                _Results.Success = true;
                _Results.Message = StringTable.StringTable.GetString(41148);
            }
            catch (Exception ex)
            {
                _Results.Success = false;
                _Results.Message = StringTable.StringTable.GetString(48200) + ex.Message;
            }
            return _Results;
        }

        #endregion

        #region 蒸发器到冷凝器的距离

        /// <summary>
        /// 蒸发器到冷凝器的距离
        /// </summary>
        /// <param name="DblDist">布置距离</param>
        /// <param name="BestDist">返回的最优距离</param>
        /// <returns></returns>
        public static Results SelectCondenserDistance(double DblDist, ref double BestDist)
        {
            // Bands DblDist at 5000, 25000, 50000, 75000 and 100000, all inclusive, onto 5 to 30
            // in steps of 5. For example 5000 gives 5, 5000.5 gives 10 and 60000 gives 20. NaN
            // fails every test and gives 30.
            Results _Results = new Results();

            try
            {
                if (DblDist <= 5000)
                {
                    BestDist = 5;
                }
                else if (DblDist <= 25000)
                {
                    BestDist = 10;
                }
                else if (DblDist <= 50000)
                {
                    BestDist = 15;
                }
                else if (DblDist <= 75000)
                {
                    BestDist = 20;
                }
                else if (DblDist <= 100000)
                {
                    BestDist = 25;
                }
                else
                {
                    BestDist = 30;
                }
                _Results.Success = true;
                _Results.Message = StringTable.StringTable.GetString(41148);
            }
            catch (Exception ex)
            {
                _Results.Success = false;
                _Results.Message = StringTable.StringTable.GetString(48266) + ex.Message;
            }
            return _Results;
        }

        #endregion

        #region 电机功率档位

        /// <summary>
        /// 按标准电机功率档位取整
        /// </summary>
        /// <param name="power">计算功率</param>
        /// <returns></returns>
        public static double Power(double power)
        {
            // Up to 1000, returns the smallest listed step that is not below the input. For
            // example 1.6 gives 2.2, and exactly 1.5 stays 1.5. There is no try block, since
            // comparisons and arithmetic on doubles do not throw.
            double result = 0;

            // Only an exact 0 maps to 0. Any negative input passes the next test and becomes 0.55.
            // NaN fails every test and reaches the final formula, which returns NaN.
            if (power == 0)
                result = 0;
            else if (power <= 0.55)
                result = 0.55;
            else if (power <= 0.75)
                result = 0.75;
            else if (power <= 1.1)
                result = 1.1;
            else if (power <= 1.5)
                result = 1.5;
            else if (power <= 2.2)
                result = 2.2;
            else if (power <= 3)
                result = 3;
            else if (power <= 4)
                result = 4;
            else if (power <= 5.5)
                result = 5.5;
            else if (power <= 7.5)
                result = 7.5;
            else if (power <= 11)
                result = 11;
            else if (power <= 15)
                result = 15;
            else if (power <= 18.5)
                result = 18.5;
            else if (power <= 22)
                result = 22;
            else if (power <= 30)
                result = 30;
            else if (power <= 37)
                result = 37;
            else if (power <= 45)
                result = 45;
            else if (power <= 55)
                result = 55;
            else if (power <= 75)
                result = 75;
            else if (power <= 90)
                result = 90;
            else if (power <= 110)
                result = 110;
            else if (power <= 132)
                result = 132;
            else if (power <= 160)
                result = 160;
            else if (power <= 185)
                result = 185;
            else if (power <= 200)
                result = 200;
            else if (power <= 220)
                result = 220;
            else if (power <= 250)
                result = 250;
            else if (power <= 280)
                result = 280;
            else if (power <= 315)
                result = 315;
            else if (power <= 355)
                result = 355;
            else if (power <= 400)
                result = 400;
            else if (power <= 450)
                result = 450;
            else if (power <= 500)
                result = 500;
            else if (power <= 560)
                result = 560;
            else if (power <= 630)
                result = 630;
            else if (power <= 710)
                result = 710;
            else if (power <= 800)
                result = 800;
            else if (power <= 900)
                result = 900;
            else if (power <= 1000)
                result = 1000;
            else if (power <= 1185)
                result = 1120;
            else if (power <= 1325)
                result = 1250;
            else if (power <= 1500)
                result = 1400;
            else if (power <= 1700)
                result = 1600;
            else if (power <= 1900)
                result = 1800;
            else if (power <= 2100)
                result = 2000;
            else
                result = Math.Round(power / 100 + 0.5, 0) * 100;

            // Inputs above 2100 come from the last formula, which adds half to power/100 before
            // rounding. For example 2150 gives 21.5 + 0.5 = 22, so the result is 2200.
            return result;
        }

        #endregion

        #region 负荷范围分类

        /// <summary>
        /// 负荷范围分类
        /// </summary>
        /// <param name="DblPower">制冷量 KW</param>
        /// <returns></returns>
        public static string ClassifyLoadRange(double DblPower)
        {
            // The split at 500 is inclusive: 500 takes the first text and 500.01 the second. The
            // same 500 boundary ends the two-key tables in LookupAirVolume and
            // LookupLayoutDistanceAlternate.
            if (DblPower <= 500)
                return StringTable.StringTable.GetString(48336);
            else
                return StringTable.StringTable.GetString(48348);
        }

        #endregion

        #region 窄通道蒸发器所需的风量

        /// <summary>
        /// 窄通道蒸发器所需的风量
        /// </summary>
        /// <param name="DblPower">制冷量 KW</param>
        /// <param name="DblNo">冷凝器的个数</param>
        /// <param name="MinNeed">风量 M3/h</param>
        /// <returns></returns>
        public static Results LookupAirVolume(double DblPower, double DblNo, ref double MinNeed)
        {
            // Only the ref result is written. Across each row the values drop by 5 per column,
            // except the first row's last step from 15 to 12. Each row starts 5 above the one
            // before, from 25 up to 65.
            Results _Results = new Results();

            try
            {
                // This is a two-key table: rows by DblPower, columns by DblNo at 20/40/60, all
                // bounds inclusive. For example DblPower=15 and DblNo=45 give 25.
                // LookupLayoutDistanceAlternate holds the same numbers, so both tables must change
                // together.
                if (DblPower <= 3)
                {
                    if (DblNo <= 20)
                    {
                        MinNeed = 25;
                    }
                    else if (DblNo <= 40)
                    {
                        MinNeed = 20;
                    }
                    else if (DblNo <= 60)
                    {
                        MinNeed = 15;
                    }
                    else
                    {
                        MinNeed = 12;
                    }
                }
                else if (DblPower <= 10)
                {
                    if (DblNo <= 20)
                    {
                        MinNeed = 30;
                    }
                    else if (DblNo <= 40)
                    {
                        MinNeed = 25;
                    }
                    else if (DblNo <= 60)
                    {
                        MinNeed = 20;
                    }
                    else
                    {
                        MinNeed = 15;
                    }
                }
                else if (DblPower <= 20)
                {
                    if (DblNo <= 20)
                    {
                        MinNeed = 35;
                    }
                    else if (DblNo <= 40)
                    {
                        MinNeed = 30;
                    }
                    else if (DblNo <= 60)
                    {
                        MinNeed = 25;
                    }
                    else
                    {
                        MinNeed = 20;
                    }
                }
                else if (DblPower <= 40)
                {
                    if (DblNo <= 20)
                    {
                        MinNeed = 40;
                    }
                    else if (DblNo <= 40)
                    {
                        MinNeed = 35;
                    }
                    else if (DblNo <= 60)
                    {
                        MinNeed = 30;
                    }
                    else
                    {
                        MinNeed = 25;
                    }
                }
                else if (DblPower <= 70)
                {
                    if (DblNo <= 20)
                    {
                        MinNeed = 45;
                    }
                    else if (DblNo <= 40)
                    {
                        MinNeed = 40;
                    }
                    else if (DblNo <= 60)
                    {
                        MinNeed = 35;
                    }
                    else
                    {
                        MinNeed = 30;
                    }
                }
                else if (DblPower <= 100)
                {
                    if (DblNo <= 20)
                    {
                        MinNeed = 50;
                    }
                    else if (DblNo <= 40)
                    {
                        MinNeed = 45;
                    }
                    else if (DblNo <= 60)
                    {
                        MinNeed = 40;
                    }
                    else
                    {
                        MinNeed = 35;
                    }
                }
                else if (DblPower <= 150)
                {
                    if (DblNo <= 20)
                    {
                        MinNeed = 55;
                    }
                    else if (DblNo <= 40)
                    {
                        MinNeed = 50;
                    }
                    else if (DblNo <= 60)
                    {
                        MinNeed = 45;
                    }
                    else
                    {
                        MinNeed = 40;
                    }
                }
                else if (DblPower <= 200)
                {
                    if (DblNo <= 20)
                    {
                        MinNeed = 60;
                    }
                    else if (DblNo <= 40)
                    {
                        MinNeed = 55;
                    }
                    else if (DblNo <= 60)
                    {
                        MinNeed = 50;
                    }
                    else
                    {
                        MinNeed = 45;
                    }
                }
                else if (DblPower <= 300)
                {
                    if (DblNo <= 20)
                    {
                        MinNeed = 65;
                    }
                    else if (DblNo <= 40)
                    {
                        MinNeed = 60;
                    }
                    else if (DblNo <= 60)
                    {
                        MinNeed = 55;
                    }
                    else
                    {
                        MinNeed = 50;
                    }
                }
                else  if (DblPower <= 500)
                {
                    // This row has only two columns, split at 40. So DblPower=450 with DblNo=50
                    // gives 65, and any DblNo up to 40 gives 70.
                    if (DblNo <= 40)
                    {
                        MinNeed = 70;
                    }
                    else
                    {
                        MinNeed = 65;
                    }
                }
                else
                {
                    // Above 500 the count is ignored and the result is 70. A NaN DblPower also
                    // lands here because it fails every comparison.
                    MinNeed = 70;
                }
                _Results.Success = true;
                _Results.Message = StringTable.StringTable.GetString(41148);
            }
            catch (Exception ex)
            {
                _Results.Success = false;
                _Results.Message = StringTable.StringTable.GetString(48360) + ex.Message;
            }
            return _Results;
        }

        #endregion

        #region 窄通道蒸发器布置距离

        /// <summary>
        /// 窄通道蒸发器布置距离
        /// </summary>
        /// <param name="DblPower">制冷量 KW</param>
        /// <param name="Noise">机组噪声</param>
        /// <param name="MinDist">最小距离 mm</param>
        /// <returns></returns>
        public static Results LookupLayoutDistance(double DblPower, double Noise, ref double MinDist)
        {
            // Rows split DblPower at 500, 1000, 5000, 10000, 15000, 20000 and 30000, each with a
            // Noise split at 5 inclusive. For example DblPower=800 with Noise=6 gives 60. Results
            // never fall as DblPower rises, and a Noise above 5 never gives a larger value than 5
            // or less.
            Results _Results = new Results();

            try
            {
                if (DblPower <= 500)
                {
                    if (Noise <= 5)
                    {
                        MinDist = 60;
                    }
                    else
                    {
                        MinDist = 55;
                    }
                }
                else if (DblPower <= 1000)
                {
                    if (Noise <= 5)
                    {
                        MinDist = 65;
                    }
                    else
                    {
                        MinDist = 60;
                    }
                }
                else if (DblPower <= 5000)
                {
                    if (Noise <= 5)
                    {
                        MinDist = 68;
                    }
                    else
                    {
                        MinDist = 65;
                    }
                }
                else if (DblPower <= 10000)
                {
                    // In this row, the 15000 row and the 30000 row, both Noise branches give the
                    // same value, so Noise has no effect there.
                    if (Noise <= 5)
                    {
                        MinDist = 68;
                    }
                    else
                    {
                        MinDist = 68;
                    }
                }
                else if (DblPower <= 15000)
                {
                    if (Noise <= 5)
                    {
                        MinDist = 68;
                    }
                    else
                    {
                        MinDist = 68;
                    }
                }
                else if (DblPower <= 20000)
                {
                    if (Noise <= 5)
                    {
                        MinDist = 70;
                    }
                    else
                    {
                        MinDist = 68;
                    }
                }
                else if (DblPower <= 30000)
                {
                    if (Noise <= 5)
                    {
                        MinDist = 70;
                    }
                    else
                    {
                        MinDist = 70;
                    }
                }
                else
                {
                    // Above 30000, or for a NaN DblPower, Noise is ignored and the result is 70.
                    MinDist = 70;
                }
                _Results.Success = true;
                _Results.Message = StringTable.StringTable.GetString(41148);
            }
            catch (Exception ex)
            {
                _Results.Success = false;
                _Results.Message = StringTable.StringTable.GetString(48434) + ex.Message;
            }
            return _Results;
        }

        #endregion

        #region 窄通道蒸发器的布置距离

        /// <summary>
        /// 窄通道蒸发器的布置距离
        /// </summary>
        /// <param name="DblPower">制冷量 KW</param>
        /// <param name="DblnNo">冷凝器个数</param>
        /// <param name="MinDist">最小距离 mm</param>
        /// <returns></returns>
        public static Results LookupLayoutDistanceAlternate(double DblPower, double DblnNo, ref double MinDist)
        {
            // Writes only the ref result. As in LookupAirVolume, any DblPower above 500, or NaN,
            // gives 70 whatever DblnNo is.
            Results _Results = new Results();

            try
            {
                // This mirrors the LookupAirVolume table exactly, and the error text is shared
                // with LookupLayoutDistance.
                if (DblPower <= 3)
                {
                    if (DblnNo <= 20)
                    {
                        MinDist = 25;
                    }
                    else if (DblnNo <= 40)
                    {
                        MinDist = 20;
                    }
                    else if (DblnNo <= 60)
                    {
                        MinDist = 15;
                    }
                    else
                    {
                        MinDist = 12;
                    }
                }
                else if (DblPower <= 10)
                {
                    if (DblnNo <= 20)
                    {
                        MinDist = 30;
                    }
                    else if (DblnNo <= 40)
                    {
                        MinDist = 25;
                    }
                    else if (DblnNo <= 60)
                    {
                        MinDist = 20;
                    }
                    else
                    {
                        MinDist = 15;
                    }
                }
                else if (DblPower <= 20)
                {
                    if (DblnNo <= 20)
                    {
                        MinDist = 35;
                    }
                    else if (DblnNo <= 40)
                    {
                        MinDist = 30;
                    }
                    else if (DblnNo <= 60)
                    {
                        MinDist = 25;
                    }
                    else
                    {
                        MinDist = 20;
                    }
                }
                else if (DblPower <= 40)
                {
                    if (DblnNo <= 20)
                    {
                        MinDist = 40;
                    }
                    else if (DblnNo <= 40)
                    {
                        MinDist = 35;
                    }
                    else if (DblnNo <= 60)
                    {
                        MinDist = 30;
                    }
                    else
                    {
                        MinDist = 25;
                    }
                }
                else if (DblPower <= 70)
                {
                    if (DblnNo <= 20)
                    {
                        MinDist = 45;
                    }
                    else if (DblnNo <= 40)
                    {
                        MinDist = 40;
                    }
                    else if (DblnNo <= 60)
                    {
                        MinDist = 35;
                    }
                    else
                    {
                        MinDist = 30;
                    }
                }
                else if (DblPower <= 100)
                {
                    if (DblnNo <= 20)
                    {
                        MinDist = 50;
                    }
                    else if (DblnNo <= 40)
                    {
                        MinDist = 45;
                    }
                    else if (DblnNo <= 60)
                    {
                        MinDist = 40;
                    }
                    else
                    {
                        MinDist = 35;
                    }
                }
                else if (DblPower <= 150)
                {
                    if (DblnNo <= 20)
                    {
                        MinDist = 55;
                    }
                    else if (DblnNo <= 40)
                    {
                        MinDist = 50;
                    }
                    else if (DblnNo <= 60)
                    {
                        MinDist = 45;
                    }
                    else
                    {
                        MinDist = 40;
                    }
                }
                else if (DblPower <= 200)
                {
                    if (DblnNo <= 20)
                    {
                        MinDist = 60;
                    }
                    else if (DblnNo <= 40)
                    {
                        MinDist = 55;
                    }
                    else if (DblnNo <= 60)
                    {
                        MinDist = 50;
                    }
                    else
                    {
                        MinDist = 45;
                    }
                }
                else if (DblPower <= 300)
                {
                    if (DblnNo <= 20)
                    {
                        MinDist = 65;
                    }
                    else if (DblnNo <= 40)
                    {
                        MinDist = 60;
                    }
                    else if (DblnNo <= 60)
                    {
                        MinDist = 55;
                    }
                    else
                    {
                        MinDist = 50;
                    }
                }
                else if (DblPower <= 500)
                {
                    // For example DblPower=450 with DblnNo=40 gives 70, while DblnNo=41 gives 65.
                    if (DblnNo <= 40)
                    {
                        MinDist = 70;
                    }
                    else
                    {
                        MinDist = 65;
                    }
                }
                else
                {
                    MinDist = 70;
                }
                _Results.Success = true;
                _Results.Message = StringTable.StringTable.GetString(41148);
            }
            catch (Exception ex)
            {
                _Results.Success = false;
                _Results.Message = StringTable.StringTable.GetString(48434) + ex.Message;
            }
            return _Results;
        }

        #endregion

        #region 蒸发器最小进出口管距离

        /// <summary>
        /// 蒸发器最小进出口管距离
        /// </summary>
        /// <param name="Level">级数</param>
        /// <param name="MinDist">最小距离数组</param>
        /// <returns></returns>
        public static Results SelectMinPipeDistances(double[] Level, ref double[] MinDist)
        {
            // Assigns MinDist elements in place; the array itself is never replaced despite the
            // ref. Level needs at least MinDist.Length - 1 elements, or the catch reports failure
            // with earlier elements already written.
            Results _Results = new Results();

            try
            {
                // The range 1 to Length - 2 skips both the first and the last element of MinDist,
                // so those keep whatever the caller stored.
                for (int i = 1; i < MinDist.Length - 1; i++)
                {
                    if (Level[i] <= 2)
                    {
                        // Math.Round by default sends halves to the even integer. So Level=1 gives
                        // 2.5, which rounds to 2. In later bands Level=3 gives 6 and Level=7 gives
                        // 12.6, which rounds to 13.
                        MinDist[i] = Math.Round(Level[i] * 2.5, 0);
                    }
                    else if (Level[i] <= 5)
                    {
                        MinDist[i] = Math.Round(Level[i] * 2, 0);
                    }
                    else if (Level[i] <= 10)
                    {
                        MinDist[i] = Math.Round(Level[i] * 1.8, 0);
                    }
                    else if (Level[i] <= 20)
                    {
                        MinDist[i] = Math.Round(Level[i] * 1.5, 0);
                    }
                    else if (Level[i] <= 50)
                    {
                        MinDist[i] = Math.Round(Level[i] * 1.2, 0);
                    }
                    else if (Level[i] <= 100)
                    {
                        // A Level above 100, or NaN, matches no band and leaves that MinDist
                        // element unchanged.
                        MinDist[i] = Math.Round(Level[i] * 1.2, 0);
                    }
                }

                _Results.Success = true;
                _Results.Message = StringTable.StringTable.GetString(41148);
            }
            catch (Exception ex)
            {
                _Results.Success = false;
                _Results.Message = StringTable.StringTable.GetString(48508) + ex.Message;
            }
            return _Results;
        }

        #endregion
    }
}
