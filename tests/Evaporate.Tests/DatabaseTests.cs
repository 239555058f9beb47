/*
 * Drives MySqlDatabase directly and, through the calculation window built by Sample, the price,
 * summary and selector lookups, checking both returned results and the text left in named
 * controls. Reset, Insert and Prices seed tables and assert that every seeding step succeeds, so a
 * broken setup stops a test at once instead of surfacing later as a wrong value. Failures are
 * staged by renaming a table away and renaming it back in finally, while Ui.Answering collects the
 * dialog texts shown meanwhile. All tests share one database, so each clears the tables it reads
 * before seeding them.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DataAccess;
using MySql.Data.MySqlClient;
using PriceLookup;
using Xunit;

namespace Evaporate.Tests
{
    /// <summary>Runs against the MariaDB that scripts/test.sh starts; each test empties the tables it uses.</summary>
    public class DatabaseTests : IDisposable
    {
        private readonly MySqlDatabase db = new MySqlDatabase("");

        /// <summary>
        /// xUnit builds a new instance for every test and disposes it afterwards, so Ui.CloseAll
        /// runs after each test and no window outlives it.
        /// </summary>
        public void Dispose() => Ui.CloseAll();

        private void Reset(params string[] tables)
        {
            foreach (string table in tables) Assert.True(db.ClearTable(table).Success);
        }

        private void Insert(string sql, params object[] values) =>
            Assert.True(db.ExecuteCommand(sql, values.Select((v, i) => new MySqlParameter("@p" + i, v)).ToArray()).Success);

        /// <summary>
        /// Replaces the whole testsetting table with the given rows: name and price go to pName and
        /// pPice, low to pSize and high to num, which the lookups treat as the inclusive bounds of
        /// each row's range.
        /// </summary>
        private void Prices(params (string name, double price, double low, double high)[] rows)
        {
            Reset("testsetting");
            foreach (var row in rows)
                Insert("INSERT INTO testsetting (pName, pPice, pSize, num) VALUES (@p0, @p1, @p2, @p3)", row.name, row.price, row.low, row.high);
        }

        [Fact]
        public void UserOperationsOnTheLoginTable()
        {
            Reset("login");
            Assert.True(db.InsertUser("张三", "zs@example.com", "zhang", "pw1", "k1", "admin").Success);
            Assert.True(db.InsertUser("李四", "ls@example.com", "li", "pw2", "k2", "user").Success);
            // Users are expected back in insertion order.
            Assert.Equal(new[] { "zhang", "li" }, db.GetAllUsers("login").Select(u => u.UserName));

            // Sets email and password on the row whose username column equals the key value; the
            // two column names come first, then the key column, the key value and the two new
            // values.
            Assert.True(db.UpdateUser("login", "email", "password", "username", "li", "new@example.com", "pw3").Success);
            var li = db.GetUsersByFilter("login", "username", "li").Single();
            Assert.Equal("new@example.com", li.email);
            // The password written by UpdateUser is expected back through GetNote.
            Assert.Equal("pw3", li.GetNote());
            Assert.True(li.Id > 0);

            // InsertRow fills only the two named columns of the new row.
            Assert.True(db.InsertRow("login", "username", "keypass", "wang", "k3").Success);
            Assert.True(db.DeleteUser("login", "username", "zhang").Success);
            // Deleting the first user leaves the other two in their original order.
            Assert.Equal(new[] { "li", "wang" }, db.GetAllUsers("login").Select(u => u.UserName));
        }

        [Fact]
        public void TablesAreCreatedFromATypeAndFromColumnText()
        {
            // Dropped first because CreateTable fails on a table that already exists, as the
            // second call below shows.
            db.ExecuteCommand("DROP TABLE IF EXISTS User");
            db.ExecuteCommand("DROP TABLE IF EXISTS extra");
            Assert.True(db.CreateTable(new Models.User()).Success);
            Assert.Equal(new[] { "Id", "UserName", "CheckBox", "Code", "email" },
                db.QueryTable("User", out _).Columns.Cast<DataColumn>().Select(c => c.ColumnName));

            Assert.True(db.CreateTable("extra", "id INT, name TEXT").Success);
            // A second create of the same table must report failure with an "Error: " message
            // rather than throw.
            var again = db.CreateTable("extra", "id INT, name TEXT");
            Assert.False(again.Success);
            Assert.StartsWith("Error: ", again.Message);
        }

        [Fact]
        public void QueriesReportABadNameThroughTheirErrorText()
        {
            // A bad name yields an empty table plus the server's error text, never an exception.
            DataTable table = db.QueryTable("no_such_table", out string error);
            Assert.Contains("no_such_table", error);
            Assert.Empty(table.Rows);
            db.QueryTableRaw("SELECT * FROM no_such_table", out error);
            Assert.Contains("no_such_table", error);
        }

        [Fact]
        public void AnUnreachableServerIsReportedNotThrown()
        {
            // Port 1 on the local host serves as a server that cannot be reached.
            var away = new MySqlDatabase("Server=127.0.0.1;Port=1;Database=evaporate;Uid=evaporate;Pwd=evaporate");
            var result = away.ClearTable("login");
            Assert.False(result.Success);
            Assert.StartsWith("Error: ", result.Message);
            // Queries report the failure through their out error text instead of a result object.
            away.QueryTable("login", out string error);
            Assert.NotEqual("", error);
        }

        [Fact]
        public void PriceLookupTakesTheLowestPriceAtLeastTheEfficiency()
        {
            Prices(("A", 10, 0, 100), ("C", 20, 150, 300), ("B", 15, 101, 200));
            var main = Sample.Window();
            Ui.Type(main, "textBox103", "0.006");
            Ui.Type(main, "textBox105", "银胶");
            Ui.Click(main, "button14");
            // textBox106 gets a computed value and the other three boxes take B's name, price and
            // lower bound; B wins although A is cheaper and C was inserted before it.
            Assert.Equal(new[] { "12", "B", "15", "101" }, new[] { "textBox106", "textBox107", "textBox108", "textBox109" }.Select(b => Ui.Text(main, b)));
            Assert.Equal("FrameCos = 内镜测试耗材 | 银胶 | 材料 : B | 价格 : 15 元/ g/ml 容量 : 101", Ui.Text(main, "textBox110"));

            // With 1 no row qualifies, and the result boxes are cleared rather than left holding
            // the previous answer.
            Ui.Type(main, "textBox103", "1");
            Ui.Click(main, "button14");
            Assert.Equal("", Ui.Text(main, "textBox107"));
            Assert.Equal("", Ui.Text(main, "textBox110"));
        }

        [Fact]
        public void ANonNumericPriceInputFails()
        {
            Prices(("A", 10, 0, 100));
            // Both lookups take the same ten-slot array; here slot 4 holds the material and slot
            // 5, then slot 2, a non-numeric value.
            var data = new string[10];
            data[4] = "银胶";
            data[5] = "abc";
            Assert.False(RangeLookup.FindByUpperLimit(data).Success);
            data[2] = "abc";
            Assert.False(RangeLookup.FindByRange(data).Success);
        }

        [Fact]
        public void LookupsOnAMissingPriceTableShowTheDatabaseError()
        {
            var main = Sample.Window();
            Ui.Type(main, "textBox105", "银胶");
            Ui.Type(main, "textBox74", "50");
            Ui.Type(main, "textBox80", "50");
            // With the price table renamed, every lookup query fails; finally renames it back so
            // later tests still find it.
            Assert.True(db.ExecuteCommand("RENAME TABLE testsetting TO testsetting_away").Success);
            try
            {
                var shown = Ui.Answering(() =>
                {
                    // All three lookup buttons are pressed inside one Answering call, which must
                    // collect exactly one message per button.
                    foreach (string button in new[] { "button14", "button15", "button16" }) Ui.Click(main, button);
                });
                Assert.Equal(3, shown.Count);
                Assert.All(shown, text => Assert.Matches("^数据库查询失败：.*testsetting", text));
            }
            finally
            {
                db.ExecuteCommand("RENAME TABLE testsetting_away TO testsetting");
            }
        }

        [Fact]
        public void RangeLookupsFillTheContactAndAddressFields()
        {
            Prices(("A", 10, 0, 100), ("B", 15, 101, 200));
            var main = Sample.Window();
            Ui.Type(main, "textBox74", "150");
            Ui.Click(main, "button15");
            Assert.Equal(new[] { "B", "15" }, new[] { "textBox75", "textBox77" }.Select(b => Ui.Text(main, b)));
            Ui.Click(main, "button16");
            Assert.Equal("2000", Ui.Text(main, "textBox80"));
            Assert.Equal("", Ui.Text(main, "textBox81"));
            Ui.Type(main, "textBox80", "100");
            Ui.Click(main, "button16");
            Assert.Equal("FrameCos = 内镜测试耗材 | 银胶 | 材料 : A | 价格 : 10 元/ g", Ui.Text(main, "textBox83"));
        }

        [Theory]
        [InlineData("100", "A")]
        [InlineData("101", "B")]
        [InlineData("160", "B")]
        [InlineData("300.5", "")]
        public void RangeBoundsAreInclusiveAndTheFirstRowWins(string value, string name)
        {
            // Traced: 100 is A's upper bound and 101 B's lower bound, both inclusive; 160 lies in
            // both B and C, and B, inserted first, wins; 300.5 lies beyond every row.
            Prices(("A", 10, 0, 100), ("B", 15, 101, 200), ("C", 20, 150, 300));
            var data = new string[10];
            data[2] = value;
            Assert.True(RangeLookup.FindByRange(data).Success);
            // An unmatched value still succeeds but leaves slot 3 empty.
            Assert.Equal(name, data[3]);
        }

        [Fact]
        public void FetchSummaryFindsTheRangeRowOfTheRatio()
        {
            Reset("48750");
            // Rows go in by column position; with 15 typed the second row (S2, K2) is shown, while
            // 25 matches neither row and clears the text boxes.
            Insert("INSERT INTO `48750` VALUES (@p0, @p1, @p2, @p3)", 10, 0, "S1", "K1");
            Insert("INSERT INTO `48750` VALUES (@p0, @p1, @p2, @p3)", 20, 10.01, "S2", "K2");
            var main = Sample.Window();
            Ui.Type(main, "textBox87", "15");
            Ui.Click(main, "button7");
            Assert.Equal(new[] { "10588", "15", "S2", "K2", "48848S248858K248872" },
                new[] { "label40", "label44", "textBox15", "textBox14", "textBox16" }.Select(b => Ui.Text(main, b)));

            Ui.Type(main, "textBox87", "25");
            Ui.Click(main, "button7");
            Assert.Equal("", Ui.Text(main, "textBox15"));
            Assert.Equal("", Ui.Text(main, "textBox16"));
        }

        [Theory]
        [InlineData("material", "MaterialSelector", "MaterialValue12Box", 12)]
        [InlineData("property", "PropertySelector", "PropertyValue13Box", 13)]
        [InlineData("chemical", "ChemicalSelector", "ChemicalValue6Box", 6)]
        [InlineData("process", "ProcessSelector", "ProcessValue4Box", 4)]
        public void SelectorsFillTheirBoxesFromTheTypedName(string table, string selector, string box, int slot)
        {
            Reset(table);
            // Only name and the case's own vN column are filled, so each theory case checks its
            // own slot.
            Insert("INSERT INTO " + table + " (name, v" + slot + ") VALUES (@p0, @p1)", "盐水", "v" + slot);
            var main = new Evaporate.UI.MainForm();
            Ui.Type(main, selector, "盐水");
            Assert.Equal("v" + slot, Ui.Text(main, box));
            // A string that is only part of the stored name matches nothing and empties the box,
            // so matching is on the whole name.
            Ui.Type(main, selector, "盐");
            Assert.Equal("", Ui.Text(main, box));
        }

        [Fact]
        public void ModelsTabShowsTheModelsTable()
        {
            Reset("Models");
            Insert("INSERT INTO Models VALUES (@p0, @p1, @p2)", "M-1", 1.5, 2.5);
            var main = new Evaporate.UI.MainForm();
            main.Show();
            // Selecting tab index 9 loads the Models table into summaryGrid.
            Ui.Get<TabControl>(main, "mainTabs").SelectedIndex = 9;
            var table = (DataTable)Ui.Get<DataGridView>(main, "summaryGrid").DataSource;
            Assert.Equal(new object[] { "M-1", 1.5, 2.5 }, table.Rows.Cast<DataRow>().Single().ItemArray);

            // Leaving the tab first makes the next selection of index 9 a real change, since
            // WinForms raises no change event for the same index, so the load runs again against
            // the renamed table.
            Ui.Get<TabControl>(main, "mainTabs").SelectedIndex = 0;
            Assert.True(db.ExecuteCommand("RENAME TABLE Models TO Models_away").Success);
            try
            {
                var shown = Ui.Answering(() => Ui.Get<TabControl>(main, "mainTabs").SelectedIndex = 9);
                Assert.StartsWith("查询失败：", Assert.Single(shown));
            }
            finally
            {
                db.ExecuteCommand("RENAME TABLE Models_away TO Models");
            }
        }
    }
}
