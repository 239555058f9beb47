/*
 * A form where the user picks an evaporator configuration from a fixed list, sees its flow
 * diagram, and confirms the choice to open MainForm. The constructor builds the controls and then
 * reads the saved background colour into the Color field. On Load, SetColor applies that colour
 * and the selection handler runs once, so the default text gets its diagram. The confirm handler
 * compares the combo text with the known labels. Only "单效蒸发浓缩" leads anywhere; every other known
 * label shows a message and stays on this form.
 */
#nullable disable
#pragma warning disable

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evaporate.Properties;

namespace Evaporate.UI
{
    public class FrmSelect : Form
    {
        /// <summary>
        /// Background colour read by LoadColor and applied by SetColor. It shares its type's name,
        /// and C# still resolves Color.Empty and Color.White to the type's static members.
        /// </summary>
        Color Color;

        /// <summary>
        /// Disposed in Dispose when not null. InitializeComponent never assigns it, so it stays
        /// null here.
        /// </summary>
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private Label label_select;
        private ComboBox combobox_select;
        private Button btn_BDPPJ;
        private GroupBox groupBox_select;
        private PictureBox pictureBox_select;

        /// <summary>
        /// InitializeComponent must run first, because LoadColor falls back to this.BackColor,
        /// which InitializeComponent sets to SystemColors.ActiveCaption.
        /// </summary>
        public FrmSelect()
        {
            InitializeComponent();

            //初始化ColorForm中的配色存入用户设置
            LoadColor();
        }

        /// <summary>
        /// The selection handler is attached only after InitializeComponent has set the combo Text,
        /// so that setting never raises it. This direct call loads the diagram for the initial
        /// "单效蒸发浓缩".
        /// </summary>
        private void FrmSelect_Load(object sender, System.EventArgs e)
        {
            SetColor();
            combobox_select_SelectedIndexChanged(sender, e);
        }

