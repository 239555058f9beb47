using System;
using System.Data;
using System.Windows.Forms;
using Evaporate.Common;
using Evaporate.Entity;
using EvaporationCalculations;

namespace Evaporate.UI
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Copies each box's text into its slot of the text array, from slot 1 on; a null box
        /// leaves its slot empty, and slot 0 is never written.
        /// </summary>
        private static void ReadBoxes(string[] texts, params Control[] boxes)
        {
            for (int i = 0; i < boxes.Length; i++)
            {
                // The target array needs at least boxes.Length + 1 slots or this throws
                // IndexOutOfRangeException; for example, three boxes write slots 1 to 3 of a
                // four-slot array.
                texts[i + 1] = boxes[i]?.Text;
            }
        }

        /// <summary>
        /// 读取物料衡算、蒸发模拟、状态参数与能量管道页的输入
        /// </summary>
        private void Adddate()
        {
            // Position fixes the slot: T_mc3 lands in slot 1, T_tc3 in 2, T_mq3 in 6, T_mg3 in 12
            // and T_te3 in 13, the same slots the mass-balance solver test sets directly.
            ReadBoxes(texts40A, T_mc3, T_tc3, T_ac3, T_en3, T_ad3, T_mq3, T_mh3, T_te4, T_ze4, T_ec4, T_gf5, T_mg3, T_te3, T_ze3, T_ec3, T_gf3);
            // Each array is converted right after it is read, so the numeric array never lags
            // behind its texts.
            numbers40A = StrArrConverter.ToDoubleArr(texts40A, "numbers40A");
            // Thirty boxes fill slots 1 to 30; T_wqys3 is the 24th and so lands in slot 24.
            ReadBoxes(texts50A, T_cs3, T_myjc3, T_myjmmr3, T_dqznqdj3, T_shhj3, T_pjgf3, T_wqjmmr3, T_yqjc3, T_dshj3, T_ghhj3,
                T_tgfm3, T_zjdghrlxs3, T_zrqpbsj3, T_yqjiaoc3, T_myjiaoc3, T_zdzjpjgf3, T_gptqsys3, T_zdzjgptj3, T_jllznxszf3, T_jllznxszfgf3,
                T_dwgfsj13, T_dwgfsj23, T_dwgfzg3, T_wqys3, T_pjqysl3, T_psysjq3, T_yqysjqsyhdr3, T_myysjqsyhdr3, T_jldqys3, T_mystate3);
            numbers50A = StrArrConverter.ToDoubleArr(texts50A, "numbers50A");
            ReadBoxes(texts25A, projectNameBox, inputBox2, identifierBox, inputBox4, inputBox5, inputBox6, inputBox7);
            inputValues = StrArrConverter.ToDoubleArr(texts25A, "inputValues");
            ReadBoxes(texts25B, noteBox, seriesBBox2, seriesBBox3, seriesBBox4, seriesBBox5, seriesBBox6, seriesBBox7, seriesBBox8, seriesBBox9, seriesBBox10);
            dataSeriesB = StrArrConverter.ToDoubleArr(texts25B, "dataSeriesB");
            ReadBoxes(texts25C, commentBox, seriesCBox2, seriesCBox3, seriesCBox4, seriesCBox5, seriesCBox6, seriesCBox7, seriesCBox8, seriesCBox9, seriesCBox10);
            dataSeriesC = StrArrConverter.ToDoubleArr(texts25C, "dataSeriesC");
            ReadBoxes(texts20A, textBox1, textBox2, textBox3, textBox4, textBox5, textBox6, textBox7, T_zrqpbsj, T_zrqpbcs, T_wqys, T_pjqysl, T_psysjq, T_jldqys);
            numbers20A = StrArrConverter.ToDoubleArr(texts20A, "numbers20A");
            // Only slots 1 to 3 of texts20B are written here.
            ReadBoxes(texts20B, textBox73, textBox76, BiZhi);
            numbers20B = StrArrConverter.ToDoubleArr(texts20B, "numbers20B");
        }

        /// <summary>
        /// 读取以上各页及流量、面积结果、价格与电机页的输入
        /// </summary>
        private void ReadInputValues()
        {
            // This runs first, so the earlier pages are current before the later pages are read.
            Adddate();
            ReadBoxes(texts20C, textBox84, textBox85, textBox86);
            numbers20C = StrArrConverter.ToDoubleArr(texts20C, "numbers20C");
            // A leading null writes null into slot 1, so textBox87 takes slot 2, and whatever slot
            // 1 held before is replaced.
            ReadBoxes(texts20D, null, textBox87, textBox15, textBox14, textBox16);
            // Nulls at positions 1, 2 and 9 keep those slots blank, which puts textBox8 in slot 3
            // and textBox13 in slot 10.
            ReadBoxes(texts30A, null, null, textBox8, textBox9, textBox12, textBox10, textBox11, textBox88, null, textBox13, textBox17, textBox18, textBox19, textBox20, textBox21, textBox89,
                textBox25, textBox24, textBox31, textBox30, textBox29, textBox28, textBox27, textBox26, textBox23);
            dataSeriesD = StrArrConverter.ToDoubleArr(texts30A, "dataSeriesD");
            // Same shape as texts30A but with no gap at slot 9: detailTextBox1 takes slot 3 and
            // detailRangeBox9 slot 25.
            ReadBoxes(texts30B, null, null, detailTextBox1, detailTextBox2, detailTextBox3, detailTextBox4, detailTextBox5, textBox90, textBox91, textBox92,
                detailTextBox6, detailTextBox7, detailTextBox8, detailTextBox9, detailTextBox10, textBox93,
                detailRangeBox1, detailRangeBox2, detailRangeBox3, detailRangeBox4, detailRangeBox5, detailRangeBox6, detailRangeBox7, detailRangeBox8, detailRangeBox9);
            numbers30B = StrArrConverter.ToDoubleArr(texts30B, "numbers30B");
            ReadBoxes(texts30C, null, null, textBox32, textBox33, textBox34, textBox35, textBox36, textBox94, textBox95, textBox96,
                textBox37, textBox38, textBox39, textBox40, textBox41, textBox97,
                textBox45, textBox44, textBox47, textBox46, textBox43, textBox48, textBox51, textBox50, textBox49);
            numbers30C = StrArrConverter.ToDoubleArr(texts30C, "numbers30C");
            ReadBoxes(texts30D, null, null, textBox52, textBox53, textBox54, textBox55, textBox56, textBox98, textBox99, textBox100,
                textBox57, textBox58, textBox59, textBox60, textBox61, textBox101,
                textBox65, textBox64, textBox67, textBox66, textBox63, textBox68, textBox71, textBox70, textBox69);
            dataSeriesE = StrArrConverter.ToDoubleArr(texts30D, "dataSeriesE");
            ReadBoxes(texts10A, textBox102, textBox103, textBox104, textBox105, textBox106, textBox107, textBox108, textBox109, textBox110);
            dataSeriesF = StrArrConverter.ToDoubleArr(texts10A, "dataSeriesF");
            ReadBoxes(texts10B, textBox72, textBox74, textBox75, textBox77, textBox78);
            ReadBoxes(texts10C, textBox79, textBox80, textBox81, textBox82, textBox83);
            // Eleven boxes fill slots 1 to 11; InputValueBox ends up in slot 11.
            ReadBoxes(texts20E, edbkTime, edbkMonthParam, edbkYearParam, edbkYear, edbkMonth, edbkDays, edbkHour, edbkMin, edbkSec, edbkStatus, InputValueBox);
            numbers20E = StrArrConverter.ToDoubleArr(texts20E, "numbers20E");
            ReadBoxes(texts8A, ldbkTime, ldbkMonthParam, ldbkYearParam, ldbkYear, ldbkMonth, ldbkDays);
            numbers8A = StrArrConverter.ToDoubleArr(texts8A, "numbers8A");
            ReadBoxes(texts8B, SummaryPrefixBox, InputPairLeadBox, InputPairStartBox, InputPair0Box, InputPair1Box, InputPair3Box);
            ParameterVectorA = StrArrConverter.ToDoubleArr(texts8B, "ParameterVectorA");
            ReadBoxes(texts8C, SummaryMidBox, InputPair1ValueBox, InputPairCheckBox, InputPair0ValueBox, InputPair2ValueBox, InputPair3ValueBox);
            ParameterVectorB = StrArrConverter.ToDoubleArr(texts8C, "ParameterVectorB");
            ReadBoxes(texts8E, ldbkDataBakPath, ldbkIp3, ldbkPort2, ldbkOraclePath3, ldbkOraclePath4, ldbkOraclePath5);
            ParameterVectorD = StrArrConverter.ToDoubleArr(texts8E, "ParameterVectorD");
        }

        /// <summary>
        /// 读取全部输入，包括泵与风机页和汇总页
        /// </summary>
        private void ReadAllInputs()
        {
            ReadInputValues();
            // These pages are read only on a full read, after everything ReadInputValues covers.
            ReadBoxes(texts8D, textBox111, textBox112, textBox113, textBox114, textBox115, textBox116);
            ParameterVectorC = StrArrConverter.ToDoubleArr(texts8D, "ParameterVectorC");
            ReadBoxes(texts8F, textBox117, textBox118, textBox119, textBox120, textBox121, textBox122, textBox123);
            HeatLossFactors = StrArrConverter.ToDoubleArr(texts8F, "HeatLossFactors");
            // Result boxes are read like inputs, so whatever they currently show goes into
            // ResultValues.
            ReadBoxes(texts8G, ResultValue1Box, ResultValue2ExtraBox, ResultValue3Box, ResultValue4Box, ResultValue5Box, ResultValue6Box, ResultValue7Box);
            ResultValues = StrArrConverter.ToDoubleArr(texts8G, "ResultValues");
            ReadBoxes(texts8H, InputValue1Box, InputValue2Box, InputValue3Box, InputValue4Box, InputValue5Box, InputValue6Box, InputValue7Box);
            InputValues = StrArrConverter.ToDoubleArr(texts8H, "InputValues");
            ReadBoxes(texts15A, output1ResultBox, output2ResultBox, output3ResultBox, output4ResultBox, output5ResultBox, output6Box, output7Box, output8Box);
            numbers15A = StrArrConverter.ToDoubleArr(texts15A, "numbers15A");
            ReadBoxes(texts15B, secondaryOutput1Box, secondaryOutput2Box);
            numbers15B = StrArrConverter.ToDoubleArr(texts15B, "numbers15B");
            ReadBoxes(texts15C, output1TertiaryBox, output2TertiaryBox, output3Box, output4Box, output5Box);
            numbers15C = StrArrConverter.ToDoubleArr(texts15C, "numbers15C");
        }

        /// <summary>
        /// 显示Models表
        /// </summary>
        private void ShowModelsTable()
        {
            DataTable models;
            // The table comes back through the out parameter and is used only when Success is
            // true.
            Results results = CalculationService.LoadDataTable(out models);
            if (!results.Success)
            {
                // On failure the grid keeps its previous DataSource and the user sees the
                // service's message.
                MessageBox.Show("查询失败：" + results.Message);
                return;
            }
            // With the grid's default column generation, the table's columns appear as the query
            // returns them.
            summaryGrid.DataSource = models;
        }

        /// <summary>
        /// 刷新单效结果与价格查询两栏
        /// </summary>
        private void RefreshPumpSummary()
        {
            RefreshTertiaryPanel();
            RefreshSummaryLabels();
        }
    }
}
