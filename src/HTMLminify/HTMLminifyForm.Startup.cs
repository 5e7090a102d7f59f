/*
 * Runs the form's batch and startup work. MinifyAllRows walks the file grid, scrolling each row
 * into view through VXNAsync.Invoker and minifying its path, then queues the totals and
 * EndProgress. BeginProgress and EndProgress switch the run button's image and state, and
 * ShowEditorSizes compares the UTF-8 sizes of both editors. RunBackgroundStartup reloads the last
 * paths when that is enabled, checks for a newer version and builds the slide menu, whose second
 * item opens the version dialog.
 */
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using App.Resources;
using ComponentFactory.Krypton.Toolkit;
using VXNFramework.Animation;
using VXNFramework.Async;
using VXNFramework.Controls.FormBasis.Panel;
using VXNFramework.Controls.FormBasis.VersionCheck;
using VXNFramework.VNVersionService;

namespace HTMLminify
{
    public partial class HTMLminifyForm : KryptonForm
    {
        // convert every listed row
        private void MinifyAllRows()
        {
            // One calculator instance is handed to every row's scroller and then runs
            // ComputeTotals once, after the loop.
            var calculator = new TotalsCalculator();
            calculator.Form = this;

            foreach (DataGridViewRow row in fileGrid.Rows)
            {
                var scroller = new RowScroller();
                scroller.Calculator = calculator;
                scroller.Row = row;
                VXNAsync.Invoker(this, new Action(scroller.ScrollToRow));

                MinifyFileRow((string)row.Cells[PathColumnIndex].Value, row.Index);
            }

            // These are queued only after the loop, when every MinifyFileRow call has already
            // returned; EndProgress then re-enables the run and clear buttons.
            VXNAsync.Invoker(this, new Action(calculator.ComputeTotals));
            VXNAsync.Invoker(this, new Action(EndProgress));
        }

        // While a batch runs, the run button shows its second image and a press cancels the rest.
        private void BeginProgress()
        {
            runButton.ToggleSecondaryImage = true;
            runButton.Enabled = true;
        }

        private void EndProgress()
        {
            runButton.ToggleSecondaryImage = false;
            runButton.Enabled = true;
            clearListButton.Enabled = true;
        }

        // editor sizes and ratio
        private void ShowEditorSizes()
        {
            // These are UTF-8 byte counts, not character counts: "é" counts 2 and most Japanese
            // characters count 3.
            int inputSize = Encoding.UTF8.GetByteCount(inputTextBox.Text);
            int outputSize = Encoding.UTF8.GetByteCount(outputTextBox.Text);

            inputLabel.Text = inputSize + " bytes";
            // With 2000 input bytes and 1500 output bytes the label reads "1500 bytes (75.0%)". An
            // empty input makes the divisor zero, and because the division is in double the ratio
            // comes out as NaN or infinity rather than throwing.
            outputLabel.Text = outputSize + " bytes (" + (outputSize * 100.0 / inputSize).ToString("0.0") + "%)";
        }

        // startup
        private void RunBackgroundStartup()
        {
            if (Config.Instance.LatestPath && Config.Instance.LatestPathList.Count > 0)
            {
                // ToArray runs only when the queued action runs, so it reads the list as it stands
                // at that moment.
                VXNAsync.Invoker(this, () => ProcessFiles(Config.Instance.LatestPathList.ToArray()));
            }

            // version check
            var versions = new VersionHolder();
            versions.Response = VNVersionClient.GetLatestVersion();
            Version latest;
            isUpdateAvailable = versions.Response != null && Version.TryParse(versions.Response.VERSION, out latest) && latest > Assembly.GetExecutingAssembly().GetName().Version;

            // slide menu
            var builder = new MenuBuilder();
            builder.OwnerForm = this;
            builder.FirstMenuItem = new VXNSlideMenuItem();
            builder.FirstMenuItem.Text = "Options";
            builder.FirstMenuItem.Click += ShowMenuPanel;
            builder.SecondMenuItem = new VXNSlideMenuItem();
            builder.SecondMenuItem.Click += (s, e) => ShowVersionDialog(versions);
            builder.ThirdMenuItem = new VXNSlideMenuItem();
            builder.ThirdMenuItem.Text = "Exit";
            builder.ThirdMenuItem.Click += (s, e) => Close();

            if (isUpdateAvailable)
            {
                // This is queued before AddFirstItem and AddMenuItems, so the second item is
                // configured before any item is added.
                VXNAsync.Invoker(this, new Action(builder.ConfigureSecondItem));
            }
            VXNAsync.Invoker(this, new Action(builder.AddFirstItem));
            VXNAsync.Invoker(this, new Action(builder.AddMenuItems));
        }

        private void ShowMenuPanel(object sender, EventArgs e)
        {
            slideMenu.HideMenu2();
            menuPanel.Visible = true;
            menuPanel.BringToFront();
            menuPanel.PanelShown();
        }

        private void ShowVersionDialog(VersionHolder versions)
        {
            var handler = new VersionDialogHandler();
            handler.Versions = versions;
            handler.DialogForm = new VXNVersionCheckFormEX(versions.Response);
            handler.DialogForm.DialogClosed += handler.OnDialogClosed;
            // DialogClosed is subscribed first because ShowDialog does not return until the dialog
            // has closed.
            handler.DialogForm.ShowDialog(this);
        }

        /// <summary>
        /// 起動アニメーション
        /// </summary>
        private sealed class AnimationContext
        {
            /// <summary>
            /// Form must be set before any Show method or AnimationStep.Run is called.
            /// </summary>
            public HTMLminifyForm Form;
            public VXNStoryBoard StoryBoard;

            public void ShowPieGraph() { Form.pieGraph.InitialVisibled = true; }
            public void ShowRunButton() { Form.runButton.Visible = true; }
            public void ShowClearListButton() { Form.clearListButton.Visible = true; }
            public void ShowFooterPanel() { Form.footerPanel.Visible = true; }
            public void ShowFooterLabel() { Form.footerLabel.Visible = true; }
        }

        private sealed partial class AnimationStep
        {
            public AnimationContext State;
            public int Value;

            public void Run()
            {
                State.Form.pieGraph.AnimatePie(Value, new Action(ApplyPieSettings));
            }
        }
    }
}