        //评估核算模式
        private void btn_BDPPJ_Click(object sender, System.EventArgs e)
        {
            // Text is read rather than SelectedItem, so typed text counts too. An empty text gets
            // the prompt below. A non-empty text that matches none of the labels passes every
            // branch and does nothing.
            string text = this.combobox_select.Text;
            if (text == "")
            {
                MessageBox.Show("没有选择蒸发器类型，请重新选择好蒸发器类型在进行操作");
                return;
            }
            else if (text == "一级MVR蒸发结晶")
            {
                // This branch and every other unsupported label show the same message and return
                // without changing any state.
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "一级MVR蒸发浓缩")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "二级MVR蒸发结晶")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "二级MVR蒸发浓缩")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "双效MVR蒸发结晶")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "双效MVR蒸发浓缩")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "三级MVR蒸发结晶")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "三级MVR蒸发浓缩")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "双效_三级MVR蒸发结晶")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "双效_三级MVR蒸发浓缩")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "两段_二级MVR蒸发结晶")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "两段_二级MVR蒸发浓缩")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "单效蒸发结晶")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "单效蒸发浓缩")
            {
                // The one supported type. This form is hidden, not closed, so it stays alive while
                // MainForm is shown, and it no longer takes clicks.
                this.Hide();
                MainForm frmDXZF = new MainForm();
                frmDXZF.Show();
            }
            else if (text == "双效顺流蒸发结晶")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "双效顺流蒸发浓缩")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "双效逆流蒸发结晶")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "双效逆流蒸发浓缩")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "三效顺流蒸发结晶")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "三效顺流蒸发浓缩")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "三效逆流蒸发结晶")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "三效逆流蒸发浓缩")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "三效错流蒸发结晶")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
            else if (text == "三效错流蒸发浓缩")
            {
                MessageBox.Show("没有适配性设备，请重新选择");
                return;
            }
        }

        /// <summary>
        /// Runs on user selection and once from Load. Each label maps to the resource property of
        /// the same name, so adding a type means adding the same string to the Items list, this
        /// chain and the confirm handler.
        /// </summary>
        private void combobox_select_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Each label must match both a combo item and a resource name exactly; an unmatched
            // text leaves the previous diagram in place instead of clearing it. A replaced diagram
            // is disposed.
            Image previous = pictureBox_select.Image;
            if (combobox_select.Text == "一级MVR蒸发结晶")
                pictureBox_select.Image = Resources.一级MVR蒸发结晶;
            else if (combobox_select.Text == "一级MVR蒸发浓缩")
                pictureBox_select.Image = Resources.一级MVR蒸发浓缩;
            else if (combobox_select.Text == "二级MVR蒸发结晶")
                pictureBox_select.Image = Resources.二级MVR蒸发结晶;
            else if (combobox_select.Text == "二级MVR蒸发浓缩")
                pictureBox_select.Image = Resources.二级MVR蒸发浓缩;
            else if (combobox_select.Text == "双效MVR蒸发结晶")
                pictureBox_select.Image = Resources.双效MVR蒸发结晶;
            else if (combobox_select.Text == "双效MVR蒸发浓缩")
                pictureBox_select.Image = Resources.双效MVR蒸发浓缩;
            else if (combobox_select.Text == "三级MVR蒸发结晶")
                pictureBox_select.Image = Resources.三级MVR蒸发结晶;
            else if (combobox_select.Text == "三级MVR蒸发浓缩")
                pictureBox_select.Image = Resources.三级MVR蒸发浓缩;
            else if (combobox_select.Text == "双效_三级MVR蒸发结晶")
                pictureBox_select.Image = Resources.双效_三级MVR蒸发结晶;
            else if (combobox_select.Text == "双效_三级MVR蒸发浓缩")
                pictureBox_select.Image = Resources.双效_三级MVR蒸发浓缩;
            else if (combobox_select.Text == "两段_二级MVR蒸发结晶")
                pictureBox_select.Image = Resources.两段_二级MVR蒸发结晶;
            else if (combobox_select.Text == "两段_二级MVR蒸发浓缩")
                pictureBox_select.Image = Resources.两段_二级MVR蒸发浓缩;
            else if (combobox_select.Text == "单效蒸发结晶")
                pictureBox_select.Image = Resources.单效蒸发结晶;
            else if (combobox_select.Text == "单效蒸发浓缩")
                pictureBox_select.Image = Resources.单效蒸发浓缩;
            else if (combobox_select.Text == "双效顺流蒸发结晶")
                pictureBox_select.Image = Resources.双效顺流蒸发结晶;
            else if (combobox_select.Text == "双效顺流蒸发浓缩")
                pictureBox_select.Image = Resources.双效顺流蒸发浓缩;
            else if (combobox_select.Text == "双效逆流蒸发结晶")
                pictureBox_select.Image = Resources.双效逆流蒸发结晶;
            else if (combobox_select.Text == "双效逆流蒸发浓缩")
                pictureBox_select.Image = Resources.双效逆流蒸发浓缩;
            else if (combobox_select.Text == "三效顺流蒸发结晶")
                pictureBox_select.Image = Resources.三效顺流蒸发结晶;
            else if (combobox_select.Text == "三效顺流蒸发浓缩")
                pictureBox_select.Image = Resources.三效顺流蒸发浓缩;
            else if (combobox_select.Text == "三效逆流蒸发结晶")
                pictureBox_select.Image = Resources.三效逆流蒸发结晶;
            else if (combobox_select.Text == "三效逆流蒸发浓缩")
                pictureBox_select.Image = Resources.三效逆流蒸发浓缩;
            else if (combobox_select.Text == "三效错流蒸发结晶")
                pictureBox_select.Image = Resources.三效错流蒸发结晶;
            else if (combobox_select.Text == "三效错流蒸发浓缩")
                pictureBox_select.Image = Resources.三效错流蒸发浓缩;
            // Disposal happens only when the reference changed. An unmatched text leaves the image
            // as it was, so the image still on screen is not disposed.
            if (pictureBox_select.Image != previous) previous?.Dispose();
        }

        #region 加载配色
        /// <summary>
        /// Must run before SetColor, which only copies the field. Settings.Default.colorDialog1
        /// supplies the user's stored colour.
        /// </summary>
        private void LoadColor()
        {
            //变量-》设置-》配色板-》窗口
            Color = Settings.Default.colorDialog1;
            // Color.Empty counts as "no colour saved". With no saved colour, the form keeps
            // ActiveCaption.
            if (Color == Color.Empty)
            {
                Color = this.BackColor; // 默认值
            }
        }

        /// <summary>
        /// Only the form and the table panel are set here. The combo box keeps the White that
        /// InitializeComponent gives it explicitly.
        /// </summary>
        private void SetColor()
        {
            //窗口
            this.BackColor = Color;
            //布局
            tableLayoutPanel.BackColor = Color;
        }
        #endregion

        /// <summary>
        /// Disposes the designer container if present, then lets Form release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout and BeginInit hold back layout until every control is configured, and the
        /// matching Resume and EndInit calls at the end apply it once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSelect));
            this.tableLayoutPanel = new TableLayoutPanel();
            this.label_select = new Label();
            this.btn_BDPPJ = new Button();
            this.groupBox_select = new GroupBox();
            this.pictureBox_select = new PictureBox();
            this.combobox_select = new ComboBox();
            this.tableLayoutPanel.SuspendLayout();
            this.groupBox_select.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox_select)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 5;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 0.5F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 69F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 0.5F));
            this.tableLayoutPanel.Controls.Add(this.label_select, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.btn_BDPPJ, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.groupBox_select, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.combobox_select, 2, 0);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 6F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 94F));
            this.tableLayoutPanel.Size = new Size(1484, 761);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // label_select
            // 
            this.label_select.Anchor = AnchorStyles.Left;
            this.label_select.AutoSize = true;
            this.label_select.Font = new Font("微软雅黑", 20F, FontStyle.Bold);
            this.label_select.Location = new Point(10, 8);
            this.label_select.Margin = new Padding(3);
            this.label_select.Name = "label_select";
            this.label_select.Padding = new Padding(1);
            this.label_select.Size = new Size(238, 29);
            this.label_select.TabIndex = 0;
            this.label_select.Text = "蒸发器类型选择：";
            // 
            // btn_BDPPJ
            // 
            this.btn_BDPPJ.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.btn_BDPPJ.Font = new Font("微软雅黑", 20F, FontStyle.Bold);
            this.btn_BDPPJ.Location = new Point(1327, 1);
            this.btn_BDPPJ.Margin = new Padding(1);
            this.btn_BDPPJ.Name = "btn_BDPPJ";
            this.btn_BDPPJ.Size = new Size(146, 43);
            this.btn_BDPPJ.TabIndex = 2;
            this.btn_BDPPJ.Text = "确定";
            this.btn_BDPPJ.UseVisualStyleBackColor = true;
            this.btn_BDPPJ.Click += new EventHandler(this.btn_BDPPJ_Click);
            // 
            // groupBox_select
            // 
            this.tableLayoutPanel.SetColumnSpan(this.groupBox_select, 3);
            this.groupBox_select.Controls.Add(this.pictureBox_select);
            this.groupBox_select.Dock = DockStyle.Fill;
            this.groupBox_select.Font = new Font("微软雅黑", 12F);
            this.groupBox_select.Location = new Point(10, 53);
            this.groupBox_select.Name = "groupBox_select";
            this.groupBox_select.Size = new Size(1461, 705);
            this.groupBox_select.TabIndex = 3;
            this.groupBox_select.TabStop = false;
            this.groupBox_select.Text = "流程图";
            // 
            // pictureBox_select
            // 
            this.pictureBox_select.Dock = DockStyle.Fill;
            this.pictureBox_select.Location = new Point(3, 22);
            this.pictureBox_select.Name = "pictureBox_select";
            this.pictureBox_select.Size = new Size(1455, 680);
            this.pictureBox_select.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox_select.TabIndex = 0;
            this.pictureBox_select.TabStop = false;
            // 
            // combobox_select
            // 
            this.combobox_select.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.combobox_select.BackColor = Color.White;
            this.combobox_select.Font = new Font("微软雅黑", 20F, FontStyle.Bold);
            this.combobox_select.FormattingEnabled = true;
            this.combobox_select.Items.AddRange(new object[] {
            "一级MVR蒸发结晶",
            "一级MVR蒸发浓缩",
            "二级MVR蒸发结晶",
            "二级MVR蒸发浓缩",
            "双效MVR蒸发结晶",
            "双效MVR蒸发浓缩",
            "三级MVR蒸发结晶",
            "三级MVR蒸发浓缩",
            "双效_三级MVR蒸发结晶",
            "双效_三级MVR蒸发浓缩",
            "两段_二级MVR蒸发结晶",
            "两段_二级MVR蒸发浓缩",
            "单效蒸发结晶",
            "单效蒸发浓缩",
            "双效顺流蒸发结晶",
            "双效顺流蒸发浓缩",
            "双效逆流蒸发结晶",
            "双效逆流蒸发浓缩",
            "三效顺流蒸发结晶",
            "三效顺流蒸发浓缩",
            "三效逆流蒸发结晶",
            "三效逆流蒸发浓缩",
            "三效错流蒸发结晶",
            "三效错流蒸发浓缩"});
            this.combobox_select.Location = new Point(306, 5);
            this.combobox_select.Name = "combobox_select";
            this.combobox_select.Size = new Size(1017, 35);
            this.combobox_select.TabIndex = 1;
            this.combobox_select.Text = "单效蒸发浓缩";
            this.combobox_select.SelectedIndexChanged += new EventHandler(this.combobox_select_SelectedIndexChanged);
            // 
            // FrmSelect
            // 
            this.AutoScaleDimensions = new SizeF(11F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ActiveCaption;
            this.ClientSize = new Size(1484, 761);
            this.Controls.Add(this.tableLayoutPanel);
            this.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(6, 5, 6, 5);
            this.Name = "FrmSelect";
            this.RightToLeft = RightToLeft.No;
            this.Text = "蒸发器类型选择";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.FrmSelect_Load);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.groupBox_select.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox_select)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
