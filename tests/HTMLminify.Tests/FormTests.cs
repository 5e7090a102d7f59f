/*
 * Drives the main form through FormDriver and compares what it shows or writes with
 * HtmlMinifyEngine.Minify run under the current Config.Instance flags. The tests cover pasting,
 * batch conversion of listed files with backups, cancelling, errors, clearing, the editor tab, the
 * menu options, settings persistence, window bounds, the update dialog, the frame colour and the
 * totals line. Config.Instance is static state shared by all tests, so several of them replace it
 * with a new Config after changing options. Private members of the form are reached by name
 * through FormDriver, so renaming a control or method breaks these tests.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App.Resources;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using Xunit;

namespace HTMLminify.Tests
{
    public class FormTests
    {
        private const string Page = "<p>  Hello   <b>world</b>  </p>  <!-- note -->  <script>var total = 1 + 2;</script>";

        /// <summary>
        /// The expected text is computed from the live Config flags, so it follows any option a
        /// test has changed before calling it.
        /// </summary>
        private static string Expected(string html)
        {
            Config c = Config.Instance;
            return HtmlMinifyEngine.Minify(html, c.PreserveComments, c.EnableJavascriptOptimization, c.JavascriptObfuscation, c.EnableCSSOptimization, c.PreserveServersidescript);
        }

        private static string Text(Control control)
        {
            return Ui.Run(() => control.Text);
        }

        private static object Cell(FormDriver d, int row, int column)
        {
            return Ui.Run(() => d.Get<DataGridView>("fileGrid").Rows[row].Cells[column].Value);
        }

        private static void RunBatch(FormDriver d)
        {
            var run = d.Get<VXNFramework.Controls.FormBasis.Button.VXNImageButton>("runButton");
            FormDriver.Click(run);
            // the click disables the clear button, and only the end of the batch enables it again
            Ui.WaitFor(() => d.Get<Control>("clearListButton").Enabled);
        }

        [Fact]
        public void PastedTextIsMinifiedIntoTheOutputBox()
        {
            using (var d = new FormDriver())
            {
                var output = d.Get<KryptonTextBox>("outputTextBox");
                // The clipboard is filled before the paste button is pressed, so the paste handler
                // finds the page there.
                Ui.Run(() => Clipboard.SetText(Page));

                FormDriver.Click(d.Get<KryptonButton>("pasteButton"));

                // The output is written asynchronously, so the test waits for it to be non-empty
                // before comparing.
                Ui.WaitFor(() => output.TextLength > 0);
                Assert.Equal(Expected(Page), Text(output));
                // The output label is finished only once it ends with the closing of its
                // percentage, so the test waits for that suffix.
                Ui.WaitFor(() => Text(d.Get<KryptonLabel>("outputLabel")).EndsWith("%)"));
                Assert.Equal(Page.Length + " bytes", Text(d.Get<KryptonLabel>("inputLabel")));
            }
        }

        [Fact]
        public void ListedFileIsMinifiedInPlaceWithOneBackupAndTotals()
        {
            // With CreateBackup set, the run keeps the original next to the file, under the name
            // formed by appending the looked-up string to its path.
            string path = Ui.TempFile("page.html", Page);
            string backup = path + ResourceStrings.LookupString(33887);
            using (var d = new FormDriver())
            {
                Config.Instance.CreateBackup = true;
                d.ListFile(path);

                RunBatch(d);

                Assert.Equal(Expected(Page), File.ReadAllText(path));
                Assert.Equal(Page, File.ReadAllText(backup));
                // Column 6 turns true after a successful run, column 3 holds the size of the
                // rewritten file, and column 4 shows none of the in-progress, cancelled or error
                // messages.
                Assert.Equal(true, Cell(d, 0, 6));
                Assert.Equal(new FileInfo(path).Length, Cell(d, 0, 3));
                Assert.DoesNotContain(Cell(d, 0, 4), new object[] { Message.Converting, Message.Canceled, Message.ConvertError });
                var status = d.Get<ToolStripStatusLabel>("statusLabelFirst");
                Ui.WaitFor(() => status.Text.EndsWith(ResourceStrings.LookupString(35881)));

                // The file is changed and run again, but the backup must still hold the first
                // original, so an existing backup is not overwritten.
                File.WriteAllText(path, Page + " ");
                RunBatch(d);
                Assert.Equal(Page, File.ReadAllText(backup));
            }
        }

        [Fact]
        public void RunPressedAgainCancelsTheRowsNotYetDone()
        {
            using (var d = new FormDriver())
            {
                string last = null;
                // Ten files make the batch long enough for a second press to land before the last
                // row is reached.
                for (int i = 0; i < 10; i++)
                {
                    last = Ui.TempFile("page" + i + ".html", Page);
                    d.ListFile(last);
                }
                var run = d.Get<VXNFramework.Controls.FormBasis.Button.VXNImageButton>("runButton");

                FormDriver.Click(run);
                // the second press, on the UI thread, as soon as the run shows it is going
                Ui.WaitFor(() =>
                {
                    // ToggleSecondaryImage turning true shows that the run has started; the second
                    // press is made inside the wait so that it lands at that moment.
                    if (!run.ToggleSecondaryImage)
                    {
                        return false;
                    }
                    FormDriver.Click(run);
                    return true;
                });
                Ui.WaitFor(() => d.Get<Control>("clearListButton").Enabled);

                // Row 9, the last listed, must be marked cancelled, and its file must still hold
                // the unminified page.
                Assert.Equal(Message.Canceled, Cell(d, 9, 4));
                Assert.Equal(Page, File.ReadAllText(last));
            }
        }

        [Fact]
        public void UnreadableRowIsMarkedAsConvertError()
        {
            string path = Ui.TempFile("gone.html", Page);
            using (var d = new FormDriver())
            {
                d.ListFile(path);
                // The file is listed and then deleted, so the row exists but reading it during the
                // run fails.
                File.Delete(path);

                RunBatch(d);

                Assert.Equal(Message.ConvertError, Cell(d, 0, 4));
            }
        }

        [Fact]
        public void ClearEmptiesTheListAndShowsTheDropPanel()
        {
            using (var d = new FormDriver())
            {
                d.ListFile(Ui.TempFile("page.html", Page));
                // The drop panel is hidden first, so the check below proves that clearing the list
                // shows it again.
                Ui.Run(() => d.Get<Control>("dropPanel").Visible = false);

                FormDriver.Click(d.Get<Control>("clearListButton"));

                Assert.Equal(0, Ui.Run(() => d.Get<DataTable>("resultTable").Rows.Count));
                Assert.True(Ui.Run(() => d.Get<Control>("dropPanel").Visible));
            }
        }

        [Fact]
        public void DoubleClickedRowOpensInTheEditor()
        {
            string path = Ui.TempFile("page.html", Page);
            using (var d = new FormDriver())
            {
                d.ListFile(path);
                var tabs = d.Get<KryptonNavigator>("tabNavigator");

                // DataGridViewCellEventArgs takes the column first, so (0, -1) is the header row
                // and must leave the first tab selected; (0, 0) is the first file row and opens it
                // in the editor tab.
                d.Call("LoadFileFromCell", null, new DataGridViewCellEventArgs(0, -1));
                Assert.Equal(0, Ui.Run(() => tabs.SelectedIndex));

                d.Call("LoadFileFromCell", null, new DataGridViewCellEventArgs(0, 0));
                Assert.Equal(1, Ui.Run(() => tabs.SelectedIndex));
                Assert.Equal(Page, Text(d.Get<KryptonTextBox>("inputTextBox")));
                Ui.WaitFor(() => Text(d.Get<KryptonTextBox>("outputTextBox")) == Expected(Page));
            }
        }

        [Fact]
        public void CopyPutsTheOutputOnTheClipboardAndClearEmptiesTheEditor()
        {
            using (var d = new FormDriver())
            {
                var input = d.Get<KryptonTextBox>("inputTextBox");
                var output = d.Get<KryptonTextBox>("outputTextBox");
                Ui.Run(() => Clipboard.SetText("before"));
                // With no output yet, copying leaves the clipboard unchanged.
                FormDriver.Click(d.Get<KryptonButton>("copyButton"));
                Assert.Equal("before", Ui.Run(() => Clipboard.GetText()));

                // the editor tab minifies what was typed when it is selected
                Ui.Run(() => input.Text = Page);
                Ui.Run(() => d.Get<KryptonNavigator>("tabNavigator").SelectedIndex = 1);
                Ui.WaitFor(() => output.TextLength > 0);
                FormDriver.Click(d.Get<KryptonButton>("copyButton"));
                Assert.Equal(Expected(Page), Ui.Run(() => Clipboard.GetText()));

                FormDriver.Click(d.Get<KryptonButton>("clearButton"));
                // Clearing puts placeholder text into the input box and resets the input label to
                // its looked-up default text.
                Assert.Equal(ResourceStrings.LookupString(34237), Text(input));
                Assert.Equal("", Text(output));
                Assert.Equal(ResourceStrings.LookupString(34257), Text(d.Get<KryptonLabel>("inputLabel")));

                // the placeholder is never minified
                FormDriver.Click(d.Get<KryptonButton>("minifyButton"));
                // Nothing becomes observable when the placeholder is skipped, so the test sleeps a
                // fixed 300 ms to give any background minify time to write before checking the box
                // is still empty.
                System.Threading.Thread.Sleep(300);
                Assert.Equal("", Text(output));
            }
        }

        [Fact]
        public void EachMenuPanelOptionChangesConfig()
        {
            using (var d = new FormDriver())
            {
                // Input text is set up front so that the preserve-comments check below has
                // something to re-minify.
                Ui.Run(() => d.Get<KryptonTextBox>("inputTextBox").Text = Page);
                // The first menu row opens the options panel.
                FormDriver.Click((Control)d.MenuRows()[0]);
                var panel = d.Get<MenuPanel>("menuPanel");
                Ui.WaitFor(() => panel.Visible);
                // The checkboxes are private fields of MenuPanel read by name, and each one in the
                // table below is paired with the Config property it must drive.
                Func<string, VXNFramework.Controls.FormBasis.Checkbox.VXNCheckBox> box = name =>
                    (VXNFramework.Controls.FormBasis.Checkbox.VXNCheckBox)typeof(MenuPanel).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel);
                Config c = Config.Instance;
                var options = new[]
                {
                    Tuple.Create("vxnCheckBox4", new Func<bool>(() => c.LatestPath)),
                    Tuple.Create("vxnCheckBox2", new Func<bool>(() => c.TransparencyEffect)),
                    Tuple.Create("vxnCheckBox1", new Func<bool>(() => c.PreserveComments)),
                    Tuple.Create("vxnCheckBox7", new Func<bool>(() => c.EnableJavascriptOptimization)),
                    Tuple.Create("vxnCheckBox5", new Func<bool>(() => c.PreserveServersidescript)),
                    Tuple.Create("vxnCheckBox6", new Func<bool>(() => c.EnableCSSOptimization)),
                    Tuple.Create("vxnCheckBox8", new Func<bool>(() => c.JavascriptObfuscation)),
                    Tuple.Create("vxnCheckBox3", new Func<bool>(() => c.CreateBackup)),
                };
                // Each box is flipped and put back, so Config ends where it began; only the
                // assertion in between proves that the setting changed at once.
                foreach (var option in options)
                {
                    bool before = option.Item2();
                    Ui.Run(() => box(option.Item1).Checked = !before);
                    Assert.Equal(!before, option.Item2());
                    Ui.Run(() => box(option.Item1).Checked = before);
                }

                Ui.Run(() => box("vxnCheckBox2").Checked = true);
                // Transparency sets the form's opacity to the value stored in EmbeddedArrays at
                // index 1, compared to two decimal places.
                Assert.Equal(EmbeddedArrays.GetDouble(1), Ui.Run(() => d.Form.Opacity), 2);
                Ui.Run(() => box("vxnCheckBox7").Checked = false);
                Assert.False(Ui.Run(() => box("vxnCheckBox8").Enabled));
                Ui.Run(() => box("vxnCheckBox1").Checked = true);
                // Turning preserve comments on re-minifies the current input, so the HTML comment
                // appears in the output.
                Ui.WaitFor(() => Text(d.Get<KryptonTextBox>("outputTextBox")).Contains("<!-- note -->"));

                // vxnImageButton1 on the panel hides it again.
                FormDriver.Click((Control)typeof(MenuPanel).GetField("vxnImageButton1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel));
                Assert.False(Ui.Run(() => panel.Visible));
                Config.Instance = new Config();
            }
        }

        [Fact]
        public void SettingsWrittenAtCloseAreReadAtNextStart()
        {
            string path = Ui.TempFile("page.html", Page);
            var bounds = new Rectangle(100, 120, 800, 500);
            using (var d = new FormDriver())
            {
                Config.Instance.LatestPath = true;
                Config.Instance.PreserveComments = true;
                d.ListFile(path);
                Ui.Run(() => d.Form.Bounds = bounds);
            }
            // A fresh Config makes the second form take its values from the saved settings and not
            // from the instance left in memory.
            Config.Instance = new Config();

            using (var d = new FormDriver())
            {
                Assert.Equal(new[] { path }, Config.Instance.LatestPathList);
                Assert.True(Config.Instance.PreserveComments);
                Assert.Equal(bounds, Ui.Run(() => d.Form.Bounds));
                Config.Instance = new Config();
            }
        }

        [Fact]
        public void SavedBoundsOffTheScreenFallBackToTheDefault()
        {
            using (var d = new FormDriver())
            {
                Rectangle screen = Screen.PrimaryScreen.Bounds;
                // The rectangle starts 100 pixels before the right edge and is 400 wide, so most
                // of it lies off the primary screen.
                d.Call("RestoreWindowBounds", new Rectangle(screen.Width - 100, 0, 400, 300));

                var size = new Size(EmbeddedArrays.GetInt(13), EmbeddedArrays.GetInt(14));
                Assert.Equal(size, Ui.Run(() => d.Form.Size));
                // The fallback size comes from EmbeddedArrays entries 13 and 14 and is centred: on
                // a 1920 by 1080 screen, an 800 by 600 window would go to (560, 240).
                Assert.Equal(new Point(screen.Width / 2 - size.Width / 2, screen.Height / 2 - size.Height / 2), Ui.Run(() => d.Form.Location));
            }
        }

        [Fact]
        public void NewerVersionShowsTheUpdateItemThatOpensTheDialog()
        {
            // VNVersionClient reads this variable, so setting it makes the form see a newer
            // version and add an update row, giving three menu rows.
            Environment.SetEnvironmentVariable("VXN_LATEST_VERSION", "99.0");
            try
            {
                using (var d = new FormDriver())
                {
                    Ui.WaitFor(() => d.MenuRows().Count == 3);
                    Assert.True(Ui.Run(() => d.Get<VXNFramework.Controls.FormBasis.Button.VXNImageButton>("menuToggleButton").ToggleSecondaryImage));

                    var update = (Control)d.MenuRows()[1];
                    // The click is queued with BeginInvoke, so this Ui.Run call does not wait for
                    // the update click's handler to finish.
                    Ui.Run(() => d.Form.BeginInvoke(new Action(() => FormDriver.Click(update))));
                    Ui.WaitFor(() => Application.OpenForms.Count > 0 && Application.OpenForms[Application.OpenForms.Count - 1] is VXNFramework.Controls.FormBasis.VersionCheck.VXNVersionCheckFormEX);
                    Form dialog = Ui.Run(() => Application.OpenForms[Application.OpenForms.Count - 1]);
                    // The constructor adds the message, the download button and then the later
                    // button, so index 2 is the later button.
                    Control later = Ui.Run(() => dialog.Controls[2]);
                    // Later raises DialogClosed with Cancel, and the form's subscriber hides the
                    // dialog.
                    FormDriver.Click(later);
                    Ui.WaitFor(() => !dialog.Visible);
                }
            }
            finally
            {
                // The variable is cleared even when an assertion fails, so later forms find no
                // newer version.
                Environment.SetEnvironmentVariable("VXN_LATEST_VERSION", null);
            }
        }

        [Fact]
        public void FrameColorPaintsTheAccentAndIgnoresEmpty()
        {
            using (var d = new FormDriver())
            {
                Ui.Run(() => d.Form.FrameColor(Color.Red));
                // Color.Empty must be ignored, so the red set just before has to stay on the
                // panel, the grid selection and the stored field.
                Ui.Run(() => d.Form.FrameColor(Color.Empty));

                Assert.Equal(Color.Red, Ui.Run(() => d.Get<Panel>("rightBackPanel").BackColor));
                Assert.Equal(Color.Red, Ui.Run(() => d.Get<DataGridView>("fileGrid").RowsDefaultCellStyle.SelectionBackColor));
                Assert.Equal(Color.Red, d.Get<Color>("frameColor"));
            }
        }

        [Fact]
        public void TotalsSwitchUnitAtEachThreshold()
        {
            using (var d = new FormDriver())
            {
                d.ListFile(Ui.TempFile("page.html", Page));
                var status = d.Get<ToolStripStatusLabel>("statusLabelFirst");
                // The pairs test each side of 1024 and 1048576: 1024 keeps the first suffix, 1025
                // and 1048576 give the second, and 1048577 gives the third.
                var cases = new[] { Tuple.Create(1024L, 35881), Tuple.Create(1025L, 35898), Tuple.Create(1048576L, 35898), Tuple.Create(1048577L, 35924) };
                foreach (var c in cases)
                {
                    Ui.Run(() =>
                    {
                        DataRow row = d.Get<DataTable>("resultTable").Rows[0];
                        // Column 1 is set 10 above the tested value and column 2 to 10, so the gap
                        // between them is exactly the value: for 1024 the row holds 1034 and 10.
                        row[1] = c.Item1 + 10;
                        row[2] = 10L;
                        // The status text is cleared first, so the wait below can only match text
                        // written by this round of totals.
                        status.Text = "";
                    });
                    // A new TotalsCalculator is built for each case around the form and run on it,
                    // without starting a batch.
                    object totals = d.New("TotalsCalculator", "Form", d.Form);
                    Ui.Run(() => totals.GetType().GetMethod("ComputeTotals").Invoke(totals, null));
                    Ui.WaitFor(() => status.Text.EndsWith(ResourceStrings.LookupString(c.Item2)));
                }
            }
        }

        [Fact]
        public void PathThatIsNeitherFileNorFolderIsIgnored()
        {
            using (var d = new FormDriver())
            {
                // A path under the home folder that does not exist must not add a row.
                d.Call("ProcessPath", Path.Combine(Ui.Home, "missing.html"));

                Assert.Equal(0, Ui.Run(() => d.Get<DataTable>("resultTable").Rows.Count));
            }
        }
    }
}
