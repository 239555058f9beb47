/*
 * Keeps the form's theme colour and fills the totals tab. LoadThemeColor sets the shared
 * themeColor field from the stored setting, and ApplyThemeColor copies that field onto the form,
 * its layout panels, its tab pages and two grids, so the colour must be loaded before it is
 * applied. OnMainTabChanged acts on the selected tab index: tab 7 calls BengCKLL, BengDJGL and
 * BengCS, tab 9 calls ShowModelsTable, and tab 10 calls CalculateAndShowResults. That method reads
 * the inputs and has CalculationService.ComputeTotals fill numbers15A, numbers15B and numbers15C.
 * It then copies those numbers into text boxes and rebuilds totalsGrid from a new five-column
 * DataTable. Errors in the calculation or the tab switch are shown in a message box instead of
 * being thrown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EvaporationCalculations;

namespace Evaporate.UI
{
    public partial class MainForm : Form
    {
        // 设置相关的方法

        /// <summary>
        /// 加载颜色设置
        /// </summary>
        private void LoadThemeColor()
        {
            themeColor = Evaporate.Properties.Settings.Default.colorDialog1;

            // When the stored setting equals Color.Empty, the form's current BackColor is used
            // instead, so applying the theme leaves the look unchanged.
            if (themeColor == Color.Empty)
            {
                themeColor = this.BackColor; // 设置默认背景色

            }
        }

        /// <summary>
        /// 设置按钮点击事件
        /// </summary>
        private void OnThemeChanged(object Sender, EventArgs e)
        {

            // Sender and arguments are ignored. The method only re-applies whatever themeColor
            // already holds and does not read the settings again.
            ApplyThemeColor();
        }

        /// <summary>
        /// 应用颜色设置
        /// </summary>
        private void ApplyThemeColor()
        {
            this.BackColor = themeColor;

            //设置子控件的颜色，必须要设颜色，不然子控件还是用原有的颜色，控制不了。

            generalLayout.BackColor = themeColor;
            generalDetailLayout.BackColor = themeColor;
            notesLayout.BackColor = themeColor;
            headerLayout.BackColor = themeColor;
            summaryLayout.BackColor = themeColor;
            inputLayout.BackColor = themeColor;
            parameterLayout.BackColor = themeColor;
            footerLayout.BackColor = themeColor;
            balanceLayout.BackColor = themeColor;
            chartLayout.BackColor = themeColor;
            thermalLayout.BackColor = themeColor;
            gridLayout.BackColor = themeColor;
            scaleLayout.BackColor = themeColor;
            areaRangeLayout.BackColor = themeColor;
            temperatureLayout.BackColor = themeColor;
            limitLayout.BackColor = themeColor;
            axisLayout.BackColor = themeColor;
            legendLayout.BackColor = themeColor;
            ratingLayout.BackColor = themeColor;
            costLayout.BackColor = themeColor;
            lossLayout.BackColor = themeColor;
            flowLayout.BackColor = themeColor;
            pressureLayout.BackColor = themeColor;
            tableLayout.BackColor = themeColor;
            detailValuesLayout.BackColor = themeColor;
            optionsLayout.BackColor = themeColor;
            generalTab.BackColor = themeColor;
            detailTab.BackColor = themeColor;
            inputTab.BackColor = themeColor;
            parametersTab.BackColor = themeColor;
            chartTab.BackColor = themeColor;
            costTab.BackColor = themeColor;
            ratingTab.BackColor = themeColor;
            gridTab.BackColor = themeColor;
            resultsTab.BackColor = themeColor;
            summaryTab.BackColor = themeColor;

            // DataGridView paints the area outside its cells with BackgroundColor, not BackColor,
            // so the two grids need this property set.
            summaryGrid.BackgroundColor = themeColor;
            totalsGrid.BackgroundColor = themeColor;
        }

        // The result grid's fonts, made once and set again on every visit.
        private readonly Font resultCellFont = new Font("Arial", 12), resultHeaderFont = new Font("Arial", 14);

        /// <summary>
        /// 计算并显示结果
        /// </summary>
        private void CalculateAndShowResults()
        {
            // Any exception from reading, computing or indexing the arrays below is caught at the
            // end and shown to the user.
            try
            {
                ReadAllInputs();
                // 计算结果
                CalculationService.ComputeTotals(inputValues, dataSeriesB, dataSeriesC, HeatLossFactors, InputValues, ResultValues, dataSeriesF, dataSeriesG, dataSeriesD, dataSeriesE, numbers15A, numbers15B, numbers15C);

                // Entries 1 to 8 of numbers15A, 1 to 2 of numbers15B and 1 to 5 of numbers15C are
                // read, so ComputeTotals must leave those arrays at least 9, 3 and 6 long. Entry 0
                // is never shown.
                output1ResultBox.Text = numbers15A[1].ToString();
                output2ResultBox.Text = numbers15A[2].ToString();
                output3ResultBox.Text = numbers15A[3].ToString();
                output4ResultBox.Text = numbers15A[4].ToString();
                output5ResultBox.Text = numbers15A[5].ToString();
                output6Box.Text = numbers15A[6].ToString();
                output7Box.Text = numbers15A[7].ToString();
                output8Box.Text = numbers15A[8].ToString();

                secondaryOutput1Box.Text = numbers15B[1].ToString();
                secondaryOutput2Box.Text = numbers15B[2].ToString();

                output1TertiaryBox.Text = numbers15C[1].ToString();
                output2TertiaryBox.Text = numbers15C[2].ToString();
                output3Box.Text = numbers15C[3].ToString();
                output4Box.Text = numbers15C[4].ToString();
                output5Box.Text = numbers15C[5].ToString();


                //覆盖DataGridView中原有的数据，重新加载新数据
                DataTable dataTable = new DataTable();
                // There are five parallel arrays, one per grid column, and one slot per row. Each
                // slot starts out null, and += on a null string yields just the appended text.
                // This section writes 19 rows, indices 0 to 18.
                String[] strIndexs = new String[30];
                String[] strTitles = new String[30];
                String[] strValues = new String[30];
                String[] strUntils = new String[30];
                String[] strNots = new String[30];


                dataTable.Columns.Add("指标名称", typeof(String));
                dataTable.Columns.Add("计算过程", typeof(String));
                dataTable.Columns.Add("数值", typeof(String));
                dataTable.Columns.Add("符号及单位", typeof(String));
                dataTable.Columns.Add("备注", typeof(String));
                int i = 0;

                ///第1个
                strIndexs[i] += "(1)";
                i++;
                // The first item row is at i = 1, so counts10[0] becomes 3. Each section stores
                // its first item index plus 2 in counts10 the same way.
                counts10[0] = i + 2;

                strIndexs[i] += i.ToString();
                strTitles[i] += "S1";
                strValues[i] += projectNameBox.Text;
                strUntils[i] += "hm2";

                i++;
                strIndexs[i] += i.ToString();
                strTitles[i] += "S2";
                strValues[i] += inputValues[2].ToString();
                strUntils[i] += "hm2";

                i++;
                strIndexs[i] += i.ToString();
                strTitles[i] += "S3";
                strValues[i] += identifierBox.Text;
                strUntils[i] += "hm2";

                i++;
                strIndexs[i] += i.ToString();
                strTitles[i] += "S4";
                // S4 is the sum of numbers40A[2] to [4] rounded to 2 places; for example 1.2 + 2.5
                // + 0.116 = 3.816 gives "3.82". ToString uses the current culture's number format.
                strValues[i] += Math.Round(numbers40A[2] + numbers40A[3] + numbers40A[4], 2).ToString();
                strUntils[i] += "hm2";

                i++;
                strIndexs[i] += i.ToString();
                strTitles[i] += "S5";
                strValues[i] += Math.Round(numbers40A[13] + numbers40A[14] + numbers40A[15], 2).ToString();
                strUntils[i] += "hm2";

                i++;
                strIndexs[i] += i.ToString();
                strTitles[i] += "Q1";
                // The slot is still null here, so the value becomes a space followed by q1Box's
                // text.
                strValues[i] = strValues[i] + " " + q1Box.Text;
                strUntils[i] += "C";


                i++;
                strIndexs[i] += "(2)";
                i++;
                counts10[1] = i + 2;

                // Subtracting counts10[1] - 3 restarts the numbering for this section. counts10[1]
                // is 10, so i = 8 shows "1" and i = 13 shows "6".
                strIndexs[i] += (i - counts10[1] + 3).ToString();
                strTitles[i] += "V1";
                strValues[i] += output7Box.Text;
                strUntils[i] += "m/s";

                i++;
                strIndexs[i] += (i - counts10[1] + 3).ToString();
                strTitles[i] += "F1";
                // Rounded to whole numbers, so for example 12.6 shows as "13".
                strValues[i] += Math.Round(numbers15A[8], 0).ToString();
                strUntils[i] += "m/s";

                i++;
                strIndexs[i] += (i - counts10[1] + 3).ToString();
                strTitles[i] += "R1";
                // The value is divided by 1000 and kept to 3 places; for example 2500.4 gives
                // 2.5004, shown as "2.5".
                strValues[i] += Math.Round(numbers15B[2] / 1000, 3).ToString();
                strUntils[i] += "kw.h/m2";

                i++;
                strIndexs[i] += (i - counts10[1] + 3).ToString();
                strTitles[i] += "C";
                strValues[i] += Math.Round(numbers15C[5], 2).ToString();
                strUntils[i] += "kw.h/m2";

                i++;
                strIndexs[i] += (i - counts10[1] + 3).ToString();
                strTitles[i] += "公式：";
                strValues[i] += "C = RP • SC • C1 • F1";
                strUntils[i] += "";

                i++;
                strIndexs[i] += (i - counts10[1] + 3).ToString();
                strTitles[i] += "总可释放量参数一览表";
                strValues[i] += "";
                strUntils[i] += "";

                //第3个
                i++;
                strIndexs[i] += "(3)";
                i++;
                counts10[2] = i + 2;
                // counts10[2] is 17, so rows 15 to 18 are numbered 1 to 4.
                strIndexs[i] += (i - counts10[2] + 3).ToString();
                strTitles[i] += "C";
                // The values in this third section are fixed literals, not results of the
                // calculation.
                strValues[i] += 0.7.ToString();
                strUntils[i] += "kw.h/m2";

                i++;
                strIndexs[i] += (i - counts10[2] + 3).ToString();
                strTitles[i] += "F1";
                strValues[i] += "220";
                strUntils[i] += "替代天数(d)";

                i++;
                strIndexs[i] += (i - counts10[2] + 3).ToString();
                strTitles[i] += "C1";
                strValues[i] += 0.2.ToString();
                strUntils[i] += "替代天数(d)";

                i++;
                strIndexs[i] += (i - counts10[2] + 3).ToString();
                strTitles[i] += "公式：";
                strValues[i] += "C1 = 0.7 • （6.1 + 0.5V1）/ (8.1 + V1)";
                strUntils[i] += "替代天数(d)";

                // After this last increment, i equals the number of filled rows (19), which serves
                // as the loop bound.
                i++;
                for (int k = 0; k < i; k++)
                {
                    DataRow dataRow = dataTable.NewRow();
                    // The row is added to the table before its cells are set. The values still
                    // land in the table because it is the same row object.
                    dataTable.Rows.Add(dataRow);
                    dataRow["指标名称"] = strIndexs[k];
                    dataRow["计算过程"] = strTitles[k];
                    dataRow["数值"] = strValues[k];
                    dataRow["符号及单位"] = strUntils[k];
                    dataRow["备注"] = strNots[k];
                }
                //显示计算结果
                totalsGrid.DataSource = dataTable;

                // The same two readonly Font objects are reused on every visit instead of creating
                // new fonts each time.
                totalsGrid.DefaultCellStyle.Font = resultCellFont;
                totalsGrid.ColumnHeadersDefaultCellStyle.Font = resultHeaderFont;

                // Columns are addressed by position, which matches the order in which the
                // DataTable columns were added. The first four get fixed widths and the last fills
                // the remaining space.
                totalsGrid.Columns[0].Width = 100;
                totalsGrid.Columns[1].Width = 200;
                totalsGrid.Columns[2].Width = 120;
                totalsGrid.Columns[3].Width = 100;
                totalsGrid.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                totalsGrid.Columns[0].HeaderText = "指标名称";
                totalsGrid.Columns[1].HeaderText = "计算过程";
                totalsGrid.Columns[2].HeaderText = "数值";
                totalsGrid.Columns[3].HeaderText = "符号及单位";
                totalsGrid.Columns[4].HeaderText = "备注";


            }
            catch (Exception ex)
            {
                // Only the exception message is shown. Text boxes set before the failure keep
                // their new values while the grid keeps its old data.
                MessageBox.Show("计算与显示结果出错：" + ex.Message);
            }
        }

        /// <summary>
        /// 处理选项卡切换事件
        /// </summary>
        private void OnMainTabChanged(Object Sender, EventArgs e)
        {
            try
            {
                // 当切换到特定选项卡时执行计算和显示操作
                if (mainTabs.SelectedIndex == 7)
                {
                    // 检查必要的输入
                    if (projectNameBox.Text == "" && noteBox.Text == "" && commentBox.Text == "")
                    {
                        // The tab-7 routines are skipped only when all three boxes are empty; text
                        // in any one of them lets them run.
                        return;
                    }
                    // The three routines run in this fixed order every time tab 7 is selected.
                    BengCKLL();
                    BengDJGL();
                    BengCS();
                }


                else if (mainTabs.SelectedIndex == 9)
                {
                    ShowModelsTable();
                }
                else if (mainTabs.SelectedIndex == 10)
                {
                    // The results are recomputed from the current inputs each time tab 10 is
                    // selected, not cached.
                    CalculateAndShowResults();
                }
            }
            catch (Exception ex)
            {
                // This catches errors from the tab 7 and tab 9 calls. CalculateAndShowResults
                // catches its own errors.
                MessageBox.Show("切换选项卡时发生错误：" + ex.Message);
            }
        }

        protected override void Dispose(Boolean disposing)
        {
            // components stays null when the designer created no components. It is disposed only
            // on an explicit Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base Form cleanup runs in every case, whether or not disposing is true.
            base.Dispose(disposing);
        }
    }
}
