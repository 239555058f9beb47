/*
 * Drives MainForm through its controls and asserts the resulting box texts. It covers the
 * mass-balance solver, the clear and load buttons, per-page calculation buttons, the motor rating
 * helper, pages filled on tab selection, theming and the menu. Each test opens either an empty
 * window or one from Sample.Window. Results not checked exactly are checked with AssertFinite,
 * which rejects unparsable, NaN and infinite text.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evaporate.UI;
using EvaporationCalculations;
using HydraulicCalculations;
using Xunit;

namespace Evaporate.Tests
{
    public class CalculationWindowTests : IDisposable
    {
        /// <summary>
        /// Expected text in result boxes whose input pair is blank; it is compared verbatim.
        /// </summary>
        private const string Placeholder = "NTR(24.5.15)(계산)";

        public void Dispose() => Ui.CloseAll();

        private static MainForm Blank()
        {
            var main = new MainForm();
            // The window is shown, as a user would see it, before any control is driven.
            main.Show();
            return main;
        }

        /// <summary>A window with feed, feed concentration and the third field given.</summary>
        private static MainForm MassBalance(string thirdBox, string third)
        {
            var main = Blank();
            Ui.Type(main, "T_mc3", "1000");
            Ui.Type(main, "T_tc3", "0.1");
            Ui.Type(main, thirdBox, third);
            return main;
        }

        private static void AssertFinite(MainForm main, params string[] boxes)
        {
            foreach (string box in boxes)
            {
                Assert.True(double.TryParse(Ui.Text(main, box), out double value) && !double.IsNaN(value) && !double.IsInfinity(value), box + " = " + Ui.Text(main, box));
            }
        }

        [Fact]
        public void MassBalanceWithThreeFieldsSolvesForTheMissingPair()
        {
            var main = MassBalance("T_mq3", "600");
            Assert.Empty(Ui.Answering(() => Ui.Click(main, "button1")));
            // Worked: 1000 × 0.1 = 100 of solute; 1000 − 600 = 400 left; 100 / 400 = 0.25,
            // mirrored in T_te4.
            Assert.Equal("400", Ui.Text(main, "T_mg3"));
            Assert.Equal("0.25", Ui.Text(main, "T_te3"));
            Assert.Equal("0.25", Ui.Text(main, "T_te4"));
        }

        [Fact]
        public void MassBalanceWithAllFieldsAsksAndRunsTheStoredModeSolver()
        {
            var main = MassBalance("T_te3", "0.25");
            // With all four fields filled, the first run gives 400 and 600 from the 0.25 target.
            Ui.Call(main, "OnCalculateClicked");
            Assert.Equal("400", Ui.Text(main, "T_mg3"));
            Assert.Equal("600", Ui.Text(main, "T_mq3"));

            Ui.Type(main, "T_mc3", "2000");
            // Changing the feed to 2000 brings a confirmation; answering Yes reruns with 0.25
            // kept: 2000 × 0.1 = 200, 200 / 0.25 = 800, 2000 − 800 = 1200.
            var confirmed = Ui.Answering(DialogResult.Yes, () => Ui.Call(main, "OnCalculateClicked"));
            Assert.Equal(new[] { "是否按照输入值洗湿程序来计算？" }, confirmed);
            Assert.Equal("800", Ui.Text(main, "T_mg3"));
            Assert.Equal("1200", Ui.Text(main, "T_mq3"));

            Ui.Type(main, "T_mc3", "3000");
            // Answering No is expected to yield two entries and leave the last results in place.
            Assert.Equal(2, Ui.Answering(DialogResult.No, () => Ui.Call(main, "OnCalculateClicked")).Count);
            Assert.Equal("800", Ui.Text(main, "T_mg3"));
        }

        [Fact]
        public void BlankFieldEntersAsZeroNotAsItsOldValue()
        {
            var main = MassBalance("T_mq3", "600");
            Ui.Call(main, "OnCalculateClicked");
            Ui.Type(main, "T_tc3", "");
            // A blank T_tc3 must enter as 0, not as the earlier 0.1, so the run reports a
            // parameter error and T_mg3 becomes "0".
            var shown = Ui.Answering(DialogResult.Yes, () => Ui.Call(main, "OnCalculateClicked"));
            Assert.Equal(new[] { "是否按照输入值洗湿程序来计算？", "未选择计算方式，默认0", "计算参数错误，请检查输入的数据" }, shown);
            Assert.Equal("0", Ui.Text(main, "T_mg3"));
        }

        [Theory]
        [InlineData(12, 13, 0)]
        [InlineData(12, 6, 2)]
        [InlineData(1, 2, 8)]
        public void MissingPairPicksTheSolver(int first, int second, double mode)
        {
            var args = new double[40];
            // Slot 0 starts at −1 and receives the chosen mode; slots 1, 2, 6, 12 and 13 match
            // T_mc3, T_tc3, T_mq3, T_mg3 and T_te3 as Adddate reads them.
            args[0] = -1; args[1] = 1000; args[2] = 0.1; args[6] = 600; args[12] = 400; args[13] = 0.25;
            // Zeroing a pair marks it missing: 12 and 13 pick mode 0, 12 and 6 pick mode 2, and 1
            // and 2 pick mode 8.
            args[first] = 0;
            args[second] = 0;
            Assert.True(CalculationService.CalculateByMissingInput(args).Success);
            Assert.Equal(mode, args[0]);
        }

        [Fact]
        public void ClearButtonsEmptyTheirFields()
        {
            var main = Sample.Window(loaded: true);
            // Between them, button2 and button4 must clear boxes from both of the first two lists
            // Adddate reads.
            Ui.Click(main, "button2");
            Ui.Click(main, "button4");
            Assert.All(new[] { "T_mc3", "T_mq3", "T_gf3", "T_cs3", "T_pjgf3", "T_mystate3" }, box => Assert.Equal("", Ui.Text(main, box)));
        }

        [Fact]
        public void LoadAllValuesFillsEveryPageFromTheSample()
        {
            var main = Sample.Window();
            // When Yes is answered, the load is expected to show nothing further and to fill every
            // page.
            Assert.Empty(Ui.Answering(DialogResult.Yes, () => Ui.Click(main, "button3")));
            AssertFinite(main, "T_pjgf3", "T_myysjqsyhdr3", "seriesCBox2", "seriesCBox10", "T_zrqpbsj", "T_jldqys", "BiZhi", "label10",
                "textBox26", "detailRangeBox8", "textBox50", "textBox70", "ldbkTime", "ResultValue7Box", "InputValue7Box",
                "edbkStatus", "InputValueBox", "output7Box", "output5Box");
            Assert.Equal(19, ((System.Data.DataTable)Ui.Get<DataGridView>(main, "totalsGrid").DataSource).Rows.Count);

            // slot 24 (shelf steam temperature) is taken from slot 17 inside the simulation
            var other = Sample.Window();
            // T_wqys3 is slot 24 of the simulation array, so a different value there must leave
            // T_myysjqsyhdr3 as it is in the untouched window.
            Ui.Type(other, "T_wqys3", "500");
            Ui.Answering(DialogResult.Yes, () => Ui.Click(other, "button3"));
            Assert.Equal(Ui.Text(main, "T_myysjqsyhdr3"), Ui.Text(other, "T_myysjqsyhdr3"));
        }

        [Fact]
        public void ModeCheckBoxRunsTheSinglePassStepsAndLoadsPrimaryResults()
        {
            var main = Sample.Window(loaded: true);
            // Ticking the box alone is expected to fill T_zrqpbcs and the tip text without any
            // message.
            Assert.Empty(Ui.Answering(() => Ui.Get<CheckBox>(main, "Ceshiyixch").Checked = true));
            Assert.Equal("4200", Ui.Text(main, "T_zrqpbcs"));
            Assert.Equal("目标阻尼率为0.2%以下风险较低！", Ui.Text(main, "tbtips3"));
            Ui.Click(main, "button6");
            AssertFinite(main, "label7", "label8", "label12");

            var other = Sample.Window(loaded: true);
            // With label7 blanked, button5 then button6 is expected to leave it blank while
            // label10 and label12 still get values.
            Ui.Type(other, "label7", "");
            Ui.Click(other, "button5");
            Ui.Click(other, "button6");
            Assert.Equal("", Ui.Text(other, "label7"));
            AssertFinite(other, "label10", "label12");
        }

        [Fact]
        public void CheckDataBoxTellsTheUser()
        {
            var main = Blank();
            var shown = Ui.Answering(() => Ui.Get<CheckBox>(main, "checkBox1").Checked = true);
            Assert.Equal(new[] { "您已打开所有校核数据功能\n\n请按照校核数据输入哦！！~" }, shown);
        }

        [Fact]
        public void PanelButtonsFillTheirBoxes()
        {
            var main = Sample.Window(loaded: true);
            string[] results = { "textBox11", "textBox26", "detailTextBox5", "detailRangeBox8", "textBox36", "textBox50",
                "textBox56", "textBox70", "textBox106", "textBox110", "edbkStatus", "InputValueBox" };
            // Result boxes are blanked first, so the finite checks prove the buttons refilled
            // them.
            foreach (string box in results) Ui.Type(main, box, "");
            Assert.Empty(Ui.Answering(() =>
            {
                foreach (string button in new[] { "button8", "button9", "button10", "button11", "button14", "button17" })
                    Ui.Click(main, button);
            }));
            // textBox110 gets a descriptive line instead of a number, so it is compared as text.
            AssertFinite(main, results.Where(box => box != "textBox110").ToArray());
            Assert.Equal("FrameCos = 内镜测试耗材 |固晶胶水| 易核 : 4000 元/g", Ui.Text(main, "textBox110"));
        }

        [Theory]
        [InlineData("textBox22", "button8", "textBox25", "label13")]
        [InlineData("detailModeBox", "button9", "detailRangeBox1", "detailCountLabel")]
        [InlineData("textBox42", "button10", "textBox45", "label15")]
        [InlineData("textBox62", "button11", "textBox65", "label16")]
        public void DeleteByPeriodModeClearsTheRangeBoxes(string modeBox, string button, string rangeBox, string countLabel)
        {
            var main = Sample.Window();
            // This mode text is expected to empty the first range box and leave a count label of
            // the form 数量：…条 with no full-width comma.
            Ui.Type(main, modeBox, "按时间段删除");
            Ui.Click(main, button);
            Assert.Equal("", Ui.Text(main, rangeBox));
            Assert.Matches("^数量：[^，]*条$", Ui.Text(main, countLabel));
        }

        [Fact]
        public void MotorRatingSnapsToItsBandAndRefusesAbove2400()
        {
            var data = new double[20];
            // Inputs go in slots 2, 4, 5 and 6; slot 10 receives the rating and slot 11 a second
            // value, here 160 and 4.0.
            data[2] = 10; data[4] = 100; data[5] = 1; data[6] = 580;
            PipeCalculator.CalculateMotorPowerRating(data);
            Assert.Equal(160, data[10]);
            Assert.Equal(4.0, data[11]);

            // An out-of-range slot 6 is expected to raise one message and zero both outputs.
            data[6] = 20000;
            Assert.Single(Ui.Answering(() => PipeCalculator.CalculateMotorPowerRating(data)));
            Assert.Equal(0, data[10]);
            Assert.Equal(0, data[11]);
        }

        [Fact]
        public void PumpPageFillsOnItsTabAndShowsPlaceholdersForEmptyPairs()
        {
            var main = Sample.Window(loaded: true);
            // Selecting tab 7 alone fills the pump page.
            Ui.Get<TabControl>(main, "mainTabs").SelectedIndex = 7;
            AssertFinite(main, "ResultValue4Box", "ResultValue6Box", "InputValue5Box");
            Assert.StartsWith("Exact amount is ; ", Ui.Text(main, "SummaryLine5Box"));

            Ui.Type(main, "InputPair0ValueBox", "");
            // A blank InputPair0ValueBox makes button12 write the placeholder into two boxes,
            // while ResultValue5Box still gets a number.
            Ui.Click(main, "button12");
            Assert.Equal(Placeholder, Ui.Text(main, "ResultValue4Box"));
            Assert.Equal(Placeholder, Ui.Text(main, "ResultCell1ValueBox"));
            AssertFinite(main, "ResultValue5Box");
        }

        [Fact]
        public void SpacingRuleFollowsTheCheckBox()
        {
            var main = Sample.Window();
            Ui.Click(main, "button12");
            Assert.Equal("4", Ui.Text(main, "InputPair1ValueBox"));
            // The checkbox switches the rule, changing InputPair1ValueBox from 4 to 18 for the
            // same sample.
            Ui.Get<CheckBox>(main, "roundsByHeightCheckBox").Checked = true;
            Ui.Click(main, "button12");
            Assert.Equal("18", Ui.Text(main, "InputPair1ValueBox"));
        }

        [Fact]
        public void TotalsPageKeepsItsHeatLossOnEveryVisit()
        {
            var main = Sample.Window();
            var tabs = Ui.Get<TabControl>(main, "mainTabs");
            tabs.SelectedIndex = 10;
            Assert.Equal("75", Ui.Text(main, "output6Box"));
            Assert.Equal(19, Ui.Get<DataGridView>(main, "totalsGrid").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            // Leaving the tab and returning must not change output6Box from 75.
            tabs.SelectedIndex = 0;
            tabs.SelectedIndex = 10;
            Assert.Equal("75", Ui.Text(main, "output6Box"));
            AssertFinite(main, "output1ResultBox", "output8Box", "secondaryOutput2Box", "output5Box");
        }

        [Fact]
        public void ThemeMenuPaintsTheLayoutsWithTheFormColour()
        {
            var main = Blank();
            main.BackColor = Color.LightGreen;
            // The theme colour is loaded first; then the menu item copies the form's BackColor to
            // the loss layout and the grid background.
            Ui.Call(main, "LoadThemeColor");
            Ui.Click(main, "toolStripMenuItem2");
            Assert.Equal(Color.LightGreen, Ui.Get<TableLayoutPanel>(main, "lossLayout").BackColor);
            Assert.Equal(Color.LightGreen, Ui.Get<DataGridView>(main, "totalsGrid").BackgroundColor);
        }

        [Fact]
        public void MenuItemsDoTheirJobs()
        {
            var main = Blank();
            // This local helper joins the strings returned for one click with "|" so they can be
            // compared in a single assertion.
            string Click(string item, DialogResult answer = DialogResult.OK) =>
                string.Join("|", Ui.Answering(answer, () => Ui.Click(main, item)));

            Assert.Equal("蒸发量计算界面", Click("toolStripMenuItem5"));
            Assert.Equal("蒸发量计算界面", Click("toolStripMenuItem6"));
            Assert.Equal("蒸发量计算界面", Click("toolStripMenuItem7"));
            Assert.Equal("蒸发量计算界面", Click("toolStripMenuItem8"));
            Assert.Equal("关于", Click("toolStripMenuItem3"));
            // This item is expected to copy the same text it shows to the clipboard.
            Assert.StartsWith("B站搜索：示例作者", Click("toolStripMenuItem10"));
            Assert.StartsWith("B站搜索：示例作者", Clipboard.GetText());
            // Answering No keeps the window open; answering Yes on the admin item hides it and
            // shows the single FrmSelect.
            Assert.Equal("是否退出此系统？", Click("toolStripMenuItem4", DialogResult.No));
            Assert.True(main.Visible);
            Assert.Equal("返回管理员登录界面？", Click("toolStripMenuItem1", DialogResult.Yes));
            Assert.False(main.Visible);
            Assert.True(Application.OpenForms.OfType<FrmSelect>().Single().Visible);
        }
    }
}
