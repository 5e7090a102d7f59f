/*
 * Holds HTMLminifyForm helper objects that each carry a form reference plus the values a deferred
 * callback needs, so UI work can run later through VXNAsync.Invoker or an animation callback.
 * Loading calls ProcessPath for each dropped path between the start and stop of a loading
 * animation, then enables buttons or shows the drop panel depending on the row count. The totals
 * path sums two grid columns, scales the saved amount into one of three ranges, and reports it
 * after the pie fades out. Dropped files are read as UTF-8, shown and minified, and locked
 * minification serializes on the form's syncRoot.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using App.Resources;
using ComponentFactory.Krypton.Toolkit;
using HTMLminify.Properties;
using VXNFramework.Async;
using VXNFramework.Controls.FormBasis.Events;
using VXNFramework.Controls.FormBasis.Panel;
using VXNFramework.Controls.FormBasis.VersionCheck;
using VXNFramework.VNVersionService;

namespace HTMLminify
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class HTMLminifyForm : KryptonForm
    {
        /// <summary>
        /// 円グラフの設定を適用する
        /// </summary>
        private sealed partial class AnimationStep
        {
            /// <summary>
            /// Switches the pie graph to its new design with an inner diameter from the embedded
            /// float table, then invalidates it so the change is repainted.
            /// </summary>
            private void ApplyPieSettings()
            {
                State.Form.pieGraph.NewDesign = true;
                State.Form.pieGraph.InnerDiameter = EmbeddedArrays.GetFloat(0);
                State.Form.pieGraph.Invalidate();
            }
        }

        /// <summary>
        /// スライドメニューの項目
        /// </summary>
        private sealed class MenuBuilder
        {
            /// <summary>
            /// These fields must be set before the methods below run, since the methods dereference
            /// them without null checks.
            /// </summary>
            public VXNSlideMenuItem FirstMenuItem;
            public VXNSlideMenuItem SecondMenuItem;
            public VXNSlideMenuItem ThirdMenuItem;
            public HTMLminifyForm OwnerForm;

            public void AddFirstItem()
            {
                OwnerForm.slideMenu.AddItem(FirstMenuItem);
            }

            /// <summary>
            /// Styles the second item with white hover text and back colors that have only a red
            /// component, taken from the embedded int table, and makes the toggle button show its
            /// secondary image.
            /// </summary>
            public void ConfigureSecondItem()
            {
                SecondMenuItem.Text = Message.dg();
                SecondMenuItem.MouseOverTextColor = Color.White;
                SecondMenuItem.NormalBackColor = Color.FromArgb(EmbeddedArrays.GetInt(6), 0, 0);
                SecondMenuItem.MouseOverBackColor = Color.FromArgb(EmbeddedArrays.GetInt(7), 0, 0);
                OwnerForm.menuToggleButton.ToggleSecondaryImage = true;
            }

            /// <summary>
            /// The second item is added only when a newer version is reported, while the third is
            /// always added, so the menu order follows these calls.
            /// </summary>
            public void AddMenuItems()
            {
                if (OwnerForm.isUpdateAvailable)
                {
                    OwnerForm.slideMenu.AddItem(SecondMenuItem);
                }

                OwnerForm.slideMenu.AddItem(ThirdMenuItem);
            }
        }

        private sealed class VersionHolder
        {
            public VersionResponse Response;
        }

        /// <summary>
        /// バージョンチェック
        /// </summary>
        private sealed class VersionDialogHandler
        {
            public VersionHolder Versions;
            public VXNVersionCheckFormEX DialogForm;

            /// <summary>
            /// Compares the dialog result as an int against two embedded values: the first only
            /// closes the dialog, and the second opens the stored download address and then closes
            /// it. Any other result leaves the dialog open.
            /// </summary>
            public void OnDialogClosed(object sender, VXNDialogResultEventArgs e)
            {
                DialogResult result = e.Result;

                if ((int)result == EmbeddedArrays.GetInt(5))
                {
                    DialogForm.Close();
                    return;
                }

                if ((int)e.Result == EmbeddedArrays.GetInt(10))
                {
                    // Versions.Response must already hold the version reply here, because its
                    // download address is read without a null check.
                    Process.Start(Versions.Response.DOWNLOAD_URI);
                    DialogForm.Close();
                }
            }
        }

        /// <summary>
        /// 圧縮率を計算する
        /// </summary>
        private sealed class TotalsCalculator
        {
            public long TotalValue;
            public long ValueSum;
            public HTMLminifyForm Form;

            /// <summary>
            /// TotalValue and ValueSum are not reset here, so each call adds to whatever the fields
            /// already hold.
            /// </summary>
            public void ComputeTotals()
            {
                try
                {
                    // The reporter carries the computed values to the callbacks that run after the
                    // fade-out, so it must be filled before Fadeout is called.
                    ProgressReporter reporter = new ProgressReporter();
                    reporter.Calculator = this;

                    foreach (DataGridViewRow row in Form.fileGrid.Rows)
                    {
                        object value = row.Cells[EmbeddedArrays.GetInt(4)].Value;
                        if (!(value is DBNull))
                        {
                            // Rows whose cell at the first embedded index is DBNull are skipped.
                            // Both casts need boxed long values, and any failure is caught below
                            // and becomes a status message.
                            TotalValue += (long)row.Cells[EmbeddedArrays.GetInt(5)].Value;
                            ValueSum += (long)value;
                        }
                    }

                    // Difference is a double, so the percentage division is floating point:
                    // TotalValue 1000 and ValueSum 600 give Difference 400 and a ratio of 0.4,
                    // which is then multiplied by the embedded factor.
                    reporter.Difference = TotalValue - ValueSum;
                    reporter.Percentage = reporter.Difference / TotalValue * EmbeddedArrays.GetDouble(0);
                    reporter.Summary = ResourceStrings.LookupString(35881);

                    // Differences at or below the lower embedded bound keep their value and the
                    // first summary string. The middle range is divided once by the embedded
                    // divisor and anything above it twice, and each range gets its own summary
                    // string.
                    if (reporter.Difference > EmbeddedArrays.GetDouble(3) && reporter.Difference <= EmbeddedArrays.GetDouble(4))
                    {
                        reporter.Difference = reporter.Difference / EmbeddedArrays.GetDouble(5);
                        reporter.Summary = ResourceStrings.LookupString(35898);
                    }
                    else if (reporter.Difference > EmbeddedArrays.GetDouble(4))
                    {
                        reporter.Difference = reporter.Difference / EmbeddedArrays.GetDouble(5) / EmbeddedArrays.GetDouble(5);
                        reporter.Summary = ResourceStrings.LookupString(35924);
                    }

                    // UpdateProgress runs only when the pie's Fadeout, called with the embedded
                    // int argument, invokes it.
                    Form.pieGraph.Fadeout(EmbeddedArrays.GetInt(21), new Action(reporter.UpdateProgress));
                }
                catch (Exception)
                {
                    Form.SetStatusText(Message.dd());
                }
            }

            internal sealed class ProgressReporter
            {
                public TotalsCalculator Calculator;
                public double Difference;
                public double Percentage;
                public string Summary;

                /// <summary>
                /// Sets the pie maximum to the total and restores the saved color before animating
                /// to ValueSum, then queues ShowResults. Both sums are cast to int here.
                /// </summary>
                public void UpdateProgress()
                {
                    Calculator.Form.pieGraph.Maximum = (int)Calculator.TotalValue;
                    Calculator.Form.pieGraph.PieForeColor = Calculator.Form.savedPieBackColor;
                    Calculator.Form.pieGraph.AlertColor = Calculator.Form.savedPieBackColor;
                    Calculator.Form.pieGraph.AnimatePie((int)Calculator.ValueSum, null);
                    VXNAsync.Invoker(Calculator.Form, new Action(ShowResults));
                }

                public void ShowResults()
                {
                    // Difference and Percentage are formatted with format strings from the
                    // resource table and joined with the range summary chosen in ComputeTotals.
                    Calculator.Form.SetStatusText(string.Concat(ResourceStrings.LookupString(35942), Difference.ToString(ResourceStrings.LookupString(35952)), ResourceStrings.LookupString(32977), Summary));
                    Calculator.Form.ShowMessage(string.Concat(ResourceStrings.LookupString(36227), Percentage.ToString(ResourceStrings.LookupString(36242)), ResourceStrings.LookupString(36249)));
                }
            }
        }

        /// <summary>
        /// 行までスクロールする
        /// </summary>
        private sealed class RowScroller
        {
            public TotalsCalculator Calculator;
            public DataGridViewRow Row;

            /// <summary>
            /// Selects the row, then puts the previous row at the top of the view only when the
            /// index is 2 or more. For example, index 5 scrolls to row 4, while index 1 stays at
            /// row 1.
            /// </summary>
            public void ScrollToRow()
            {
                Row.Selected = true;

                int index = Row.Index;
                if (index - 1 > 0)
                {
                    index -= 1;
                }

                Calculator.Form.fileGrid.FirstDisplayedScrollingRowIndex = index;
            }
        }

        /// <summary>
        /// ファイル一覧を読み込む
        /// </summary>
        private sealed class FileListContext
        {
            public HTMLminifyForm Owner;
            public string[] Paths;

            /// <summary>
            /// Queues StartLoading, calls ProcessPath on each path in order directly in this
            /// method's context, then queues FinishLoading, so the loading animation brackets the
            /// whole batch.
            /// </summary>
            public void ProcessPaths()
            {
                VXNAsync.Invoker(Owner, new Action(StartLoading));

                foreach (string line in Paths)
                {
                    Owner.ProcessPath(line);
                }

                VXNAsync.Invoker(Owner, new Action(FinishLoading));
            }

            private void StartLoading()
            {
                Owner.ShowMessage(ResourceStrings.LookupString(36078));
                // The pie uses the frame color while loading; UpdateProgress later switches it to
                // the saved pie back color.
                Owner.pieGraph.PieForeColor = Owner.frameColor;
                Owner.pieGraph.AlertColor = Owner.frameColor;
                Owner.pieGraph.LoadingAnimationStart();
            }

            private void FinishLoading()
            {
                Owner.pieGraph.LoadingAnimationAbort();

                // With rows present, one row and several rows each pick a different resource
                // string placed after the row count.
                if (Owner.fileGrid.Rows.Count > 0)
                {
                    Owner.runButton.Enabled = true;
                    Owner.clearListButton.Enabled = true;

                    if (Owner.fileGrid.Rows.Count == 1)
                    {
                        Owner.ShowMessage(string.Concat(Owner.fileGrid.RowCount, ResourceStrings.LookupString(34549)));
                    }
                    else
                    {
                        Owner.ShowMessage(string.Concat(Owner.fileGrid.RowCount, ResourceStrings.LookupString(34323)));
                    }
                }

                // An empty list shows the drop panel and a message instead of enabling the
                // buttons.
                if (Owner.fileGrid.Rows.Count == 0)
                {
                    Owner.dropPanel.Visible = true;
                    Owner.ShowMessage(ResourceStrings.LookupString(36251));
                }
            }
        }

        private sealed class FileInfoHolder
        {
            public HTMLminifyForm Form;
            public string SourceName;
        }

        private sealed class CategoryHolder
        {
            public string Category;
        }

        /// <summary>
        /// 結果テーブルに行を追加する
        /// </summary>
        private sealed class FileItem
        {
            public CategoryHolder Categories;
            public FileInfoHolder FileHolder;
            public string FileName;
            public long FileSize;

            /// <summary>
            /// Builds an array sized by the embedded length, fills the name, the size and the slots
            /// at embedded indices, and adds it to the result table; unassigned slots stay null.
            /// </summary>
            public void AddRow()
            {
                var rows = FileHolder.Form.resultTable.Rows;
                object[] values = new object[EmbeddedArrays.GetInt(0)];
                values[0] = FileName;
                values[1] = FileSize;
                values[EmbeddedArrays.GetInt(4)] = "";
                values[EmbeddedArrays.GetInt(8)] = FileHolder.SourceName;
                // Categories and FileHolder must be set before AddRow runs, because it reads
                // through both without null checks.
                values[EmbeddedArrays.GetInt(9)] = Categories.Category;
                values[EmbeddedArrays.GetInt(10)] = false;
                rows.Add(values);
            }
        }

        private sealed class StatusTextUpdater
        {
            public HTMLminifyForm Owner;
            public string Text;

            public void UpdateStatusLabel()
            {
                // The label changes only while the grid has rows; with an empty grid the text is
                // dropped.
                if (Owner.fileGrid.Rows.Count > 0)
                {
                    Owner.statusLabelFirst.Text = Text;
                }
            }
        }

        private sealed class ControlTextSetter
        {
            public HTMLminifyForm Owner;
            public string Value;

            public void ApplyText()
            {
                Owner.footerLabel.Text = Value;
            }
        }

        private sealed class MinifyRequest
        {
            public string Text;
            public HTMLminifyForm Owner;

            public void ShowOutput()
            {
                Owner.outputTextBox.Text = Text;
            }
        }

        /// <summary>
        /// ドロップされたファイルを読み込む
        /// </summary>
        private sealed class DropRequest
        {
            public string FilePath;
            public HTMLminifyForm Owner;

            /// <summary>
            /// Reads the whole file as UTF-8, queues showing it in the input box, then calls
            /// MinifyInput. A failure in either the read or MinifyInput is caught, and its message
            /// is shown through the invoker.
            /// </summary>
            public void LoadFileAsync()
            {
                try
                {
                    LoadedContent content = new LoadedContent();
                    content.Loader = this;
                    content.Content = File.ReadAllText(FilePath, Encoding.UTF8);
                    VXNAsync.Invoker(Owner, new Action(content.ShowContent));
                    Owner.MinifyInput();
                }
                catch (Exception e)
                {
                    ErrorHandler handler = new ErrorHandler();
                    handler.Loader = this;
                    handler.Error = e;
                    VXNAsync.Invoker(Owner, new Action(handler.ShowError));
                }
            }

            /// <summary>
            /// Keeps the text that was read so ShowContent can put it into the input box when the
            /// invoker runs it.
            /// </summary>
            internal sealed class LoadedContent
            {
                public DropRequest Loader;
                public string Content;

                public void ShowContent()
                {
                    Loader.Owner.inputTextBox.Text = Content;
                }
            }

            internal sealed class ErrorHandler
            {
                public DropRequest Loader;
                public Exception Error;

                public void ShowError()
                {
                    MessageBox.Show(Error.Message);
                }
            }
        }

        private sealed class LockedMinifier
        {
            public string Text;
            public HTMLminifyForm Owner;

            /// <summary>
            /// MinifyInputText runs while holding the form's syncRoot, so calls through this
            /// helper, and any other code locking the same object, run one at a time.
            /// </summary>
            public void MinifyLocked()
            {
                lock (Owner.syncRoot)
                {
                    Owner.MinifyInputText(Text);
                }
            }
        }
    }
}
