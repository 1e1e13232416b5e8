/*
 * Drives a C1FlexGrid with a FilterRow attached, on a shown form, the way a user would: the grid's
 * protected mouse and key handlers are invoked by reflection, and the results are read from the
 * bound DataTable's DefaultView. ClickFilterCell presses a cell of row 1. For a date column, a
 * WinForms timer polls for the visible DateTimeRangeDlg and hands it to a callback. The callback
 * sets the dialog's private controls through Field and clicks OK or Cancel. Text filtering goes
 * through grid.Editor and an Enter key instead.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1FlexExtensions;
using Xunit;

namespace GLViewer.Tests
{
    public class C1FlexExtensionsTests
    {
        /// <summary>
        /// Public and non-public instance members, so both the dialog's private fields and
        /// Control's protected On* handlers can be found.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field fails here with a
        /// NullReferenceException.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        /// <summary>
        /// The method is taken from Control but invoked on c, so a virtual override in the grid or
        /// editor is what runs.
        /// </summary>
        static void Raise(Control c, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, Any).Invoke(c, new object[] { e });
        }

        /// <summary>Presses the mouse on a filter cell as a user would; drive runs once the date dialog is up.</summary>
        static void ClickFilterCell(C1FlexGrid grid, int col, Action<DateTimeRangeDlg> drive)
        {
            // Ticks only while a message loop runs. The dialog opened inside OnMouseDown must pump
            // messages for drive to be called before that call returns.
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                var dlg = Application.OpenForms.OfType<DateTimeRangeDlg>().FirstOrDefault();
                // The dialog may already be in OpenForms before it is shown, so nothing is done
                // until it is visible.
                if (dlg == null || !dlg.Visible) return;
                // Stopped before drive runs: drive's button clicks can pump messages, and a second
                // tick would otherwise call drive again.
                timer.Stop();
                drive(dlg);
            };
            // Without drive, no dialog is awaited; a text column opens the grid's editor instead.
            if (drive != null) timer.Start();
            // Row 1 is the filter row under the header row; the press lands 3 pixels inside the
            // cell's top-left corner.
            Rectangle rc = grid.GetCellRect(1, col, false);
            var e = new MouseEventArgs(MouseButtons.Left, 1, rc.X + 3, rc.Y + 3, 0);
            Raise(grid, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, e.X, e.Y, 0));
            Raise(grid, "OnMouseDown", e);
            // Only reached after OnMouseDown returns, which for a date column is after drive has
            // closed the dialog.
            timer.Dispose();
        }

        /// <summary>
        /// "alpha" matches two names, alpha and alphabet, and the times lie a day apart, so each
        /// filter step removes a known row.
        /// </summary>
        static DataTable Table()
        {
            var table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Time", typeof(DateTime));
            table.Rows.Add("alpha", new DateTime(2024, 1, 1, 10, 0, 0));
            table.Rows.Add("beta", new DateTime(2024, 1, 2, 10, 0, 0));
            table.Rows.Add("alphabet", new DateTime(2024, 1, 3, 10, 0, 0));
            return table;
        }

        /// <summary>
        /// Showing the form and pumping its messages lays the grid out, so GetCellRect gives real
        /// positions before the test clicks.
        /// </summary>
        static void WithGrid(Action<C1FlexGrid, DataTable> test)
        {
            DataTable table = Table();
            using (var form = new Form { Size = new Size(500, 300) })
            {
                var grid = new C1FlexGrid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                grid.DataSource = table;
                new FilterRow(grid);
                form.Show();
                Application.DoEvents();
                test(grid, table);
            }
        }

        [Fact]
        public void TextAndDateRangeFiltersNarrowTheBoundView()
        {
            WithGrid((grid, table) =>
            {
                // The view's change notices update the bound grid, so they come on the grid's thread.
                System.Threading.Thread changed = null;
                // Records the thread that raises the view's change notice, so it can be compared
                // with the test's own thread.
                table.DefaultView.ListChanged += delegate { changed = System.Threading.Thread.CurrentThread; };
                ClickFilterCell(grid, 1, null);
                Assert.NotNull(grid.Editor);
                grid.Editor.Text = "alpha";
                Raise(grid.Editor, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                // "alpha" keeps alpha and alphabet.
                Assert.Equal(2, table.DefaultView.Count);
                Assert.Same(System.Threading.Thread.CurrentThread, changed);
                // The header and filter rows come first, then the two matching rows: 2 + 2 = 4.
                Assert.Equal(2 + 2, grid.Rows.Count);

                ClickFilterCell(grid, 2, dlg =>
                {
                    Field<RadioButton>(dlg, "radioButtonFilterOn").Checked = true;
                    Field<CheckBox>(dlg, "checkBoxBegin").Checked = true;
                    // A begin of 2024-01-02 00:00 drops alpha (January 1) and keeps beta and
                    // alphabet. With the text filter still on, only alphabet is left.
                    Field<DateTimePicker>(dlg, "dateTimePickerBegin").Value = new DateTime(2024, 1, 2);
                    Field<Button>(dlg, "buttonOK").PerformClick();
                });
                Assert.Single(table.DefaultView);
                // Row 2 is the first data row and column 1 is Name.
                Assert.Equal("alphabet", grid[2, 1]);

                // Only the begin bound is on: a begin after the end picker's left value stays the begin.
                ClickFilterCell(grid, 2, dlg =>
                {
                    // January 4 is after every row's time, so no row is left.
                    Field<DateTimePicker>(dlg, "dateTimePickerBegin").Value = new DateTime(2024, 1, 4);
                    Field<Button>(dlg, "buttonOK").PerformClick();
                });
                Assert.Empty(table.DefaultView);
            });
        }

        [Fact]
        public void AnIllegalHourIsRejectedAndLeavesTheViewAsItWas()
        {
            WithGrid((grid, table) =>
            {
                bool warned = false;
                ClickFilterCell(grid, 2, dlg =>
                {
                    Field<RadioButton>(dlg, "radioButtonFilterOn").Checked = true;
                    Field<CheckBox>(dlg, "checkBoxBegin").Checked = true;
                    // No hour is chosen, which the dialog is expected to refuse when OK is
                    // pressed.
                    Field<ComboBox>(dlg, "comboBoxBeginHour").SelectedIndex = -1;
                    var closer = new Timer { Interval = 50 };
                    closer.Tick += delegate
                    {
                        // && binds before ||, so this matches forms owned by the dialog, or any
                        // form whose type name contains MessageBox.
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != dlg && f.Owner == dlg || f.GetType().Name.Contains("MessageBox")).ToList())
                        {
                            warned = true;
                            f.Close();
                        }
                    };
                    closer.Start();
                    // The warning box blocks this click, so closer has to run during it; warned
                    // shows a box appeared.
                    Field<Button>(dlg, "buttonOK").PerformClick();
                    closer.Dispose();
                    // DialogResult None means the dialog stayed open after OK.
                    Assert.Equal(DialogResult.None, dlg.DialogResult);
                    // Closing with Cancel lets the mouse-down call in ClickFilterCell return.
                    Field<Button>(dlg, "buttonCancel").PerformClick();
                });
                Assert.True(warned);
                Assert.Equal("", table.DefaultView.RowFilter);
                Assert.Equal(3, table.DefaultView.Count);
                // An empty RowFilter, all three rows and a column without UserData show no filter
                // was stored.
                Assert.Null(grid.Cols[2].UserData);
            });
        }
    }
}
