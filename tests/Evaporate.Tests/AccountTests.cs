/*
 * Each test gets its own temporary folder, made the current directory and holding a copy of the
 * shipped list.xml, so relative file reads and writes land there and are deleted afterwards. Tests
 * that need the folder dialog answered drive it from a WinForms timer while the blocking call
 * runs. CusLabel is painted by invoking its protected OnPaint through reflection onto a bitmap.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DataAccess;
using Evaporate.BLL;
using Evaporate.Common;
using Evaporate.Entity;
using EvaporatorTools;
using Models;
using MySql.Data.MySqlClient;
using UserAccess;
using XmlStorage;
using Xunit;

namespace Evaporate.Tests
{
    /// <summary>Accounts, licence check, verification mail, project folder, CusLabel and the grid helper.</summary>
    public class AccountTests : IDisposable
    {
        private readonly string home = Environment.CurrentDirectory;
        private readonly string work = Path.Combine(Path.GetTempPath(), "evaporate-" + Guid.NewGuid().ToString("N"));

        public AccountTests()
        {
            Directory.CreateDirectory(work);
            // the list.xml that ships beside the program
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "list.xml"), Path.Combine(work, "list.xml"));
            // This is set last, after list.xml is copied, so the relative list.xml resolves to the
            // copy.
            Environment.CurrentDirectory = work;
        }

        public void Dispose()
        {
            // The directory is restored before deleting, since Windows refuses to delete a
            // process's current directory.
            Environment.CurrentDirectory = home;
            Directory.Delete(work, true);
            Ui.CloseAll();
        }

        [Fact]
        public void LocalUserListKeepsUsersAndTheAdminFlag()
        {
            var store = new UserXmlStore();
            var user = new User { Id = 1, UserName = "wang", CheckBox = "1" };
            user.SetNote("pw");
            store.AddUser(user);
            // With CheckBox "1" stored through AddCheckBox, IsAdmin is expected to be true; after
            // the update to "0" it is expected to be false.
            store.AddCheckBox(user);
            Assert.True(AccountHelper.IsAdmin());
            User current = AccountHelper.GetCurrentUser();
            Assert.Equal("wang", current.UserName);
            Assert.Equal("pw", current.GetNote());

            user.UserName = "li";
            user.SetNote("pw2");
            user.CheckBox = "0";
            store.UpdateUserXml(user);
            // UpdateUserXml is expected to rename in place, leaving exactly one user.
            Assert.Equal(new[] { "li" }, store.LoadUsers().Select(u => u.UserName));
            Assert.Equal("pw2", store.LoadUsers().Single().GetNote());
            Assert.False(AccountHelper.IsAdmin());

            AccountHelper.WriteConfigXml(Path.Combine(work, "config.xml"));
            var config = new XmlDocument();
            config.Load(Path.Combine(work, "config.xml"));
            // The written config is expected to carry "0" as the username attribute and regFlag
            // false after the non-admin update.
            Assert.Equal("0", config.SelectSingleNode("/Login/user/@username").Value);
            Assert.Equal("false", config.SelectSingleNode("/Login/user/regFlag").InnerText);
        }

        [Fact]
        public void ItemsWithoutDataInfoOrMoreAreSkipped()
        {
            // Item 1 has data and info and becomes a user; items 2 and 3 each lack one and are
            // skipped; item 4 has only More and is the sole checkbox.
            File.WriteAllText("list.xml", "<root><item id=\"1\"><data>a</data><info>n</info></item><item id=\"2\"><data>b</data></item>" +
                "<item id=\"3\"><info>c</info></item><item id=\"4\"><More>1</More></item></root>");
            var store = new UserXmlStore();
            Assert.Equal(new[] { 1 }, store.LoadUsers().Select(u => u.Id));
            Assert.Equal(new[] { 4 }, store.LoadCheckBoxes().Select(u => u.Id));
        }

        [Theory]
        [InlineData("nobody", "pw", "LIC-A", "nobody 不存在")]
        [InlineData("zhao", "wrong", "LIC-A", "密码错误！！")]
        [InlineData("zhao", "pw", "LIC-B", "License出错")]
        public void QuotaCheckRefusesWhatDoesNotMatch(string name, string password, string licence, string message)
        {
            var db = new MySqlDatabase("");
            db.ClearTable("zuser");
            // the stored licence is never presented
            Assert.True(db.ExecuteCommand("INSERT INTO zuser VALUES ('zhao', 'pw', @licence, 'mac', 0)", new MySqlParameter("@licence", Guid.NewGuid().ToString())).Success);
            var user = new User { UserName = name, Code = licence };
            user.SetNote(password);
            // Each case fails at a different check: an unknown name, a wrong password for zhao,
            // and then the right password with a licence that cannot equal the random one stored.
            Results result = AccountHelper.ApplyUsageQuota(user, null);
            Assert.False(result.Success);
            Assert.Equal(message, result.Message);
        }

        [Fact]
        public void VerificationMailCarriesTheCode()
        {
            // The mail is expected as a file in the folder named by EVAPORATE_MAIL_DIR.
            string folder = Environment.GetEnvironmentVariable("EVAPORATE_MAIL_DIR");
            int before = Directory.GetFiles(folder).Length;
            Assert.Empty(Ui.Answering(() => Assert.True(AccountHelper.SendVerificationEmail("user@example.com"))));
            string mail = File.ReadAllText(Directory.GetFiles(folder).OrderBy(f => f).Last());
            Assert.Equal(before + 1, Directory.GetFiles(folder).Length);
            Assert.Contains("To: user@example.com", mail);
            // The body starts after the first blank line and is decoded as Base64 UTF-8 text.
            string body = Encoding.UTF8.GetString(Convert.FromBase64String(mail.Substring(mail.IndexOf("\r\n\r\n")).Trim()));
            Assert.StartsWith("验证码：" + AccountHelper.VerificationCode + "\r\n", body);
        }

        [Fact]
        public void RandomCodeHasTheAskedLengthOfLettersAndDigits()
        {
            Assert.Equal(6, AccountHelper.GenerateRandomCode(6).Length);
            Assert.Matches("^[A-Za-z0-9]{500}$", AccountHelper.GenerateRandomCode(500));
        }

        /// <summary>
        /// Underscore and hyphen in the local part pass, while a dot there or a third domain label
        /// is rejected.
        /// </summary>
        [Theory]
        [InlineData("user_1-a@mail.info", true)]
        [InlineData("first.last@mail.com", false)]
        [InlineData("user@sub.mail.cn", false)]
        public void EmailPattern(string address, bool accepted)
        {
            Assert.Equal(accepted, AccountHelper.MatchesPattern(address));
        }

        [Fact]
        public void MachineCodeKeepsTheMachineNameWhenWmiIsMissing()
        {
            Assert.Equal("##" + Environment.MachineName + "#", AccountHelper.GetMachineCode());
        }

        /// <summary>Answers the folder dialog as a user would: picks the folder in its tree, then OK or Cancel.</summary>
        private static TreeNode Find(TreeNodeCollection nodes, string folder)
        {
            foreach (TreeNode node in nodes)
            {
                // The node's path is read through reflection on RealPath; a null path is treated
                // as empty.
                string path = (string)node.GetType().GetProperty("RealPath").GetValue(node);
                if (path == folder) return node;
                // A real folder that is not a prefix of the target is skipped. A node whose path
                // does not exist is always expanded and searched; a null path becomes "", which
                // every folder starts with.
                if (!folder.StartsWith(path ?? "") && Directory.Exists(path ?? "")) continue;
                node.Expand();
                TreeNode found = Find(node.Nodes, folder);
                if (found != null) return found;
            }
            return null;
        }

        private static Results CreateProject(string folder, bool ok)
        {
            var timer = new Timer { Interval = 100 };
            // The WinForms timer ticks on the UI thread, which the dialog's modal loop keeps
            // pumping while ProjectCreat blocks.
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Browse For Folder");
                if (dialog == null) return;
                // The timer is stopped before acting, so the dialog is answered only once.
                timer.Stop();
                var tree = dialog.Controls.OfType<TreeView>().Single();
                tree.SelectedNode = Find(tree.Nodes, folder);
                dialog.Controls.OfType<Button>().Single(b => b.Text == (ok ? "OK" : "Cancel")).PerformClick();
            };
            timer.Start();
            try
            {
                return ProInfoService.ProjectCreat(new ProInfo { ProjectNumber = "P01", ProjectName = "盐水", BusinessPersonnel = "王", MaterialName = "NaCl" });
            }
            finally { timer.Dispose(); }
        }

        [Fact]
        public void ProjectFolderIsMadeUnderTheChosenFolderOnOkOnly()
        {
            // Cancel must fail and create nothing; OK must create the hyphen-joined folder under
            // the chosen folder.
            Assert.False(CreateProject(work, false).Success);
            Assert.False(Directory.Exists(Path.Combine(work, "P01-盐水-王-NaCl")));
            Assert.True(CreateProject(work, true).Success);
            Assert.True(Directory.Exists(Path.Combine(work, "P01-盐水-王-NaCl")));
        }

        private static Bitmap Paint(int type)
        {
            var label = new CusLabel { Type = type, Width = 90, Height = 30, ForeColor = Color.Red, BackColor = Color.White };
            var bitmap = new Bitmap(90, 30);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                // OnPaint is protected, so it is invoked by reflection with the bitmap's Graphics;
                // the label is never shown.
                typeof(CusLabel).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(label, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 90, 30)) });
            }
            return bitmap;
        }

        /// <summary>
        /// This needs an exact ARGB match, so antialiased edge pixels do not count as red.
        /// </summary>
        private static bool Red(Bitmap bitmap, int x, int y) => bitmap.GetPixel(x, y).ToArgb() == Color.Red.ToArgb();

        [Theory]
        [InlineData(0, 30, 15, 30, 3)]
        [InlineData(1, 60, 15, 60, 3)]
        [InlineData(2, 45, 25, 10, 25)]
        [InlineData(3, 45, 5, 10, 5)]
        public void ArrowsFillTheirShapeOnly(int type, int insideX, int insideY, int outsideX, int outsideY)
        {
            // Types 0 and 1 are expected red at mid-height at x 30 and x 60 respectively, but not
            // near the top at that x; types 2 and 3 are expected red at x 45 and not at x 10 on
            // the same row.
            Bitmap bitmap = Paint(type);
            Assert.True(Red(bitmap, insideX, insideY));
            Assert.False(Red(bitmap, outsideX, outsideY));
        }

        [Fact]
        public void RectanglesFillAllAndOtherTypesDrawNothing()
        {
            // Types 4 and 5 fill to the corners; type 6 leaves the whole middle row white.
            Assert.True(Red(Paint(4), 1, 1) && Red(Paint(5), 88, 28));
            Bitmap none = Paint(6);
            Assert.DoesNotContain(Enumerable.Range(0, 90), x => Red(none, x, 15));
        }

        [Fact]
        public void GridRowsBecomeTableRows()
        {
            var grid = new DataGridView();
            grid.Columns.Add("a", "名称");
            grid.Columns.Add("b", "数值");
            grid.Rows.Add("x", "1");
            grid.Rows.Add("y", "2");
            DataTable table = EvaporatorFormulas.ConvertGridToTable(grid);
            Assert.Equal(new[] { "名称", "数值" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "y", "2" }, table.Rows[1].ItemArray);
            // The grid's new-row placeholder is left out, so two added rows give two table rows,
            // and header texts become column names.
            Assert.Equal(2, table.Rows.Count);
        }
    }
}
