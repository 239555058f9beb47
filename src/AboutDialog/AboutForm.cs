/*
 * Builds a fixed-border About dialog in code: a two-line label and an OK button, centred on the
 * form that opens it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AboutDialog
{
    /// <summary>
    /// 关于对话框：程序名称与版本
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm()
        {
            Label infoLabel = new Label();
            Button okButton = new Button();
            // The version comes from the assembly containing this form, so it tracks the build
            // with no separate setting.
            infoLabel.Text = "蒸发器设计计算\n版本 " + typeof(AboutForm).Assembly.GetName().Version;
            infoLabel.Location = new Point(20, 20);
            infoLabel.Size = new Size(300, 60);
            okButton.Text = "确定";
            // Clicking this button ends a modal ShowDialog call with OK.
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(230, 90);
            Text = "关于";
            ClientSize = new Size(340, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            AcceptButton = okButton;
            Controls.Add(infoLabel);
            Controls.Add(okButton);
        }
    }
}
