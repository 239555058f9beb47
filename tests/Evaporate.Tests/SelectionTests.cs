/*
 * Checks the type-selection window: what it shows on opening, that confirming the default type
 * opens the calculation window with 11 tabs and hides itself, and that any other type is refused
 * with a single message and no calculation window.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Evaporate.UI;
using Xunit;

namespace Evaporate.Tests
{
    /// <summary>
    /// Dispose closes the windows each test opened, since Show leaves them open after the test body
    /// ends.
    /// </summary>
    public class SelectionTests : IDisposable
    {
        public void Dispose() => Ui.CloseAll();

        [Fact]
        public void OpensOnSingleEffectConcentrationWithItsDiagram()
        {
            var select = new FrmSelect();
            select.Show();
            Assert.Equal("单效蒸发浓缩", Ui.Text(select, "combobox_select"));
            Assert.NotNull(Ui.Get<PictureBox>(select, "pictureBox_select").Image);
        }

        [Fact]
        public void ConfirmingSingleEffectConcentrationOpensTheCalculationWindow()
        {
            var select = new FrmSelect();
            select.Show();
            Ui.Get<Button>(select, "btn_BDPPJ").PerformClick();
            MainForm main = Application.OpenForms.OfType<MainForm>().Single();
            Assert.True(main.Visible);
            Assert.False(select.Visible);
            Assert.Equal(11, Ui.Get<TabControl>(main, "mainTabs").TabPages.Count);
        }

        [Fact]
        public void ConfirmingAnotherTypeIsRefusedAndStaysOpen()
        {
            var select = new FrmSelect();
            select.Show();
            // Typing a type name selects it; confirming must then show only the refusal text.
            Ui.Type(select, "combobox_select", "三效错流蒸发结晶");
            var shown = Ui.Answering(() => Ui.Get<Button>(select, "btn_BDPPJ").PerformClick());
            Assert.Equal(new[] { "没有适配性设备，请重新选择" }, shown);
            Assert.True(select.Visible);
            Assert.Empty(Application.OpenForms.OfType<MainForm>());
        }
    }
}
