/*
 * Tests that drive the user search and user edit forms against a database that is rebuilt for each
 * test. The constructor makes a temporary folder and runs the schema script. It then seeds two
 * users and shows the search form. Dispose closes that form and deletes the folder. Each test
 * works through the helpers: Query runs raw SQL, Find locates controls by name, and Click presses
 * buttons while capturing any message boxes they raise.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WinFormApp.Tests
{
    /// <summary>
    /// Drives the real forms under Xvfb, each test over a new database made from the shipped schema.
    /// </summary>
    public class UserFormsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the new Guid gives every test its own
        /// empty folder.
        /// </summary>
        private readonly string dataDirectory = Path.Combine(Path.GetTempPath(), "fyp-" + Guid.NewGuid().ToString("N"));
        private readonly USER_Search search;

        public UserFormsTests()
        {
            Directory.CreateDirectory(dataDirectory);
            // This is set before the first Query, so any connection string that uses DataDirectory
            // resolves to this test's folder.
            AppDomain.CurrentDomain.SetData("DataDirectory", dataDirectory);
            Query(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
            // The two seed rows take USER_ID 1 and 2, which the tests rely on. The doubled quote
            // stores 王'五, so reading that name back shows that the apostrophe survives a save and
            // a reload.
            Query("insert into [USER] ([USER_NAME], [USER_PWD], [USER_BIRTHDAY], [USER_PHOTO], [USER_COMPANY], [USER_DEPT], [USER_INFO])"
                + " values ('王''五', 'pw', '2000-01-02 15:04:05', 'p.jpg', 1, 2, '备注'), ('赵六', '', '1990-05-06 07:08:09', '', 2, 4, '')");
            search = new USER_Search();
            search.Show();
        }

        public void Dispose()
        {
            search.Close();
            Directory.Delete(dataDirectory, true);
        }

        private static object Query(string sql)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["FypSystem"];
            DbProviderFactory factory = DbProviderFactories.GetFactory(setting.ProviderName);
            using (DbConnection conn = factory.CreateConnection())
            {
                conn.ConnectionString = setting.ConnectionString;
                conn.Open();
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                // ExecuteScalar runs any statement, including the multi-statement schema script,
                // and returns the first column of the first row. Reads are therefore written to
                // yield one value.
                return cmd.ExecuteScalar();
            }
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Passing true searches nested containers. Single throws if no control or several
            // controls have that name, so a renamed control fails the test at once.
            return (T)form.Controls.Find(name, true).Single();
        }

        private List<string> GridNames()
        {
            // Names are read in display order, so the asserts also check the grid's row order.
            return Find<DataGridView>(search, "grid_USER").Rows.Cast<DataGridViewRow>().Select(row => row.Cells["col_USER_NAME"].Value.ToString()).ToList();
        }

        // Clicks the button and closes every MessageBox it shows, returning their messages.
        private static List<string> Click(Form form, string button)
        {
            var messages = new List<string>();
            // PerformClick blocks while a modal box is open. The box's own message loop still
            // ticks this timer every 50 ms, and each tick reads the box's private text field and
            // closes the box. The timer is disposed once the click returns.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // ToList copies OpenForms before the loop, because closing a box removes it
                    // from that collection.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                Find<Button>(form, button).PerformClick();
            }
            return messages;
        }

        private USER_Add OpenUserAdd(string button)
        {
            Click(search, button);
            // Single requires the button to have opened exactly one form owned by the search form,
            // and that form must still be open.
            return (USER_Add)search.OwnedForms.Single();
        }

        [Fact]
        public void Adding_WritesTheRowAndRefreshesTheGrid()
        {
            USER_Add add = OpenUserAdd("btn_Add");
            Find<TextBox>(add, "USER_NAME").Text = "张三";
            Find<TextBox>(add, "USER_PWD").Text = "secret";
            Find<ComboBox>(add, "USER_COMPANY").SelectedValue = "2";
            Find<ComboBox>(add, "USER_DEPT").SelectedValue = "5";

            Assert.Equal(new[] { "保存数据成功" }, Click(add, "btn_Submit"));

            // Id 3 is the first id after the two seed rows. Joining four columns with || checks
            // them in a single scalar read.
            Assert.Equal("张三|secret|2|5", Query("select [USER_NAME] || '|' || [USER_PWD] || '|' || [USER_COMPANY] || '|' || [USER_DEPT] from [USER] where [USER_ID] = 3"));
            Assert.Equal(new[] { "王'五", "赵六", "张三" }, GridNames());
            Assert.True(add.IsDisposed);
        }

        [Fact]
        public void Editing_LoadsTheRecordAndSavesTheChange()
        {
            USER_Add edit = OpenUserAdd("btn_Edit");

            Assert.Equal("王'五", Find<TextBox>(edit, "USER_NAME").Text);
            Assert.Equal("pw", Find<TextBox>(edit, "USER_PWD").Text);
            Assert.Equal('*', Find<TextBox>(edit, "USER_PWD").PasswordChar);
            Assert.Equal("2000-01-02 15:04:05", Find<DateTimePicker>(edit, "USER_BIRTHDAY").Text);
            Assert.Equal("1", Find<ComboBox>(edit, "USER_COMPANY").SelectedValue);
            Assert.Equal("2", Find<ComboBox>(edit, "USER_DEPT").SelectedValue);
            Assert.Equal("备注", Find<TextBox>(edit, "USER_INFO").Text);

            Find<TextBox>(edit, "USER_NAME").Text = "王五五";
            Find<ComboBox>(edit, "USER_DEPT").SelectedValue = "3";
            Assert.Equal(new[] { "保存数据成功" }, Click(edit, "btn_Submit"));

            // Only the name and department were changed. Company 1 and the birthday, down to the
            // second, must come back unchanged.
            Assert.Equal("王五五|3|1|2000-01-02 15:04:05", Query("select [USER_NAME] || '|' || [USER_DEPT] || '|' || [USER_COMPANY] || '|' || [USER_BIRTHDAY] from [USER] where [USER_ID] = 1"));
            Assert.Equal(new[] { "王五五", "赵六" }, GridNames());
        }

        [Fact]
        public void ChoosingACompany_ListsOnlyItsDepartments()
        {
            USER_Add add = OpenUserAdd("btn_Add");

            Find<ComboBox>(add, "USER_COMPANY").SelectedValue = "2";

            ComboBox dept = Find<ComboBox>(add, "USER_DEPT");
            // Company 2 lists the placeholder plus exactly its two departments. GetItemText
            // compares the text shown rather than the bound objects.
            Assert.Equal(new[] { "--请选择--", "销售部", "客服部" }, dept.Items.Cast<object>().Select(dept.GetItemText));
        }

        [Fact]
        public void SavingWithoutNameOrCompany_IsRefusedAndWritesNothing()
        {
            USER_Add add = OpenUserAdd("btn_Add");
            Find<ComboBox>(add, "USER_COMPANY").SelectedValue = "1";
            Find<ComboBox>(add, "USER_DEPT").SelectedValue = "1";
            Assert.Equal(new[] { "输入信息不正确" }, Click(add, "btn_Submit"));

            Find<TextBox>(add, "USER_NAME").Text = "张三";
            // An empty SelectedValue clears the company, so a name with no company is refused.
            Find<ComboBox>(add, "USER_COMPANY").SelectedValue = "";
            Assert.Equal(new[] { "输入信息不正确" }, Click(add, "btn_Submit"));

            // Only the seed rows remain, and the form stays open after being refused.
            Assert.Equal(2L, Query("select count(*) from [USER]"));
            Assert.False(add.IsDisposed);
        }

        [Fact]
        public void Searching_NarrowsTheGridByName()
        {
            // "赵" is only part of 赵六, so the search matches partial names.
            Find<TextBox>(search, "USER_NAME").Text = "赵";
            Click(search, "btn_Search");

            Assert.Equal(new[] { "赵六" }, GridNames());
        }
    }
}
