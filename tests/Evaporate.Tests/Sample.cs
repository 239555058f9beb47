/*
 * Holds one complete set of inputs for the calculation window, keyed by control name, and a
 * factory that opens a window and types them in. Tests call Window to start from this filled form
 * and then overwrite only the boxes they study, as the price tests do with the material box and
 * textBox103. Optionally the factory also presses button3 and answers its dialog, for tests that
 * need computed results.
 */
using System.Collections.Generic;
using Evaporate.UI;

namespace Evaporate.Tests
{
    /// <summary>The README's sample input, typed into the calculation window's boxes.</summary>
    internal static class Sample
    {
        /// <summary>
        /// Each key must be the name of a control on MainForm that Ui.Type can find; each value is
        /// the exact text typed into it, so numbers are given as strings.
        /// </summary>
        public static readonly Dictionary<string, string> Input = new Dictionary<string, string>
        {
            // 物料衡算
            { "T_mc3", "1000" }, { "T_tc3", "0.1" }, { "T_ac3", "0.02" }, { "T_en3", "0.01" }, { "T_mq3", "600" },
            // 蒸发模拟
            { "T_myjc3", "60" }, { "T_myjmmr3", "2" }, { "T_wqjmmr3", "90" }, { "T_zrqpbsj3", "90" }, { "T_yqjiaoc3", "1000" },
            { "T_myjiaoc3", "150" }, { "T_gptqsys3", "120" }, { "T_zdzjgptj3", "5" }, { "T_jllznxszf3", "95" },
            { "T_pjqysl3", "80" }, { "T_jldqys3", "20" }, { "T_mystate3", "30" },
            // 状态参数
            { "projectNameBox", "1000" }, { "inputBox2", "50" }, { "identifierBox", "3000" }, { "inputBox4", "2000" },
            { "inputBox5", "50" }, { "inputBox6", "1.2" }, { "inputBox7", "6" },
            { "noteBox", "100" }, { "seriesBBox2", "60" }, { "seriesBBox4", "2" }, { "seriesBBox5", "10" }, { "seriesBBox6", "18" },
            { "seriesBBox7", "0.9" }, { "seriesBBox8", "0.85" }, { "seriesBBox9", "80" }, { "seriesBBox10", "90" },
            // 能量与管道
            { "textBox1", "2" }, { "textBox2", "10" }, { "textBox3", "3" }, { "textBox4", "50" }, { "textBox5", "100" },
            { "textBox6", "5" }, { "textBox7", "1" }, { "textBox73", "0.5" }, { "textBox76", "10" },
            // 流量与温度
            { "textBox84", "10" }, { "textBox85", "20" }, { "textBox86", "15" },
            // 面积结果, 效用结果: inputs [8], [9], [10], [16], result [11], ranges [17] to [20]
            { "textBox88", "2" }, { "textBox12", "40" }, { "textBox10", "30" }, { "textBox89", "3" }, { "textBox17", "4" }, { "textBox25", "1000" }, { "textBox24", "50" }, { "textBox31", "2" }, { "textBox30", "4" },
            { "textBox90", "2" }, { "textBox91", "80" }, { "textBox92", "2" }, { "textBox93", "3" },
            { "detailRangeBox1", "1000" }, { "detailRangeBox2", "50" }, { "detailRangeBox3", "2" }, { "detailRangeBox4", "4" },
            { "textBox94", "2" }, { "textBox95", "80" }, { "textBox96", "2" }, { "textBox97", "3" },
            { "textBox45", "1000" }, { "textBox44", "50" }, { "textBox47", "2" }, { "textBox46", "4" },
            { "textBox98", "2" }, { "textBox99", "80" }, { "textBox100", "2" }, { "textBox54", "40" }, { "textBox55", "30" }, { "textBox101", "3" }, { "textBox57", "4" },
            { "textBox65", "1000" }, { "textBox64", "50" }, { "textBox67", "2" }, { "textBox66", "4" },
            // 泵与风机
            { "SummaryMidBox", "10" }, { "InputPair1ValueBox", "30" }, { "InputPairCheckBox", "50" }, { "InputPair0ValueBox", "10" },
            { "InputPair2ValueBox", "30" }, { "InputPair3ValueBox", "50" },
            { "textBox111", "20" }, { "textBox112", "20" }, { "textBox113", "20" }, { "textBox114", "20" }, { "textBox115", "20" }, { "textBox116", "20" },
            // 价格与电机
            { "textBox102", "1" }, { "textBox103", "2" }, { "textBox104", "1" }, { "textBox105", "GLUE" }, { "edbkTime", "10" },
            // 汇总
            { "textBox117", "1" }, { "textBox118", "1" }, { "textBox119", "1" }, { "textBox120", "1" }, { "textBox121", "1" },
            { "textBox122", "1" }, { "textBox123", "1" }, { "q1Box", "25" }, { "output5ResultBox", "100" }, { "output3Box", "10" }, { "output4Box", "5" },
        };

        /// <summary>A calculation window with the sample typed in; loaded, 全部计算 has been pressed.</summary>
        public static MainForm Window(bool loaded = false)
        {
            // A new window per call, so tests never share typed state.
            var main = new MainForm();
            // Shown first, so the text is typed into an open window.
            main.Show();
            foreach (var pair in Input) Ui.Type(main, pair.Key, pair.Value);
            // Only with loaded set is button3 clicked, and the dialog it raises is answered Yes;
            // by default no button is pressed.
            if (loaded) Ui.Answering(System.Windows.Forms.DialogResult.Yes, () => Ui.Click(main, "button3"));
            return main;
        }
    }
}
