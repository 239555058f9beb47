/*
 * Fills MainForm's labels and text boxes with results from CalculationService and PipeCalculator.
 * Each refresh method follows the same path: ReadInputValues, then one CalculationService call
 * given inputValues and one or more of the form's array fields, then fixed array positions copied
 * into fixed controls. Several arrays are handed to more than one call (numbers20C, dataSeriesB,
 * dataSeriesC, numbers50A), so what a control shows depends on which method ran last. Each method
 * wraps its work in a try/catch that turns any exception into a message box, and most click
 * handlers just forward to one refresh method.
 */
using System;
using System.Windows.Forms;
using EvaporationCalculations;
using HydraulicCalculations;

namespace Evaporate.UI
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Shows positions 1 to 6 and 8 of numbers20C after ComputeFlowRates. If the result has
        /// Success false, it shows 查询失败 plus the result's Message and returns before any label
        /// changes. An exception from any step shows the 数据库查询失败 prefix instead. Labels already set
        /// before an exception keep their new text, and the rest keep their old text.
        /// </summary>
        public void LoadPrimaryResults()
        {
            try
            {
                // ReadInputValues runs inside the try, so an exception raised while reading input
                // also ends in the message box, and no calculation runs.
                ReadInputValues();
                // numbers20C is passed in and read back afterwards. Position 7 is not shown by
                // this method, and position 0 is not read anywhere in this method.
                var stepResults = CalculationService.ComputeFlowRates(inputValues, dataSeriesC, numbers20C);
                if (!stepResults.Success)
                {
                    MessageBox.Show("查询失败：" + stepResults.Message);
                    return;
                }
                label7.Text = numbers20C[1].ToString();
                label8.Text = numbers20C[2].ToString();
                label9.Text = numbers20C[3].ToString();
                label10.Text = numbers20C[4].ToString();
                label11.Text = numbers20C[5].ToString();
                label12.Text = numbers20C[6].ToString();
                // Worked example: if numbers20C[5] is 120 and [6] is 3.5, label14 reads
                // 数量：120条，大小3.5. label19 repeats that text, adds MB，备份： and then position 8.
                label14.Text = "数量：" + numbers20C[5].ToString() + "条，大小" + numbers20C[6].ToString();
                label19.Text = "数量：" + numbers20C[5].ToString() + "条，大小" + numbers20C[6].ToString() + "MB，"
                    + "备份：" + numbers20C[8].ToString();
            }
            catch (System.Exception f)
            {
                // Catches every exception type, including an index error if the array is shorter
                // than the highest position read above.
                MessageBox.Show("数据库查询失败：" + f.Message);
            }
        }
        /// <summary>
        /// Same read, check and show pattern as LoadPrimaryResults, but through
        /// ComputeTemperatureLimits, which also receives numbers20B. Only positions 4 to 6 are
        /// shown, so labels 7 to 9 keep whatever an earlier LoadPrimaryResults left.
        /// </summary>
        public void LoadSecondaryResults()
        {
            try
            {
                ReadInputValues();
                var ts = CalculationService.ComputeTemperatureLimits
                    (inputValues, dataSeriesC, numbers20B, numbers20C);
                if (!ts.Success)
                {
                    MessageBox.Show("查询失败：" + ts.Message);
                    return;
                }

                label10.Text = numbers20C[4].ToString();
                label11.Text = numbers20C[5].ToString();
                label12.Text = numbers20C[6].ToString();
                label14.Text = "数量：" + numbers20C[5].ToString() + "条，大小" + numbers20C[6].ToString();
                // label19 copies label14 exactly, so after this method it has no backup part.
                // Running LoadPrimaryResults again puts that part back.
                label19.Text = label14.Text;
            }
            catch (System.Exception f)
            {
                MessageBox.Show("数据库查询失败：" + f.Message);
            }
        }
        /// <summary>
        /// Nothing here inspects a result object, so only an exception reaches the message box.
        /// texts20D positions 1 to 5 are assigned as strings without conversion.
        /// </summary>
        private void OnFetchSummaryClick(object sender, EventArgs e)
        {
            try
            {
                ReadInputValues();
                CalculationService.FormatRatio(inputValues, dataSeriesC, texts20D);
                label40.Text = texts20D[1];
                label44.Text = texts20D[2];
                textBox15.Text = texts20D[3];
                textBox14.Text = texts20D[4];
                textBox16.Text = texts20D[5];
            }
            catch (System.Exception f)
            {
                MessageBox.Show("数据库查询失败：" + f.Message);
            }
        }
        /// <summary>
        /// Runs RefreshStatusPanel three times in a row. Each run rereads input and repeats the
        /// export, and each has its own catch, so a persistent failure shows up to three message
        /// boxes.
        /// </summary>
        private void OnRepeatRefreshClick(object sender, EventArgs e)
        {
            for (int i = 0; i < 3; i++)
            {
                RefreshStatusPanel();
            }
        }
        /// <summary>
        /// Shows dataSeriesD after ExportAreaResults. Positions 3 to 7 and 10 to 15 are always
        /// shown. Positions 17 to 25 are shown only when textBox22 does not hold 按时间段删除. Positions
        /// 8, 9 and 16 are never shown.
        /// </summary>
        public void RefreshStatusPanel()
        {
            try
            {
                ReadInputValues();
                // dataSeriesB goes in alongside inputValues, and dataSeriesD is the array read
                // back below.
                CalculationService.ExportAreaResults(inputValues, dataSeriesB, dataSeriesD);
                textBox8.Text = dataSeriesD[3].ToString();
                textBox9.Text = dataSeriesD[4].ToString();
                textBox12.Text = dataSeriesD[5].ToString();
                textBox10.Text = dataSeriesD[6].ToString();
                textBox11.Text = dataSeriesD[7].ToString();
                textBox13.Text = dataSeriesD[10].ToString();
                textBox17.Text = dataSeriesD[11].ToString();
                textBox18.Text = dataSeriesD[12].ToString();
                textBox19.Text = dataSeriesD[13].ToString();
                textBox20.Text = dataSeriesD[14].ToString();
                textBox21.Text = dataSeriesD[15].ToString();
                // This is an exact string comparison. Any other text in textBox22, including the
                // same words with extra spaces, takes the else branch and fills the range boxes.
                if (textBox22.Text == "按时间段删除")
                {
                    // In this mode the nine range boxes are emptied rather than left holding
                    // numbers from an earlier run, and label13 shows only the count from position
                    // 15.
                    textBox25.Text = "";
                    textBox24.Text = "";
                    textBox31.Text = "";
                    textBox30.Text = "";
                    textBox29.Text = "";
                    textBox28.Text = "";
                    textBox27.Text = "";
                    textBox26.Text = "";
                    textBox23.Text = "";
                    label13.Text = "数量：" + dataSeriesD[15].ToString() + "条";
                }
                else
                {
                    // Box names do not follow index order. Position 17 goes to textBox25 and
                    // position 25 goes to textBox23, through 24, 31, 30, 29, 28, 27, 26. The
                    // clearing branch uses the same nine boxes, so keep both lists matched when
                    // editing.
                    textBox25.Text = dataSeriesD[17].ToString();
                    textBox24.Text = dataSeriesD[18].ToString();
                    textBox31.Text = dataSeriesD[19].ToString();
                    textBox30.Text = dataSeriesD[20].ToString();
                    textBox29.Text = dataSeriesD[21].ToString();
                    textBox28.Text = dataSeriesD[22].ToString();
                    textBox27.Text = dataSeriesD[23].ToString();
                    textBox26.Text = dataSeriesD[24].ToString();
                    textBox23.Text = dataSeriesD[25].ToString();
                    // The range reads 25-18-19 and ends with element 17 in brackets, as in the
                    // sibling panels.
                    label13.Text = "数量：" + dataSeriesD[15].ToString() + "条，保留一定时间内数据：" + dataSeriesD[24].ToString()
                        + "天，时间范围：" + dataSeriesD[25].ToString() + "-" + dataSeriesD[18].ToString() + "-" + dataSeriesD[19].ToString() + "（"
                        + dataSeriesD[17].ToString() + "）";
                }
            }
            catch (System.Exception f)
            {
                MessageBox.Show("数据库查询失败：" + f.Message);
            }
        }
        /// <summary>
        /// Forwards to RefreshDetailPanel and does nothing else.
        /// </summary>
        private void OnRefreshStatusClick(object sender, EventArgs e)
        {
            RefreshDetailPanel();
        }
        /// <summary>
        /// Runs ExportSummaryOne with numbers50A and shows numbers30B in the detail boxes. Unlike
        /// RefreshStatusPanel, it shows positions 3 to 7 and 11 to 15, skipping 8 to 10.
        /// </summary>
        public void RefreshDetailPanel()
        {
            try
            {
                ReadInputValues();
                // numbers50A is also passed to ExportSummaryTwo in RefreshSecondaryDetailPanel.
                CalculationService.ExportSummaryOne(inputValues, numbers50A, numbers30B);
                detailTextBox1.Text = numbers30B[3].ToString();
                detailTextBox2.Text = numbers30B[4].ToString();
                detailTextBox3.Text = numbers30B[5].ToString();
                detailTextBox4.Text = numbers30B[6].ToString();
                detailTextBox5.Text = numbers30B[7].ToString();
                detailTextBox6.Text = numbers30B[11].ToString();
                detailTextBox7.Text = numbers30B[12].ToString();
                detailTextBox8.Text = numbers30B[13].ToString();
                detailTextBox9.Text = numbers30B[14].ToString();
                detailTextBox10.Text = numbers30B[15].ToString();
                // This follows the same mode rule and range text as RefreshStatusPanel.
                if (detailModeBox.Text == "按时间段删除")
                {
                    detailRangeBox1.Text = "";
                    detailRangeBox2.Text = "";
                    detailRangeBox3.Text = "";
                    detailRangeBox4.Text = "";
                    detailRangeBox5.Text = "";
                    detailRangeBox6.Text = "";
                    detailRangeBox7.Text = "";
                    detailRangeBox8.Text = "";
                    detailRangeBox9.Text = "";
                    // Only the count is shown here. The day count and range parts appear only in
                    // the else branch.
                    detailCountLabel.Text = "数量：" + numbers30B[15].ToString() + "条";
                }
                else
                {
                    detailRangeBox1.Text = numbers30B[17].ToString();
                    detailRangeBox2.Text = numbers30B[18].ToString();
                    detailRangeBox3.Text = numbers30B[19].ToString();
                    detailRangeBox4.Text = numbers30B[20].ToString();
                    detailRangeBox5.Text = numbers30B[21].ToString();
                    detailRangeBox6.Text = numbers30B[22].ToString();
                    detailRangeBox7.Text = numbers30B[23].ToString();
                    detailRangeBox8.Text = numbers30B[24].ToString();
                    detailRangeBox9.Text = numbers30B[25].ToString();
                    // Worked example: if numbers30B[15] is 40, [24] is 30, [25] is 7, [18] is 8,
                    // [19] is 9 and [17] is 6, the label reads
                    // 数量：40条，短期数据库中保留数据：30天，时间范围：7-8-9（6）.
                    detailCountLabel.Text = "数量：" + numbers30B[15].ToString() + "条，短期数据库中保留数据：" + numbers30B[24].ToString()
                        + "天，时间范围：" + numbers30B[25].ToString() + "-" + numbers30B[18].ToString() + "-" + numbers30B[19].ToString()
                        + "（" + numbers30B[17].ToString() + "）";
                }
            }
            catch (System.Exception f)
            {
                MessageBox.Show("数据库查询失败：" + f.Message);
            }
        }
        /// <summary>
        /// Forwards to RefreshSecondaryDetailPanel.
        /// </summary>
        private void OnRefreshDetailClick(object sender, EventArgs e)
        {
            RefreshSecondaryDetailPanel();
        }
        /// <summary>
        /// Same layout as RefreshDetailPanel, but through ExportSummaryTwo into numbers30C, with
        /// textBox42 as the mode box and label15 as the summary.
        /// </summary>
        public void RefreshSecondaryDetailPanel()
        {
            try
            {
                ReadInputValues();
                CalculationService.ExportSummaryTwo(inputValues, numbers50A, numbers30C);
                textBox32.Text = numbers30C[3].ToString();
                textBox33.Text = numbers30C[4].ToString();
                textBox34.Text = numbers30C[5].ToString();
                textBox35.Text = numbers30C[6].ToString();
                textBox36.Text = numbers30C[7].ToString();
                textBox37.Text = numbers30C[11].ToString();
                textBox38.Text = numbers30C[12].ToString();
                textBox39.Text = numbers30C[13].ToString();
                textBox40.Text = numbers30C[14].ToString();
                textBox41.Text = numbers30C[15].ToString();
                // Exact comparison against textBox42's current text, so the user's choice in that
                // box is read on every refresh.
                if (textBox42.Text == "按时间段删除")
                {
                    textBox45.Text = "";
                    textBox44.Text = "";
                    textBox47.Text = "";
                    textBox46.Text = "";
                    textBox43.Text = "";
                    textBox48.Text = "";
                    textBox51.Text = "";
                    textBox50.Text = "";
                    textBox49.Text = "";
                    label15.Text = "数量：" + numbers30C[15].ToString() + "条";
                }
                else
                {
                    // Positions 17 to 25 go to boxes 45, 44, 47, 46, 43, 48, 51, 50 and 49 in that
                    // order. The clearing branch above touches the same nine boxes.
                    textBox45.Text = numbers30C[17].ToString();
                    textBox44.Text = numbers30C[18].ToString();
                    textBox47.Text = numbers30C[19].ToString();
                    textBox46.Text = numbers30C[20].ToString();
                    textBox43.Text = numbers30C[21].ToString();
                    textBox48.Text = numbers30C[22].ToString();
                    textBox51.Text = numbers30C[23].ToString();
                    textBox50.Text = numbers30C[24].ToString();
                    textBox49.Text = numbers30C[25].ToString();
                    label15.Text = "数量：" + numbers30C[15].ToString() + "条，短期数据库中保留数据：" + numbers30C[24].ToString()
                        + "天，时间范围：" + numbers30C[25].ToString() + "-" + numbers30C[18].ToString() + "-" + numbers30C[19].ToString()
                        + "（" + numbers30C[17].ToString() + "）";
                }
            }
            catch (System.Exception f)
            {
                MessageBox.Show("数据库查询失败：" + f.Message);
            }
        }
        /// <summary>
        /// Forwards to RefreshTertiaryPanel.
        /// </summary>
        private void OnRefreshSecondaryClick(object sender, EventArgs e)
        {
            RefreshTertiaryPanel();
        }
        /// <summary>
        /// Runs ApplySingleEffectDefaults with dataSeriesB and dataSeriesC and shows dataSeriesE.
        /// It uses the same position layout as RefreshDetailPanel, with textBox62 as the mode box
        /// and label16 as the summary.
        /// </summary>
        public void RefreshTertiaryPanel()
        {
            try
            {
                ReadInputValues();
                CalculationService.ApplySingleEffectDefaults
                    (inputValues, dataSeriesB, dataSeriesC, dataSeriesE);
                textBox52.Text = dataSeriesE[3].ToString();
                textBox53.Text = dataSeriesE[4].ToString();
                textBox54.Text = dataSeriesE[5].ToString();
                textBox55.Text = dataSeriesE[6].ToString();
                textBox56.Text = dataSeriesE[7].ToString();
                textBox57.Text = dataSeriesE[11].ToString();
                textBox58.Text = dataSeriesE[12].ToString();
                textBox59.Text = dataSeriesE[13].ToString();
                textBox60.Text = dataSeriesE[14].ToString();
                textBox61.Text = dataSeriesE[15].ToString();
                // Emptying versus filling the nine range boxes depends only on this text, not on
                // any value in dataSeriesE.
                if (textBox62.Text == "按时间段删除")
                {
                    textBox65.Text = "";
                    textBox64.Text = "";
                    textBox67.Text = "";
                    textBox66.Text = "";
                    textBox63.Text = "";
                    textBox68.Text = "";
                    textBox71.Text = "";
                    textBox70.Text = "";
                    textBox69.Text = "";
                    label16.Text = "数量：" + dataSeriesE[15].ToString() + "条";
                }
                else
                {
                    textBox65.Text = dataSeriesE[17].ToString();
                    textBox64.Text = dataSeriesE[18].ToString();
                    textBox67.Text = dataSeriesE[19].ToString();
                    textBox66.Text = dataSeriesE[20].ToString();
                    textBox63.Text = dataSeriesE[21].ToString();
                    textBox68.Text = dataSeriesE[22].ToString();
                    textBox71.Text = dataSeriesE[23].ToString();
                    textBox70.Text = dataSeriesE[24].ToString();
                    textBox69.Text = dataSeriesE[25].ToString();
                    // Position 24 appears both in textBox70 and as the day count, and position 25
                    // appears both in textBox69 and as the first range part. Changing either box's
                    // source changes the summary too.
                    label16.Text = "数量：" + dataSeriesE[15].ToString() + "条，短期数据库中保留数据：" + dataSeriesE[24].ToString()
                        + "天，时间范围：" + dataSeriesE[25].ToString() + "-" + dataSeriesE[18].ToString() + "-" + dataSeriesE[19].ToString()
                        + "（" + dataSeriesE[17].ToString() + "）";
                }
            }
            catch (System.Exception f)
            {
                MessageBox.Show("数据库查询失败：" + f.Message);
            }
        }
        /// <summary>
        /// Forwards to RefreshSummaryLabels.
        /// </summary>
        private void OnRefreshTertiaryClick(object sender, EventArgs e)
        {
            RefreshSummaryLabels();
        }
        /// <summary>
        /// Shows texts10A positions 5 to 9 after ComputeEfficiency. dataSeriesF is passed to that
        /// call, but this method reads nothing from it.
        /// </summary>
        public void RefreshSummaryLabels()
        {
            try
            {
                ReadInputValues();

                var lookup = CalculationService.ComputeEfficiency(inputValues, dataSeriesF, texts10A);
                // A failed result is rethrown, so its Message appears under the 数据库查询失败 prefix.
                // The Load methods instead use 查询失败 and return. Boxes are untouched in this case
                // because the throw comes before any assignment.
                if (!lookup.Success) throw new System.Exception(lookup.Message);
                textBox106.Text = texts10A[5];
                textBox107.Text = texts10A[6];
                textBox108.Text = texts10A[7];
                textBox109.Text = texts10A[8];
                textBox110.Text = texts10A[9];
            }
            catch (System.Exception f)
            {
                MessageBox.Show("数据库查询失败：" + f.Message);
            }
        }
        /// <summary>
        /// Forwards to RefreshContactFields.
        /// </summary>
        private void OnRefreshSummaryClick(object sender, EventArgs e)
        {
            RefreshContactFields();
        }
        /// <summary>
        /// Same fail-by-throw pattern as RefreshSummaryLabels, with ExportTextReport filling
        /// texts10B, whose positions 1 to 5 are converted with ToString.
        /// </summary>
        public void RefreshContactFields()
        {
            try
            {
                ReadInputValues();
                var lookup = CalculationService.ExportTextReport(inputValues, texts10B);
                if (!lookup.Success) throw new System.Exception(lookup.Message);
                textBox72.Text = texts10B[1].ToString();
                textBox74.Text = texts10B[2].ToString();
                textBox75.Text = texts10B[3].ToString();
                textBox77.Text = texts10B[4].ToString();
                textBox78.Text = texts10B[5].ToString();
            }
            catch (System.Exception f)
            {
                MessageBox.Show("数据库查询失败：" + f.Message);
            }
        }
        /// <summary>
        /// Forwards to RefreshAddressFields.
        /// </summary>
        private void OnRefreshContactClick(object sender, EventArgs e)
        {
            RefreshAddressFields();
        }
        /// <summary>
        /// Same fail-by-throw pattern, with ExportTextReportAlt filling texts10C. Positions 1 to 5
        /// are assigned directly as strings.
        /// </summary>
        public void RefreshAddressFields()
        {
            try
            {
                ReadInputValues();
                var lookup = CalculationService.ExportTextReportAlt(inputValues, texts10C);
                if (!lookup.Success) throw new System.Exception(lookup.Message);
                textBox79.Text = texts10C[1];
                textBox80.Text = texts10C[2];
                textBox81.Text = texts10C[3];
                textBox82.Text = texts10C[4];
                textBox83.Text = texts10C[5];
            }
            catch (System.Exception f)
            {
                MessageBox.Show("数据库查询失败：" + f.Message);
            }
        }
        /// <summary>
        /// Forwards to RefreshLedgerTotals.
        /// </summary>
        private void OnRefreshAddressClick(object sender, EventArgs e)
        {
            RefreshLedgerTotals();
        }
        /// <summary>
        /// Shows positions 1 to 11 of numbers20E after ComputeFeedParameters, which also receives
        /// dataSeriesB and dataSeriesC. No result object is checked, so only exceptions are
        /// reported.
        /// </summary>
        public void RefreshLedgerTotals()
        {
            try
            {
                ReadInputValues();
                CalculationService.ComputeFeedParameters
                    (inputValues, dataSeriesB, dataSeriesC, numbers20E);
                edbkTime.Text = numbers20E[1].ToString();
                edbkMonthParam.Text = numbers20E[2].ToString();
                edbkYearParam.Text = numbers20E[3].ToString();
                edbkYear.Text = numbers20E[4].ToString();
                edbkMonth.Text = numbers20E[5].ToString();
                edbkDays.Text = numbers20E[6].ToString();
                edbkHour.Text = numbers20E[7].ToString();
                edbkMin.Text = numbers20E[8].ToString();
                edbkSec.Text = numbers20E[9].ToString();
                // BengCKLL later copies edbkStatus's text into two more boxes, so running this
                // method first keeps those copies current.
                edbkStatus.Text = numbers20E[10].ToString();
                InputValueBox.Text = numbers20E[11].ToString();
                // Worked example: if numbers20E[10] is 5 and [11] is 12, the text is
                // 上次时间：5，用时：12秒。 Position 11 is also what InputValueBox shows.
                edbkTime2.Text = "上次时间：" + numbers20E[10].ToString() + "，用时：" + numbers20E[11].ToString() + "秒。";
            }
            catch (System.Exception f)
            {
                MessageBox.Show("数据库查询失败：" + f.Message);
            }
        }
        /// <summary>
        /// Runs ComputeCostTable with numbers20A, numbers20B, numbers20D, numbers8A, texts8A and
        /// three parameter vectors. It then shows numbers8A positions 1 to 6, ParameterVectorA 1 to
        /// 6, ParameterVectorD 1 to 6 and inputValues 5 to 7. texts8A and numbers20D are passed in
        /// but not read here.
        /// </summary>
        public void BengCKLL()
        {
            try
            {
                ReadInputValues();
                CalculationService.ComputeCostTable
                    (inputValues, numbers20A, numbers20B, numbers20D, numbers8A, texts8A, ParameterVectorA, ParameterVectorB, ParameterVectorD);
                ldbkTime.Text = numbers8A[1].ToString();
                ldbkMonthParam.Text = numbers8A[2].ToString();
                ldbkYearParam.Text = numbers8A[3].ToString();
                ldbkYear.Text = numbers8A[4].ToString();
                ldbkMonth.Text = numbers8A[5].ToString();
                ldbkDays.Text = numbers8A[6].ToString();
                // Copies the current on-screen text of edbkStatus, not a computed value, so it
                // shows whatever RefreshLedgerTotals or the user last put there.
                ldbkStatus.Text = edbkStatus.Text;
                SummaryPrefixBox.Text = ParameterVectorA[1].ToString();
                InputPairLeadBox.Text = ParameterVectorA[2].ToString();
                InputPairStartBox.Text = ParameterVectorA[3].ToString();
                InputPair0Box.Text = ParameterVectorA[4].ToString();
                InputPair1Box.Text = ParameterVectorA[5].ToString();
                InputPair3Box.Text = ParameterVectorA[6].ToString();
                SummaryDetail1Box.Text = edbkStatus.Text;
                // The check box decides which PipeCalculator method receives ParameterVectorB[2]
                // by ref. SelectHeatExchangeRounds works from numbers20B, and SelectFanStages
                // works from numbers20A.
                if (roundsByHeightCheckBox.Checked)
                {
                    PipeCalculator.SelectHeatExchangeRounds(numbers20B, ref ParameterVectorB[2]);
                }
                else
                {
                    PipeCalculator.SelectFanStages(numbers20A, ref ParameterVectorB[2]);
                }
                // Read after the selection step, so it shows the value the chosen PipeCalculator
                // method left, which may differ from what ComputeCostTable stored.
                InputPair1ValueBox.Text = ParameterVectorB[2].ToString();
                // These three come straight from inputValues as read at the top of this method,
                // with no calculation between.
                ldbkIp.Text = inputValues[5].ToString();
                ldbkPort.Text = inputValues[6].ToString();
                ldbkOraclePath.Text = inputValues[7].ToString();
                // The same fixed text is written to three boxes, and ldbkOraclePath2 is cleared,
                // on every run whatever the input.
                ResultValue2Box.Text = "达梦";
                InputPair2Box.Text = "达梦";
                ResultCell1Box.Text = "达梦";
                ldbkOraclePath2.Text = "";
                ldbkDataBakPath.Text = ParameterVectorD[1].ToString();
                ldbkIp3.Text = ParameterVectorD[2].ToString();
                ldbkPort2.Text = ParameterVectorD[3].ToString();
                ldbkOraclePath3.Text = ParameterVectorD[4].ToString();
                ldbkOraclePath4.Text = ParameterVectorD[5].ToString();
                ldbkOraclePath5.Text = ParameterVectorD[6].ToString();
            }
            catch (System.Exception f)
            {
                MessageBox.Show("数据库查询失败：" + f.Message);
            }
        }

        /// <summary>
        /// Runs BengDJGL, BengCKLL and BengCS in that order, three times. BengCKLL catches its own
        /// exceptions, so a failure there shows a message box and the loop goes on to BengCS.
        /// </summary>
        private void OnRefreshAllClick(object sender, EventArgs e)
        {
            for (int i = 1; i <= 3; i++)
            {
                BengDJGL();
                BengCKLL();
                BengCS();
            }
        }
    }

}
