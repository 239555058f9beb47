/*
 * Handles the evaporation screen's menu actions and calculation buttons, working on numeric arrays
 * kept as fields of the form (numbers40A, numbers50A, numbers20A, numbers20B, inputValues,
 * dataSeriesB, dataSeriesC). Each calculation step calls Adddate, passes those arrays to a static
 * service (CalculationService, MassBalanceSolver or PipeCalculator) that fills them in place, then
 * copies chosen indices into text boxes. The Ceshiyixch check box picks the path: unchecked runs
 * the energy-balance and pipe-flow-rate pair, checked runs the simple-balance and flow-velocity
 * pair. LoadAllValues chains the whole sequence, and later steps overwrite boxes that earlier
 * steps filled, so call order decides what stays on screen.
 */
using AboutDialog;
using Evaporate.Entity;
using Evaporate.UI;
using EvaporationCalculations;
using HydraulicCalculations;
using MassBalanceTools;
using System;
using System.Data.Sql;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Security.Policy;
using System.Windows.Forms;

namespace Evaporate.UI
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// After a Yes confirmation, hides this form rather than closing it, so the process keeps
        /// running while the FrmSelect window is open; any exception is reported in a message box.
        /// </summary>
        private void OnBackToLoginClicked(object sender, EventArgs e)
        {
            try
            {
                DialogResult userAnswer = MessageBox.Show("返回管理员登录界面？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (userAnswer == DialogResult.Yes)
                {
                    Hide();

                    FrmSelect frm = new FrmSelect();
                    frm.Show();
                }
            }
            catch (Exception aa)
            {
                MessageBox.Show("error:" + aa.Message);
            }
        }

        private void OnExitClicked(object sender, EventArgs e)
        {
            DialogResult userAnswer = MessageBox.Show("是否退出此系统？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (userAnswer == DialogResult.Yes)
            {
                // Application.Exit ends the message loop for every open form, including ones
                // hidden by the back-to-login handler.
                Application.Exit();
            }
        }

        private void OnAboutClicked(object sender, EventArgs e)
        {
            MessageBox.Show("蒸发量计算界面");
        }

        private void OnWebsiteClicked(object sender, EventArgs e)
        {
            // The address is handed to Process.Start, which opens it with whatever the shell
            // associates with it.
            Process.Start("https://blog.example/blog/79.html");
        }

        private void OnCopyTextClicked(object sender, EventArgs e)
        {
            MessageBoxButtons messButton = MessageBoxButtons.OK;
            DialogResult result = MessageBox.Show("B站搜索：示例作者\n\n微信公众号：示例公众号\n\nQQ群1：100000001\n\nQQ群2：100000002\n\nQQ：100000003", "联系我吧！", messButton);
            // The clipboard receives the same text shown in the dialog, and only when the dialog
            // returns OK.
            if (result == DialogResult.OK)
            {
                Clipboard.SetDataObject("B站搜索：示例作者\n\n微信公众号：示例公众号\n\nQQ群1：100000001\n\nQQ群2：100000002\n\nQQ：100000003");
            }
        }

        private void OnSettingsClicked(object sender, EventArgs e)
        {
            AboutForm aboutForm = new AboutForm();
            // ShowDialog is modal, so this form stays blocked until the AboutForm is closed.
            aboutForm.ShowDialog();
        }

        private void OnSupportClicked(object sender, EventArgs e)
        {
            MessageBox.Show("蒸发量计算界面");
        }

        private void OnNoticeClicked(object sender, EventArgs e)
        {
            MessageBox.Show("蒸发量计算界面");
        }

        private void OnTipClicked(object sender, EventArgs e)
        {
            MessageBox.Show("蒸发量计算界面");
        }


        /// <summary>
        /// 界面显示数据
        /// </summary>
        private void OnCalculateClicked(object sender, EventArgs e)
        {

            try
            {

                bool ok;
                int count = 0;

                // The mode selector is read before Adddate runs, so the solver choice uses the
                // value held before this click. ClearAllInputs resets it to 0.
                double nn = numbers40A[0];
                Adddate();
                // double.TryParse writes 0 into the slot when parsing fails, so a bad entry
                // overwrites the previous value with 0 and does not add to count.
                ok = double.TryParse(texts40A[1], out numbers40A[1]);
                if (ok) { count++; }
                ok = double.TryParse(texts40A[2], out numbers40A[2]);
                if (ok) { count++; }
                ok = double.TryParse(texts40A[6], out numbers40A[6]);
                if (ok) { count++; }
                ok = double.TryParse(texts40A[12], out numbers40A[12]);
                if (ok) { count++; }
                ok = double.TryParse(texts40A[13], out numbers40A[13]);
                if (ok) { count++; }

                // At least four of the five entries (indices 1, 2, 6, 12, 13) must parse for the
                // user to be offered the mode solver. Example: four valid numbers and "abc" at
                // index 13 give count = 4, which asks the question, with numbers40A[13] now 0;
                // three valid entries go to CalculateByMissingInput instead.
                if (count > 3)
                {
                    DialogResult userAnswer = MessageBox.Show("是否按照输入值洗湿程序来计算？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (userAnswer == DialogResult.Yes)
                    {
                        // Only the exact values 0 to 9 select a solver. Any other value runs none
                        // of them, yet the result boxes below are still refreshed from the array.
                        if (nn == 0)
                        {
                            MessageBox.Show("未选择计算方式，默认0");
                            MassBalanceSolver.SolveMode0(numbers40A);
                        }
                        else if (nn == 1) { MassBalanceSolver.SolveMode1(numbers40A); }
                        else if (nn == 2) { MassBalanceSolver.SolveMode2(numbers40A); }
                        else if (nn == 3) { MassBalanceSolver.SolveMode3(numbers40A); }
                        else if (nn == 4) { MassBalanceSolver.SolveMode4(numbers40A); }
                        else if (nn == 5) { MassBalanceSolver.SolveMode5(numbers40A); }
                        else if (nn == 6) { MassBalanceSolver.SolveMode6(numbers40A); }
                        else if (nn == 7) { MassBalanceSolver.SolveMode7(numbers40A); }
                        else if (nn == 8) { MassBalanceSolver.SolveMode8(numbers40A); }
                        else if (nn == 9) { MassBalanceSolver.SolveMode9(numbers40A); }

                    }
                    else
                    {
                        MessageBox.Show("请点击确定哦ꉂ🤣🤣🤣🤣。再次点击界面按钮哦~");
                        // Returning here leaves every result box unchanged.
                        return;
                    }


                }
                else
                {
                    CalculationService.CalculateByMissingInput(numbers40A);
                }

                // Only the indices the solvers are expected to fill are shown; indices 5, 7 to 11
                // and 16 are left as they were.
                T_mc3.Text = numbers40A[1].ToString();
                T_tc3.Text = numbers40A[2].ToString();
                T_ac3.Text = numbers40A[3].ToString();
                T_en3.Text = numbers40A[4].ToString();
                T_mq3.Text = numbers40A[6].ToString();
                T_mg3.Text = numbers40A[12].ToString();
                T_te3.Text = numbers40A[13].ToString();
                T_ze3.Text = numbers40A[14].ToString();
                T_ec3.Text = numbers40A[15].ToString();

                T_te4.Text = T_te3.Text;
                T_ze4.Text = T_ze3.Text;
                T_ec4.Text = T_ec3.Text;
                // T_gf5 copies the text box T_gf3, not an array value, so it repeats whatever
                // T_gf3 already held.
                T_gf5.Text = T_gf3.Text;
            }
            catch (Exception aa)
            {
                MessageBox.Show("注水量计算界面出错了💔😭：" + aa.Message);
            }


        }

        /// <summary>
        /// 界面清除数据
        /// </summary>
        private void ClearAllInputs(object sender, EventArgs e)
        {
            // Resets the mode selector read by the calculate handler, so the next calculation
            // without a new selection uses mode 0. No other numbers40A entry is cleared, and the
            // numbers50A boxes are left for ClearResultFields.
            numbers40A[0] = 0;
            T_mc3.Text = "";
            T_tc3.Text = "";
            T_ac3.Text = "";
            T_en3.Text = "";
            T_ad3.Text = "";
            T_mq3.Text = "";
            T_mh3.Text = "";
            T_te4.Text = "";
            T_ze4.Text = "";
            T_ec4.Text = "";
            T_gf5.Text = "";
            T_mg3.Text = "";
            T_te3.Text = "";
            T_ze3.Text = "";
            T_ec3.Text = "";
            T_gf3.Text = "";
        }

        /// <summary>
        /// Fills numbers40A (indices 1 to 16) and numbers50A (indices 1 to 30) through
        /// PrepareSimulation and shows them, then runs every dependent step in sequence.
        /// </summary>
        private void LoadAllValues(object sender, EventArgs e)
        {
            Adddate();
            CalculationService.PrepareSimulation(numbers40A, numbers50A);
            T_mc3.Text = numbers40A[1].ToString();
            T_tc3.Text = numbers40A[2].ToString();
            T_ac3.Text = numbers40A[3].ToString();
            T_en3.Text = numbers40A[4].ToString();
            T_ad3.Text = numbers40A[5].ToString();
            T_mq3.Text = numbers40A[6].ToString();
            T_mh3.Text = numbers40A[7].ToString();
            T_te4.Text = numbers40A[8].ToString();
            T_ze4.Text = numbers40A[9].ToString();
            T_ec4.Text = numbers40A[10].ToString();
            T_gf5.Text = numbers40A[11].ToString();
            T_mg3.Text = numbers40A[12].ToString();
            T_te3.Text = numbers40A[13].ToString();
            T_ze3.Text = numbers40A[14].ToString();
            T_ec3.Text = numbers40A[15].ToString();
            T_gf3.Text = numbers40A[16].ToString();
            T_cs3.Text = numbers50A[1].ToString();
            T_myjc3.Text = numbers50A[2].ToString();
            T_myjmmr3.Text = numbers50A[3].ToString();
            T_dqznqdj3.Text = numbers50A[4].ToString();
            T_shhj3.Text = numbers50A[5].ToString();
            T_pjgf3.Text = numbers50A[6].ToString();
            T_wqjmmr3.Text = numbers50A[7].ToString();
            T_yqjc3.Text = numbers50A[8].ToString();
            T_dshj3.Text = numbers50A[9].ToString();
            T_ghhj3.Text = numbers50A[10].ToString();
            T_tgfm3.Text = numbers50A[11].ToString();
            T_zjdghrlxs3.Text = numbers50A[12].ToString();
            T_zrqpbsj3.Text = numbers50A[13].ToString();
            T_yqjiaoc3.Text = numbers50A[14].ToString();
            T_myjiaoc3.Text = numbers50A[15].ToString();
            T_zdzjpjgf3.Text = numbers50A[16].ToString();
            T_gptqsys3.Text = numbers50A[17].ToString();
            T_zdzjgptj3.Text = numbers50A[18].ToString();
            T_jllznxszf3.Text = numbers50A[19].ToString();
            T_jllznxszfgf3.Text = numbers50A[20].ToString();
            T_dwgfsj13.Text = numbers50A[21].ToString();
            T_dwgfsj23.Text = numbers50A[22].ToString();
            T_dwgfzg3.Text = numbers50A[23].ToString();
            T_wqys3.Text = numbers50A[24].ToString();
            T_pjqysl3.Text = numbers50A[25].ToString();
            T_psysjq3.Text = numbers50A[26].ToString();
            T_yqysjqsyhdr3.Text = numbers50A[27].ToString();
            T_myysjqsyhdr3.Text = numbers50A[28].ToString();
            T_jldqys3.Text = numbers50A[29].ToString();
            T_mystate3.Text = numbers50A[30].ToString();

            // Must run before the mode steps, because it fills inputValues, dataSeriesB and
            // dataSeriesC, which the simple-balance and energy-balance calculations read.
            FillDisplayFields();

            // OnModeChanged and ApplyModeSteps take the same Ceshiyixch branch, so in unchecked
            // mode the second and fourth calculations run ten times here before the loop below
            // adds three more.
            OnModeChanged(sender, e);
            ApplyModeSteps(sender, e);
            ApplyFlagStep(sender, e);
            OnRepeatRefreshClick(sender, e);

            // Each pass calls the calculations again after the previous pass has updated the
            // shared arrays; the pair of methods that follow calls Adddate before calculating.
            for (int i = 0; i < 3; i++)
            {
                RunSecondCalculation();
                RunFourthCalculation();
                LoadSecondaryResults();
                RefreshStatusPanel();
            }
            for (int i = 0; i < 3; i++)
            {
                RefreshDetailPanel();
                RefreshSecondaryDetailPanel();
            }
            for (int i = 0; i < 1; i++)
            {
                RefreshContactFields();
                RefreshAddressFields();
                RefreshLedgerTotals();
            }

            BengCKLL();
            BengDJGL();
            BengCS();
            // Runs after the pump steps, so T_dwgfsj23 ends with the T_pjqysl text and not with
            // numbers50A[22] written above.
            T_dwgfsj23.Text = T_pjqysl.Text;
            RefreshPumpSummary();
            CalculateAndShowResults();

        }

        /// <summary>
        /// Clears only the boxes; numbers50A keeps its values until PrepareSimulation fills it
        /// again.
        /// </summary>
        private void ClearResultFields(object sender, EventArgs e)
        {
            T_cs3.Text = "";
            T_myjc3.Text = "";
            T_myjmmr3.Text = "";
            T_dqznqdj3.Text = "";
            T_shhj3.Text = "";
            T_pjgf3.Text = "";
            T_wqjmmr3.Text = "";
            T_yqjc3.Text = "";
            T_dshj3.Text = "";
            T_ghhj3.Text = "";
            T_tgfm3.Text = "";
            T_zjdghrlxs3.Text = "";
            T_zrqpbsj3.Text = "";
            T_yqjiaoc3.Text = "";
            T_myjiaoc3.Text = "";
            T_gptqsys3.Text = "";
            T_zdzjpjgf3.Text = "";
            T_zdzjgptj3.Text = "";
            T_jllznxszf3.Text = "";
            T_jllznxszfgf3.Text = "";
            T_dwgfsj13.Text = "";
            T_dwgfsj23.Text = "";
            T_dwgfzg3.Text = "";
            T_wqys3.Text = "";
            T_pjqysl3.Text = "";
            T_psysjq3.Text = "";
            T_yqysjqsyhdr3.Text = "";
            T_myysjqsyhdr3.Text = "";
            T_jldqys3.Text = "";
            T_mystate3.Text = "";
        }

        private void FillDisplayFields()
        {
            Adddate();
            // ComputeStateProperties fills indices 1 to 7 of inputValues and 1 to 10 of each
            // series; index 0 of each array is not shown.
            CalculationService.ComputeStateProperties(inputValues, dataSeriesB, dataSeriesC);

            projectNameBox.Text = inputValues[1].ToString();
            inputBox2.Text = inputValues[2].ToString();
            identifierBox.Text = inputValues[3].ToString();
            inputBox4.Text = inputValues[4].ToString();
            inputBox5.Text = inputValues[5].ToString();
            inputBox6.Text = inputValues[6].ToString();
            inputBox7.Text = inputValues[7].ToString();

            noteBox.Text = dataSeriesB[1].ToString();
            seriesBBox2.Text = dataSeriesB[2].ToString();
            seriesBBox3.Text = dataSeriesB[3].ToString();
            seriesBBox4.Text = dataSeriesB[4].ToString();
            seriesBBox5.Text = dataSeriesB[5].ToString();
            seriesBBox6.Text = dataSeriesB[6].ToString();
            seriesBBox7.Text = dataSeriesB[7].ToString();
            seriesBBox8.Text = dataSeriesB[8].ToString();
            seriesBBox9.Text = dataSeriesB[9].ToString();
            seriesBBox10.Text = dataSeriesB[10].ToString();

            commentBox.Text = dataSeriesC[1].ToString();
            seriesCBox2.Text = dataSeriesC[2].ToString();
            seriesCBox3.Text = dataSeriesC[3].ToString();
            seriesCBox4.Text = dataSeriesC[4].ToString();
            seriesCBox5.Text = dataSeriesC[5].ToString();
            seriesCBox6.Text = dataSeriesC[6].ToString();
            seriesCBox7.Text = dataSeriesC[7].ToString();
            seriesCBox8.Text = dataSeriesC[8].ToString();
            seriesCBox9.Text = dataSeriesC[9].ToString();
            seriesCBox10.Text = dataSeriesC[10].ToString();
        }

        private void OnCheckBoxChanged(object sender, EventArgs e)
        {
            // The cast requires the handler to be attached to a CheckBox; any other sender throws
            // InvalidCastException. The same message is shown whichever state the box is in.
            CheckBox OkRentongguo = (CheckBox)sender;
            if (OkRentongguo.Checked == true)
            {
                MessageBox.Show("您已打开所有校核数据功能\n\n请按照校核数据输入哦！！~");
            }
            else
            {
                MessageBox.Show("您已打开所有校核数据功能\n\n请按照校核数据输入哦！！~");
            }
        }

        private void OnModeChanged(object sender, EventArgs e)
        {
            // numbers20B[1] drives the warning: below 1 in unchecked mode or above 1 in checked
            // mode sets tState3. Unchecked mode repeats the energy-balance and pipe-flow-rate pair
            // five times; checked mode runs the simple-balance and flow-velocity pair once.
            if (Ceshiyixch.Checked == false)
            {
                Adddate();
                if (numbers20B[1] < 1) { tState3.Text = "提示：连续点火次数有风险哦，请选择单次点火！"; }
                for (int i = 0; i < 5; i++) { RunSecondCalculation(); RunFourthCalculation(); }

            }
            else
            {
                Adddate();
                if (numbers20B[1] > 1) { tState3.Text = "提示：连续点火次数低风险哦，请选择单次点火更加严谨哦！"; }
                RunFirstCalculation();
                RunThirdCalculation();
            }
        }
        public void RunFirstCalculation()
        {

            try
            {
                Adddate();
                // ComputeSimpleBalance fills numbers20A and reports through Results; on failure
                // the message is shown and no box is changed.
                Results results = CalculationService.ComputeSimpleBalance(inputValues, dataSeriesB, dataSeriesC, numbers20A, texts20A);
                if (!results.Success)
                {
                    MessageBox.Show("界面数据出错：" + results.Message);
                    return;
                }
                else
                {
                    T_zrqpbsj.Text = numbers20A[8].ToString();
                    // The simple-balance path writes a fixed count here, where the energy-balance
                    // path writes numbers20A[9].
                    T_zrqpbcs.Text = "4200";
                    T_wqys.Text = numbers20A[10].ToString();
                    T_pjqysl.Text = numbers20A[11].ToString();
                    T_psysjq.Text = numbers20A[12].ToString();
                    T_jldqys.Text = numbers20A[13].ToString();
                    T_zrqpbsj1.Text = "预计结果：几分之一的送风时间送" + numbers20A[13].ToString() + "，送风" + numbers20A[4].ToString();

                    T_mystate2.Text = "点火" + numbers20A[5].ToString() + "线，" + numbers20A[6].ToString() + "线，" + numbers20A[4].ToString() + "线";
                    T_jldqys1.Text = "计算值：" + numbers20A[11].ToString() + "，预计：" + numbers20A[13].ToString() + "，送风" + numbers20A[4].ToString() + "线，点火" + numbers20A[5].ToString() + "线，" + numbers20A[6].ToString() + "线，" + numbers20A[4].ToString() + "线";

                    // Mirrors the computed T_pjqysl into T_dwgfsj23, overwriting the value
                    // LoadAllValues placed there from numbers50A.
                    T_dwgfsj23.Text = T_pjqysl.Text;
                }
            }
            catch (Exception aa)
            {
                MessageBox.Show("验算程序计算出错：" + aa.Message);
            }

        }
        public void RunSecondCalculation()
        {

            try
            {
                Adddate();
                // Unlike the simple balance, this call reads numbers20B and takes no text array.
                Results results = CalculationService.ComputeEnergyBalance(inputValues, dataSeriesB, dataSeriesC, numbers20A, numbers20B);
                if (!results.Success)
                {
                    MessageBox.Show("界面数据出错：" + results.Message);
                    return;
                }
                else
                {
                    T_zrqpbsj.Text = numbers20A[8].ToString();
                    T_zrqpbcs.Text = numbers20A[9].ToString();
                    T_wqys.Text = numbers20A[10].ToString();
                    T_pjqysl.Text = numbers20A[11].ToString();
                    T_psysjq.Text = numbers20A[12].ToString();
                    T_jldqys.Text = numbers20A[13].ToString();
                    T_zrqpbsj1.Text = "预计结果" + numbers20A[13].ToString() + "，送风" + numbers20A[4].ToString();

                    T_mystate2.Text = "点火" + numbers20A[5].ToString() + "线，" + numbers20A[6].ToString() + "线，" + numbers20A[4].ToString() + "线";
                    T_jldqys1.Text = "计算值：" + numbers20A[11].ToString() + "，预计结果：" + numbers20A[13].ToString() + "，送风" + numbers20A[4].ToString() + "线，点火" + numbers20A[5].ToString() + "线，" + numbers20A[6].ToString() + "线，" + numbers20A[4].ToString() + "线";

                    T_dwgfsj23.Text = T_pjqysl.Text;
                }
            }
            catch(Exception aa)
            {
                MessageBox.Show("验算程序计算出错：" + aa.Message);
            }

        }
        private void ApplyModeSteps(object sender, EventArgs e)
        {
            if (Ceshiyixch.Checked == false)
            {
                for (int i = 0; i < 5; i++)
                {
                    RunSecondCalculation();
                    RunFourthCalculation();
                }
            }else
            {
                RunFirstCalculation();
                RunThirdCalculation();
            }
        }
        public void RunThirdCalculation()
        {

            try
            {
                Adddate();
                // Values above 1 are replaced by 0.2 before the flow-velocity call, and the change
                // stays in the shared array. Example: 3 becomes 0.2 and 1 stays 1. Because it
                // changes numbers20B[1], it also affects the warning checks in OnModeChanged.
                if(numbers20B[1]>1)numbers20B[1] = 0.2;
                Results results = PipeCalculator.CalculateFlowVelocity(numbers20A, numbers20B);
                if (!results.Success)
                {
                    MessageBox.Show("界面数据出错：" + results.Message);
                    return;
                }
                else
                {
                    BiZhi.Text = numbers20B[3].ToString();
                    // The formula text takes numbers20B[3], [6] and [5] as the calculator left
                    // them, so all three must be filled by the call above.
                    T_ydw.Text = ("阻尼率（%）= 阻力损失 / 动力损失 * 100%  = " + numbers20B[3].ToString() + " / " + numbers20B[6].ToString() +
                        " * 100% = " + numbers20B[5].ToString() + "（MPa）");

                    // T_mh3 is also filled from numbers40A[7] in LoadAllValues; this later write
                    // replaces that value.
                    T_mh3.Text = numbers20B[3].ToString();

                    tbtips3.Text = "目标阻尼率为0.2%以下风险较低！";
                }
            }
            catch (Exception aa)
            {
                MessageBox.Show("炉膛压力数据出错：" + aa.Message);
            }

        }
        public void RunFourthCalculation()
        {
            try
            {
                Adddate();
                // No clamp is applied here, so numbers20B[1] is passed to the flow-rate
                // calculation as it stands.
                Results results = PipeCalculator.CalculatePipeFlowRate(numbers20A, numbers20B);
                if (!results.Success)
                {
                    MessageBox.Show("界面数据出错：" + results.Message);
                    return;
                }
                else
                {
                    BiZhi.Text = numbers20B[3].ToString();
                    T_ydw.Text = ("阻尼率（%）= 阻力损失 / 动力损失 * 100%  = " + numbers20B[3].ToString() +" / "+numbers20B[6].ToString()+
                        " * 100% = "+numbers20B[5].ToString()+"（MPa）");

                    T_mh3.Text = numbers20B[3].ToString();

                    tbtips3.Text = "目标阻尼率为0.2%以下风险较低。";
                }
            }
            catch (Exception aa)
            {
                MessageBox.Show("炉膛数据出错："+aa.Message);
            }

        }
        /// <summary>
        /// Uses the same Ceshiyixch branch as OnModeChanged: unchecked loads the secondary results,
        /// checked loads the primary ones.
        /// </summary>
        private void ApplyFlagStep(object sender, EventArgs e)
        {
            if (Ceshiyixch.Checked == false)
            {
                LoadSecondaryResults();
            }else
            {
                LoadPrimaryResults();
            }
        }
    }
}
