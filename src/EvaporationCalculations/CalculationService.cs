/*
 * Holds the static calculation steps of an evaporator design. Each step works on caller-owned
 * numeric or string arrays indexed from 1 and hands them on to solver, formula, design, tank,
 * piping and lookup helpers that read the same arrays. A typical step fills a slot left at 0 (or
 * an empty string) with a default or derived value, computes a few slots, calls a helper, and
 * reports the outcome in a Results object. Results pass between steps only through the shared
 * arrays, so call order matters. For example, PT[1] is written by ComputeFlowRates and read by
 * ComputeTemperatureLimits and ComputeFeedParameters. Exceptions become Success false with the
 * message appended; double division by zero gives infinity or NaN instead of throwing, so such
 * inputs still report success.
 */
using System;
using Evaporate.Entity;

namespace EvaporationCalculations
{
    internal class CalculationService
    {
        /// <summary>
        /// 蒸発量・入口液温・出口液温からそれぞれの有効伝熱量を計算する
        /// 未入力の組み合わせに応じて計算する
        /// </summary>
        /// <param name="args"></param>
        public static Results CalculateByMissingInput(double[] args)
        {
            Results result = new Results();
            try
            {
                // The first pair of zero slots that matches picks the solver, so the order of
                // these tests matters. With slots 12, 13 and 6 all zero, SolveMode0 runs, not
                // SolveMode1 or SolveMode2. A real 0 input counts as not entered. If none of the
                // listed pairs is zero, no solver runs and success is still reported.
                if (args[12] == 0 && args[13] == 0) args = MassBalanceTools.MassBalanceSolver.SolveMode0(args);
                else if (args[6] == 0 && args[13] == 0) args = MassBalanceTools.MassBalanceSolver.SolveMode1(args);
                else if (args[12] == 0 && args[6] == 0) args = MassBalanceTools.MassBalanceSolver.SolveMode2(args);
                else if (args[2] == 0 && args[13] == 0) args = MassBalanceTools.MassBalanceSolver.SolveMode3(args);
                else if (args[12] == 0 && args[2] == 0) args = MassBalanceTools.MassBalanceSolver.SolveMode4(args);
                else if (args[2] == 0 && args[6] == 0) args = MassBalanceTools.MassBalanceSolver.SolveMode5(args);
                else if (args[1] == 0 && args[13] == 0) args = MassBalanceTools.MassBalanceSolver.SolveMode6(args);
                else if (args[12] == 0 && args[1] == 0) args = MassBalanceTools.MassBalanceSolver.SolveMode7(args);
                else if (args[1] == 0 && args[2] == 0) args = MassBalanceTools.MassBalanceSolver.SolveMode8(args);
                else if (args[1] == 0 && args[6] == 0) args = MassBalanceTools.MassBalanceSolver.SolveMode9(args);

                // args was reassigned only as a local and is not returned, so the caller sees
                // solved values only where a solver wrote into the array it was given.
                result.Success = true;
                result.Message = "処理に成功しました。";
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = "処理に失敗しました。エラー　: " + ex.Message;
            }

            return result;
        }
        /// <summary>
        /// 未入力の値に初期値を設定し、蒸発計算を実行する
        /// </summary>
        /// <param name="C"></param>
        /// <param name="tyu"></param>
        public static Results PrepareSimulation(double[] C, double[] tyu)
        {
            Results result = new Results();
            try
            {
                double Tb4 = 0;
                // The three values from C are copied before the defaults are applied, so tyu[8]
                // defaults to the value just taken from C[6] rather than to what tyu[4] held
                // before.
                tyu[1] = C[1];
                tyu[4] = C[6];
                if (tyu[5] == 0)//未入力の場合
                {
                    // Example: tyu[2] = 40 with tyu[5] unset gives 48.
                    tyu[5] = tyu[2] + 8;
                }
                if (tyu[8] == 0) tyu[8] = tyu[4];
                if (tyu[9] == 0) tyu[9] = 70;
                // Tb4 becomes the lDifValue offset used by the simulation. It is 8 when tyu[11] is
                // unset, otherwise the entered gap; for example, tyu[11] = 60 and tyu[6] = 52 give
                // 8 as well.
                if (tyu[11] == 0) Tb4 = 8;
                else Tb4 = tyu[11] - tyu[6];
                tyu[26] = C[12];
                // SimulateEvaporation writes its results into tyu itself and returns that same
                // array, so the ignored return value carries nothing extra.
                EvaporationModel.EvaporationSolver.SimulateEvaporation(tyu, Tb4);

                result.Success = true;
                result.Message = "処理に成功しました。";
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = "処理に失敗しました。エラー　: " + ex.Message;
            }

            return result;
        }
        /// <summary>
        /// 多重効用缶(2,3缶目)の処理
        /// </summary>
        /// <param name="Ay"></param>
        /// <param name="infSlt"></param>
        /// <param name="Result"></param>
        public static Results ComputeStateProperties(double[] Ay, double[] infSlt, double[] Result)
        {
            Results result = new Results();
            try
            {
                // Fills Result[1] to Result[10] in order. First a vapour pressure, latent heat and
                // gas-moles triple for infSlt[1], then the same triple twice for infSlt[2], then a
                // gas density. Each gas-moles call reads the pressure computed just before it.
                // Result needs at least 11 elements.
                Result[1] = EvaporatorTools.EvaporatorFormulas.VaporPressure(infSlt[1]);
                Result[2] = EvaporatorTools.EvaporatorFormulas.LatentHeat(infSlt[1]);
                Result[3] = EvaporatorTools.EvaporatorFormulas.GasMoles(Result[1], infSlt[1]);
                Result[4] = EvaporatorTools.EvaporatorFormulas.VaporPressure(infSlt[2]);
                Result[5] = EvaporatorTools.EvaporatorFormulas.LatentHeat(infSlt[2]);
                Result[6] = EvaporatorTools.EvaporatorFormulas.GasMoles(Result[4], infSlt[2]);
                Result[7] = EvaporatorTools.EvaporatorFormulas.VaporPressure(infSlt[2]);
                Result[8] = EvaporatorTools.EvaporatorFormulas.LatentHeat(infSlt[2]);
                Result[9] = EvaporatorTools.EvaporatorFormulas.GasMoles(Result[4], infSlt[2]);
                Result[10] = EvaporatorTools.EvaporatorFormulas.GasDensity(infSlt[6], Result[2], infSlt[2]);
                result.Success = true;
                result.Message = "処理に成功しました。";
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = "処理に失敗しました。エラー　: " + ex.Message;
            }

            return result;
        }
        /// <summary>
        /// 多重効用缶(3缶目のみ)の処理
        /// </summary>
        /// <param name="PgSol"></param>
        /// <param name="Ay"></param>
        /// <param name="infSlt"></param>
        /// <param name="Result"></param>
        /// <param name="tyu"></param>
        public static Results ComputeEnergyBalance(double[] PgSol, double[] Ay, double[] infSlt, double[] Result, double[] tyu)
        {
            Results result = new Results();
            try
            {
                // A tyu[3] below 200 is replaced by 30000 in the caller's array, so later steps
                // also see the replacement. This value is a divisor of Result[9].
                if (tyu[3] < 200)
                {
                    tyu[3] = 30000;
                }
                // Result[8] is rounded to a whole number before Result[9] uses it, and Result[9]
                // is rounded to 4 decimals before Result[10] uses it, so these three lines cannot
                // be reordered.
                Result[8] = Math.Round(PgSol[2] * infSlt[5] + PgSol[1] * Ay[7] * (Ay[2] + Ay[6] - Ay[4]) / 4.183, 0);
                Result[9] = Math.Round(4.183 * Result[8] / (tyu[3] * PgSol[6] * Ay[8]), 4);
                // Let D = Ay[1] − Ay[5] − Ay[2] − Ay[6]. The numerator reduces to Result[9], and
                // the divisor is the log, in base 2.71828182 (close to e), of D / (D − Result[9]).
                // Example: D = 20 and Result[9] = 10 give 10 / ln 2 ≈ 14.427. For positive D,
                // Result[9] equal to D gives 0 and a larger Result[9] gives NaN; neither case
                // throws.
                Result[10] = Math.Round((Ay[1] - Ay[5] - Ay[2] - Ay[6] - (Ay[1] - Ay[5] - Ay[2] - Ay[6] - Result[9])) / Math.Log((Ay[1] - Ay[5] - Ay[2] - Ay[6]) / (Ay[1] - Ay[5] - Ay[2] - Ay[6] - Result[9]), 2.71828182), 4);

                // CalculateGeometry receives Result only after slots 8 to 10 are written here.
                EvaporatorDesign.EvaporatorDesigner.CalculateGeometry(Result);
                result.Success = true;
                result.Message = "処理に成功しました。";
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = "処理に失敗しました。エラー　: " + ex.Message;
            }

            return result;
        }
        /// <summary>
        /// 多重効用缶(2缶目のみ)の処理
        /// </summary>
        /// <param name="PgSol"></param>
        /// <param name="Ay"></param>
        /// <param name="infSlt"></param>
        /// <param name="Result"></param>
        /// <param name="sjkTbl"></param>
        public static Results ComputeSimpleBalance(double[] PgSol, double[] Ay, double[] infSlt, double[] Result, string[] sjkTbl)
        {
            Results result = new Results();
            try
            {
                // Same heat balance as ComputeEnergyBalance, except that Ay[8] is the multiplier
                // and Ay[7] enters the temperature sum. Result[9] is not written here, so
                // CalculateGeometry sees whatever value it already held.
                Result[8] = Math.Round(PgSol[2] * infSlt[5] + PgSol[1] * Ay[8] * (Ay[2] + Ay[7] - Ay[4]) / 4.183, 0);

                // Result[10] is the plain difference D rather than the log-mean form. For example,
                // Ay[1], Ay[5], Ay[2] and Ay[6] of 100, 10, 60 and 5 give 25.
                Result[10] = Math.Round(Ay[1] - Ay[5] - Ay[2] - Ay[6], 4);
                EvaporatorDesign.EvaporatorDesigner.CalculateGeometry(Result);
                result.Success = true;
                result.Message = "処理に成功しました。";
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = "処理に失敗しました。エラー　: " + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// パフォーマンステーブルの作成
        /// </summary>
        public static Results ComputeFlowRates(double[] Ay, double[] PgSol, double[] PT)
        {
            Results result = new Results();
            try
            {
                // PT[1] is rounded to a whole number. For example, Ay[2] = 1500 and PgSol[6] = 7
                // give 214.
                PT[1] = Math.Round(Ay[2] / PgSol[6], 0);
                // PT[3] and PT[2] are used as given, so they must be filled before this call; a 0
                // in either goes straight into PipeDiameter.
                PT[4] = EvaporatorTools.EvaporatorFormulas.PipeDiameter(Ay[2], PT[3], PgSol[6]);
                PT[5] = EvaporatorTools.EvaporatorFormulas.PipeDiameter(Ay[2], PT[2], PgSol[6]);
                // CalculateTankVolume reads PT after slots 1, 4 and 5 have been set.
                VolumeCalculations.TankCalculator.CalculateTankVolume(PT);
                result.Success = true;
                result.Message = "処理に成功しました。";
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = "処理に失敗しました。エラー　: " + ex.Message;
            }

            return result;
        }
        /// <summary>
        /// パフォーマンステーブルに二重効用の式を追加
        /// </summary>
        /// <param name="Ay"></param>
        /// <param name="PgSol"></param>
        /// <param name="infSlt"></param>
        /// <param name="PT"></param>
        public static Results ComputeTemperatureLimits(double[] Ay, double[] PgSol, double[] infSlt, double[] PT)
        {
            Results result = new Results();
            try
            {
                // PT[1] is read here but not recomputed, so it must already hold a value, such as
                // the one ComputeFlowRates writes.
                PT[4] = EvaporatorTools.EvaporatorFormulas.PipeDiameter(Ay[2], PT[3], PgSol[6]);
                double fr2 = EvaporatorTools.EvaporatorFormulas.PipeDiameter(Ay[2], PT[2], PgSol[6]);
                double ftA = EvaporatorTools.EvaporatorFormulas.PipeDiameterByFlow(infSlt[3], PT[1]);
                // PT[5] takes the larger of the two diameters. If either is NaN, both comparisons
                // are false and PT[5] keeps its earlier value.
                if (fr2 >= ftA) PT[5] = fr2;
                if (fr2 < ftA) PT[5] = ftA;
                VolumeCalculations.TankCalculator.SelectShellLength(PT);
                result.Success = true;
                result.Message = "処理に成功しました。";
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = "処理に失敗しました。エラー　: " + ex.Message;
            }

            return result;
        }
        /// <summary>
        /// 条件表のＴ12セルの計算
        /// </summary>
        /// <param name="Ay"></param>
        /// <param name="PgSol"></param>
        /// <param name="sjkTbl"></param>
        public static Results FormatRatio(double[] Ay, double[] PgSol, string[] sjkTbl)
        {
            Results result = new Results();
            try
            {
                // Only a null or empty cell is filled. The ratio is rounded to 2 decimals and
                // formatted in the current culture; for example, 1500 / 7 gives "214.29". Any
                // other existing text, even whitespace, is kept and passed to LookupRowByValue.
                if ((sjkTbl[2] == null || sjkTbl[2] == ""))
                {
                    sjkTbl[2] = Math.Round(Ay[2] / PgSol[6], 2).ToString();
                }
                VolumeCalculations.TankCalculator.LookupRowByValue(sjkTbl);
                result.Success = true;
                result.Message = "処理に成功しました。";
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = "処理に失敗しました。エラー　: " + ex.Message;
            }

            return result;
        }
        /// <summary>
        /// 数値編集表(2重効用缶の場合)
        /// </summary>
        /// <param name="Ay"></param>
        /// <param name="PgSol"></param>
        /// <param name="SaKa"></param>
        public static Results ExportAreaResults(double[] Ay, double[] PgSol, double[] SaKa)
        {
            Results result = new Results();
            try
            {
                // SaKa[3] and SaKa[4] are always overwritten from PgSol[2]. Slots 5 and 6 are
                // filled from PgSol[10] and PgSol[9] only when they are 0.
                SaKa[3] = PgSol[2];
                SaKa[4] = SaKa[3];
                if (SaKa[5] == 0)
                {
                    SaKa[5] = PgSol[10];
                }
                if (SaKa[6] == 0)
                {
                    SaKa[6] = PgSol[9];
                }
                SaKa[12] = Ay[2];
                // SaKa[13] is read as given and scaled down by 1000 to 2 decimals; for example,
                // 12340 gives 12.34.
                SaKa[21] = Math.Round(SaKa[13] / 1000, 2);
                EvaporatorDesign.EvaporatorDesigner.CalculateFullDesign(SaKa);
                result.Success = true;
                result.Message = "処理に成功しました。";
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = "処理に失敗しました。エラー　: " + ex.Message;
            }

            return result;
        }
        /// <summary>
        /// 数値編集表(3重効用缶の場合)
        /// </summary>
        /// <param name="Ay"></param>
        /// <param name="Result"></param>
        /// <param name="SaKa"></param>
        public static Results ExportSummaryOne(double[] Ay, double[] Result, double[] SaKa)
        {
            Results result = new Results();
            try
                {
                    // Unlike ExportAreaResults, every mapped slot is overwritten from Result with
                    // no zero check, so earlier entries in SaKa 3, 4, 6, 11, 12 and 13 are
                    // replaced.
                    SaKa[3] = Result[9];
                    SaKa[4] = Result[5];
                    SaKa[6] = Result[2];
                    SaKa[11] = Result[3];
                    SaKa[12] = Result[8];
                    SaKa[13] = Result[1];
                    // SaKa[21] divides by Ay[5] instead of by 1000. An Ay[5] of 0 yields infinity
                    // or NaN, not an exception.
                    SaKa[21] = Math.Round(SaKa[13] / Ay[5], 2);
                    EvaporatorDesign.EvaporatorDesigner.CalculateDesignVariantA(SaKa);
                    result.Success = true;
                    result.Message = "処理に成功しました。";
                }
                catch (Exception ex)
                {
                    result.Success = false;
                    result.Message = "処理に失敗しました。エラー　: " + ex.Message;
                }

                return result;
        }

        /// <summary>
        /// 数値編集表(4重効用缶の場合)
        /// </summary>
        /// <param name="Ay"></param>
        /// <param name="Result"></param>
        /// <param name="SaKa"></param>
        public static Results ExportSummaryTwo(double[] Ay, double[] Result, double[] SaKa)
        {
            Results result = new Results();
            try
            {
                // Reads Result slots up to 15, so Result needs at least 16 elements. The slot
                // choice differs from ExportSummaryOne, but the same CalculateDesignVariantA
                // follows.
                SaKa[3] = Result[15];
                SaKa[4] = Result[11];
                SaKa[6] = Result[6];
                SaKa[11] = Result[3];
                SaKa[12] = Result[14];
                SaKa[13] = Result[1];
                SaKa[21] = Math.Round(SaKa[13] / Ay[5], 2);
                EvaporatorDesign.EvaporatorDesigner.CalculateDesignVariantA(SaKa);
                result.Success = true;
                result.Message = "処理に成功しました。";


            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = "処理に失敗しました。エラー　: " + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 数値編集表(一重効用の場合)
        /// </summary>
        /// <param name="Ay"></param>
        /// <param name="PgSol"></param>
        /// <param name="Result"></param>
        /// <param name="SaKa"></param>
        public static Results ApplySingleEffectDefaults(double[] Ay, double[] PgSol, double[] Result, double[] SaKa)
        {
            Results result = new Results();
            try
            {
                // Each of SaKa 3, 4, 5, 6 and 12 is filled only when it is 0: fixed values 65 and
                // 45 for slots 3 and 4, and PgSol[10], PgSol[9] and Ay[2] for the rest. Entered
                // values pass through to CalculateDesignVariantB unchanged.
                if (SaKa[3] == 0)//未入力の場合
                {

                    SaKa[3] = 65;

                }
                if (SaKa[4] == 0)//未入力の場合
                {

                    SaKa[4] = 45;

                }
                if (SaKa[5] == 0)
                {
                    SaKa[5] = PgSol[10];

                }
                if (SaKa[6] == 0)
                {
                    SaKa[6] = PgSol[9];

                }
                if (SaKa[12] == 0)
                {
                    SaKa[12] = Ay[2];

                }

                EvaporatorDesign.EvaporatorDesigner.CalculateDesignVariantB(SaKa);
                result.Success = true;
                result.Message = "処理に成功しました。";


            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = "処理に失敗しました。エラー　: " + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 有効伝熱量：Qeの計算
        /// 缶体表面積：Aの計算
        /// </summary>
        /// <param name="Ay"></param>
        /// <param name="PgSol"></param>
        /// <param name="sjkTbl"></param>
        public static Results ComputeEfficiency(double[] Ay, double[] PgSol, string[] sjkTbl)
            {
                Results result = new Results();
                try
                {

                    // Evaluated left to right as Ay[1]·PgSol[2] / Ay[5] / PgSol[3] · 100 /
                    // PgSol[1], rounded to one decimal. For example, 100, 50, 10, 2 and 500 give
                    // 50. The value is stored in PgSol[5] and, as current-culture text, in
                    // sjkTbl[5] for the lookup.
                    PgSol[5] = Math.Round(Ay[1] * PgSol[2] / Ay[5] / PgSol[3] * 100 / PgSol[1], 1);
                    sjkTbl[5] = PgSol[5].ToString();
                    Results lookup = PriceLookup.RangeLookup.FindByUpperLimit(sjkTbl);
                    // A failed lookup is turned into an exception, so its message ends up after
                    // the failure prefix in this method's result.
                    if (!lookup.Success) throw new Exception(lookup.Message);
                    result.Success = true;
                    result.Message = "処理に成功しました。";


                }
                catch (Exception ex)
                {
                    result.Success = false;
                    result.Message = "処理に失敗しました。エラー　: " + ex.Message;
                }

                return result;
        }

        /// <summary>
        /// (有効伝熱量)計算式表示
        /// </summary>
        /// <param name="Ay"></param>
        /// <param name="sjkTbl"></param>
        public static Results ExportTextReport(double[] Ay, string[] sjkTbl)
        {
            Results result = new Results();
            try
            {
                // The default is Ay[2] formatted without rounding, unlike FormatRatio, which
                // writes a rounded ratio into the same cell.
                if ((sjkTbl[2] == null || sjkTbl[2] == "")) sjkTbl[2] = Ay[2].ToString();
                Results lookup = PriceLookup.RangeLookup.FindByRange(sjkTbl);
                if (!lookup.Success) throw new Exception(lookup.Message);
                result.Success = true;
                result.Message = "処理に成功しました。";


            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = "処理に失敗しました。エラー　: " + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// (有効伝熱量)計算式表示
        /// </summary>
        /// <param name="Ay"></param>
        /// <param name="sjkTbl"></param>
        public static Results ExportTextReportAlt(double[] Ay, string[] sjkTbl)
        {
            Results result = new Results();
            try
            {
                if ((sjkTbl[2] == null || sjkTbl[2] == ""))
                {
                    // Same flow as ExportTextReport, except that the default comes from Ay[4].
                    sjkTbl[2] = Ay[4].ToString();
                }
                Results lookup = PriceLookup.RangeLookup.FindByRange(sjkTbl);
                if (!lookup.Success) throw new Exception(lookup.Message);
                result.Success = true;
                result.Message = "処理に成功しました。";


            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = "処理に失敗しました。エラー　: " + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// ﾊﾟﾌｫｰﾏﾝｽ表の計算
        /// </summary>
        /// <param name="Ay"></param>
        /// <param name="PgSol"></param>
        /// <param name="SaKa"></param>
        /// <param name="PT"></param>
        public static Results ComputeFeedParameters(double[] Ay, double[] PgSol, double[] SaKa, double[] PT)
        {
            Results result = new Results();
            try
            {
                // PT[2], PT[3] and PT[4] default to 100, 1 and PgSol[2] when they are 0. PT[3] is
                // settled here before PT[6] uses it.
                if (PT[2] == 0) PT[2] = 100;

                if (PT[3] == 0) PT[3] = 1;

                if (PT[4] == 0)
                {
                    PT[4] = PgSol[2];
                }
                // PT[5] is always replaced by SaKa[7] / 1000, whatever an earlier step stored
                // there.
                PT[5] = SaKa[7] / 1000;
                // Example: Ay[2] = 2000, PT[3] = 1 and PT[1] = 10 give 2. PT[1] gets no default,
                // so a 0 there gives infinity.
                PT[6] = Ay[2] * PT[3] / PT[1] / 100;
                HydraulicCalculations.PipeCalculator.CalculateMotorPowerRating(PT);
                result.Success = true;
                result.Message = "処理に成功しました。";
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = "処理に失敗しました。エラー　: " + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 各効用缶の設定画面から図面よりサイズ取得
        /// </summary>
        /// <param name="Ay"></param>
        /// <param name="PgSol"></param>
        /// <param name="SaKa"></param>
        /// <param name="Result"></param>
        /// <param name="SAY"></param>
        /// <param name="sjkTbl"></param>
        /// <param name="infSlt"></param>
        /// <param name="NRS"></param>
        /// <param name="nAwt"></param>
        public static Results ComputeCostTable(double[] Ay, double[] PgSol, double[] SaKa, double[] Result, double[] SAY, string[] sjkTbl, double[] infSlt, double[] NRS, double[] nAwt)
        {
            Results result = new Results();
            try
            {
                

                // Counts are rounded up, so an exact 2.0 stays 2 and 2.1 gives 3.
                SAY[1] = Math.Ceiling(Ay[1] / Ay[5]); //加熱管本数
                SAY[2] = SaKa[3]; //缶体内径
                SAY[3] = Math.Ceiling(Ay[3] / Ay[7]); //加熱管長さ
                // Ay[2] and Ay[4] are counted in thousands; for example, 2500 becomes 3.
                SAY[4] = Math.Ceiling(Ay[2] / 1000);//伝熱表面積
                SAY[5] = Math.Ceiling(Ay[4] / 1000);
                // SelectCondenserDistance fills SAY[6] through ref before SelectMinPipeDistances
                // reads SAY.
                HydraulicCalculations.PipeCalculator.SelectCondenserDistance(Ay[2], ref SAY[6]);
                // infSlt is passed by ref, so the callee may change its slots or replace the
                // array. The writes below go to whatever infSlt refers to afterwards, and a
                // replaced array does not reach this method's caller.
                HydraulicCalculations.PipeCalculator.SelectMinPipeDistances(SAY, ref infSlt);
                // Slots 2 and 6 of infSlt are overwritten after SelectMinPipeDistances runs, so the
                // SAY values take precedence for those two slots.
                infSlt[2] = SAY[2];
                infSlt[6] = SAY[6];
                // The table depends on the slot: 1 and 3 look up the air volume, 2 the layout
                // distance, and 4 to 6 the alternate layout distance.
                for (int i = 1; i <= 6; i++)
                {
                    // NRS and nAwt need at least 7 elements. Each nAwt[i] is written by ref from
                    // infSlt[i] and NRS[i].
                    if (i == 1 || i == 3)
                    {
                        HydraulicCalculations.PipeCalculator.LookupAirVolume(infSlt[i], NRS[i], ref nAwt[i]);

                    }
                    else if (i == 2)
                    {
                        HydraulicCalculations.PipeCalculator.LookupLayoutDistance(infSlt[i], NRS[i], ref nAwt[i]);
                    }
                    else if (i == 4 || i == 5 || i == 6)
                    {
                        HydraulicCalculations.PipeCalculator.LookupLayoutDistanceAlternate(infSlt[i], NRS[i], ref nAwt[i]);
                    }
                }

                result.Success = true;
                result.Message = "処理に成功しました。";
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = "処理に失敗しました。エラー　: " + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Modelsシートの情報をDataTableに格納
        /// </summary>
        /// <param name="Modo"></param>
        public static Results LoadDataTable(out System.Data.DataTable Modo)
        {
            // Modo is set to null first, so the out parameter is assigned even when the query
            // throws.
            Modo = null;
            Results result = new Results();
            try
            {
                string strSql = "SELECT "+
                    "Models.[ﾓﾃﾞﾙ]," +
                                                                                      "Models.[JYOTYAKUTAIJOUYOUDOU],"+
                                                                                      "Models.[EKIONTAIJOUYOUYOU]"+
                                                                                      "FROM Models";

                DataAccess.MySqlDatabase mySQL1 = new DataAccess.MySqlDatabase("");
                string ErrMsg;
                Modo = mySQL1.QueryTableRaw(strSql, out ErrMsg);
                // QueryTableRaw reports failure through ErrMsg rather than by throwing. Any
                // non-empty text is rethrown so it reaches the result message, while Modo keeps
                // whatever QueryTableRaw returned.
                if (ErrMsg != "") throw new Exception(ErrMsg);

                result.Success = true;
                result.Message = "処理に成功しました。";
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = "処理に失敗しました。エラー　: " + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 放散熱量の計算
        /// </summary>
        /// <param name="parameter_Sa"></param>
        /// <param name="PgSol"></param>
        /// <param name="SaKa"></param>
        /// <param name="Result"></param>
        /// <param name="SAY"></param>
        /// <param name="NRS"></param>
        /// <param name="RES"></param>
        /// <param name="dbl200"></param>
        /// <param name="dbl700"></param>
        /// <param name="QEt"></param>
        /// <param name="heatLoss"></param>
        /// <param name="rounded"></param>
        /// <param name="totals"></param>
        public static Results ComputeTotals(double[] parameter_Sa, double[] PgSol, double[] SaKa, double[] Result, double[] SAY, double[] NRS, double[] RES, double[] dbl200, double[] dbl700, double[] QEt, double[] heatLoss, double[] rounded, double[] totals)
        {
            Results result = new Results();
            try
            {
                

                //放散熱量の計算をして保存
                heatLoss[1] = Math.Round(Result[1] * SAY[1] + Result[2] * SAY[2] + Result[3] * SAY[3] + Result[4] * SAY[4] + Result[5] * SAY[5] + Result[6] * SAY[6] + Result[7] * SAY[7], 1);
                // Like heatLoss[1] with SAY, heatLoss[2] is the dot product of Result[1..7] with
                // NRS[1..7]. For example, Result[1] = 2, NRS[1] = 3 and all other terms 0 give
                // 6.0. SAY and NRS need at least 8 elements.
                heatLoss[2] = Math.Round(Result[1] * NRS[1] + Result[2] * NRS[2] + Result[3] * NRS[3] + Result[4] * NRS[4] + Result[5] * NRS[5] + Result[6] * NRS[6] + Result[7] * NRS[7], 1);
                // heatLoss[4] is 75% of heatLoss[3], as heatLoss[6] is of heatLoss[5]. heatLoss[5]
                // is read here, not computed, so the caller must fill it.
                heatLoss[3] = Math.Round(RES[1] * RES[8], 1);
                heatLoss[4] = Math.Round(RES[1] * RES[8] * 0.75, 1);
                heatLoss[6] = Math.Round(heatLoss[5] * 0.75, 1);
                // heatLoss[7] totals slots 1, 3 and 5, and heatLoss[8] totals slots 2, 4 and 6;
                // each total is rounded again to one decimal.
                heatLoss[7] = Math.Round(heatLoss[1] + heatLoss[3] + heatLoss[5], 1);
                heatLoss[8] = Math.Round(heatLoss[2] + heatLoss[4] + heatLoss[6], 1);
                //放散熱量の計算
                rounded[1] = Math.Round(parameter_Sa[4], 1);
                // Rounding an already rounded value, so rounded[2] always equals rounded[1].
                rounded[2] = Math.Round(rounded[1], 1);
                totals[1] = Math.Round(dbl700[13] / 1000, 1);
                totals[2] = Math.Round(QEt[13] / 1000, 1);
                // totals[3] and totals[4] are not set here. totals[5] adds whatever the caller
                // left in them to the two values just computed in thousands.
                totals[5] = Math.Round(totals[1] + totals[2] + totals[3] + totals[4], 1);
                result.Success = true;
                result.Message = "処理に成功しました。";
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = "処理に失敗しました。エラー　: " + ex.Message;
            }

            return result;
        }
    }
}
