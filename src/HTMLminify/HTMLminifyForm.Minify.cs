/*
 * Runs the HTML minifier on two paths: a file grid and a pair of text boxes. In the grid path,
 * dropped paths are walked recursively in the background, and files with a matching extension are
 * added as rows once each. Then every row is minified in place, with an optional one-time backup
 * and the size ratio written to its status cell. In the text path, pasted, typed or dropped input
 * is minified off the UI thread, and the output is shown through VXNAsync.Invoker. Both paths read
 * the same Config.Instance options, which are saved together with the window geometry and the
 * optional path list when the form closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using VXNFramework;
using VXNFramework.Async;
using VXNFramework.Apps;
using VXNFramework.Controls.FormBasis.Panel;
using VXNFramework.Controls.FormBasis.Graph;
using ComponentFactory.Krypton.Toolkit;
using HTMLminify.Properties;
using App.Resources;

namespace HTMLminify {
	public partial class HTMLminifyForm : KryptonForm {
		/// <summary>
		/// Column indexes into fileGrid are read once, at type initialization, from an embedded
		/// table, so every row access below depends on the grid's column order matching them.
		/// </summary>
		private static readonly int StatusColumnIndex = EmbeddedArrays.GetInt(8);
		private static readonly int BackupColumnIndex = EmbeddedArrays.GetInt(10);
		private static readonly int CurrentSizeColumnIndex = EmbeddedArrays.GetInt(4);
		private static readonly int FileSizeColumnIndex = EmbeddedArrays.GetInt(5);
		private static readonly int PathColumnIndex = EmbeddedArrays.GetInt(9);

		// convert button
		private void StartProcessing() {
			try {
				pieGraph.LoadingAnimationAbort();

				VXNAsync.Invoker(this, new Action(BeginProgress));

				runButton.Enabled = false;
				clearListButton.Enabled = false;

				// A true isBusy makes MinifyFileRow mark rows canceled, so it is cleared before
				// the background run starts.
				isBusy = false;
				ShowMessage(ResourceStrings.LookupString(33876));

				VXNAsync.AsyncExecuter(new Action(MinifyAllRows));
			} catch (Exception) { }
		}

		// convert one row
		private void MinifyFileRow(string path, int rowIndex) {
			// A set cancel flag marks the row without reading or writing the file.
			if (isBusy) {
				fileGrid.Rows[rowIndex].Cells[StatusColumnIndex].Value = Message.Canceled;
				return;
			}

			try {
				fileGrid.Rows[rowIndex].Cells[StatusColumnIndex].Value = Message.Converting;

				// Load
				string html = File.ReadAllText(path, System.Text.Encoding.UTF8);

				// Convert
				string minifyHtml = HtmlMinifyEngine.Minify(
					html,
					Config.Instance.PreserveComments,
					Config.Instance.EnableJavascriptOptimization,
					Config.Instance.JavascriptObfuscation,
					Config.Instance.EnableCSSOptimization,
					Config.Instance.PreserveServersidescript);

				// The backup is copied after minifying succeeds but before the overwrite. A minify
				// exception therefore leaves the file untouched, and the Backup cell stops a
				// second run from overwriting the first backup with already-minified content.
				if(Config.Instance.CreateBackup) {
					// The cell must hold a boxed bool; anything else throws and lands in the
					// ConvertError branch.
					if(!(bool)fileGrid.Rows[rowIndex].Cells[BackupColumnIndex].Value) {
						string backUpPath = path + ResourceStrings.LookupString(33887);
						File.Copy(path, backUpPath, true);
						fileGrid.Rows[rowIndex].Cells[BackupColumnIndex].Value = true;
					}
				}

				// Save
				File.WriteAllText(path, minifyHtml, System.Text.Encoding.UTF8);

				// File size infomation
				long minifyFileSize = new FileInfo(path).Length;

				// The cell must hold a boxed long recorded when the row was added, or the unboxing
				// cast throws.
				long originalFileSize = (long)fileGrid.Rows[rowIndex].Cells[FileSizeColumnIndex].Value;

				/*
				 * calc convert rate
				 */
				double convertNow = ((double)minifyFileSize / (double)originalFileSize * 100.0);

				fileGrid.Rows[rowIndex].Cells[CurrentSizeColumnIndex].Value = minifyFileSize;

				// Result percentage, for example 400 bytes minified from 1000 gives 40.0,
				// formatted with a looked-up format and suffix.
				fileGrid.Rows[rowIndex].Cells[StatusColumnIndex].Value = convertNow.ToString(ResourceStrings.LookupString(33892)) + ResourceStrings.LookupString(33901);

			} catch(Exception) {
				fileGrid.Rows[rowIndex].Cells[StatusColumnIndex].Value = Message.ConvertError;
			}
		}

		// convert
		private void ProcessFiles(string[] files) {
			var context = new FileListContext();

			context.Paths = files;
			context.Owner = this;

			dropPanel.Visible = false;

			VXNAsync.AsyncExecuter(new Action(context.ProcessPaths));
		}

		// continue
		private void ProcessPath(string path) {
			var source = new FileInfoHolder();
			source.SourceName = path;
			source.Form = this;

			// Directory
			if (Directory.Exists(source.SourceName)) {

				string[] dirs = Directory.GetDirectories(source.SourceName);

				for (int i = 0; i < dirs.Length; i++) {
					ProcessPath(dirs[i]);
				}

				// Convert process(File only)
				string[] files = Directory.GetFiles(source.SourceName);

				for (int j = 0; j < files.Length; j++) {
					ProcessPath(files[j]);
				}

				return;
			}

			if (!File.Exists(source.SourceName)) {
				return;
			}

			// Extern Check
			var extension = new CategoryHolder();
			// The extension keeps its leading dot here, such as ".html", and the regex test runs
			// on that form.
			extension.Category = Path.GetExtension(source.SourceName);

			if(!IsSupportedExtension(extension.Category)) {
				return;
			}

			var item = new FileItem();
			item.Categories = extension;
			item.FileHolder = source;
			item.FileName = Path.GetFileName(source.SourceName);

			// After the check, the stored category drops the dot and is uppercased, so ".html"
			// becomes "HTML".
			extension.Category = extension.Category.Substring(1).ToUpper();

			item.FileSize = new FileInfo(source.SourceName).Length;

			// ListView Regist info
			if(droppedFiles.Contains(source.SourceName)) {
				return;
			}

			// Rows are added on the UI thread through Invoke. Without a window handle no row is
			// added, but the path is still recorded below.
			if (IsHandleCreated) {
				// row Add
				Invoke(new MethodInvoker(item.AddRow));
			}

			droppedFiles.Add(source.SourceName);
		}

		private void SetStatusText(string text) {
			var updater = new StatusTextUpdater();
			updater.Text = text;
			updater.Owner = this;

			// Without a window handle the status update is dropped rather than marshaled.
			if (IsHandleCreated) {
				Invoke(new MethodInvoker(updater.UpdateStatusLabel));
			}
		}

		// other
		private bool IsSupportedExtension(string externName) {
			// The match is case-insensitive, so ".HTM" and ".htm" are treated alike.
			return Regex.IsMatch(externName, ResourceStrings.LookupString(33905), RegexOptions.IgnoreCase);
		}

		// subform
		private void ShowMessage(string message) {
			var setter = new ControlTextSetter();
			setter.Value = message;
			setter.Owner = this;

			VXNAsync.Invoker(this, new Action(setter.ApplyText));
		}

		// serialize
		private void SaveSettings() {
			VXNConfigManagerLegacy.SaveBIN((object)Config.Instance);
		}

		// close app
		private void OnFormClosed(object sender, FormClosedEventArgs e) {
			// Clear list
			Config.Instance.LatestPathList.Clear();

			if(Config.Instance.LatestPath) {
				foreach (DataGridViewRow row in fileGrid.Rows) {
					var path = (string)row.Cells[PathColumnIndex].Value;

					Config.Instance.LatestPathList.Add(path);
				}
			}

			// Save positions
			Config.Instance.WindowsPositionX = Left;
			Config.Instance.WindowsPositionY = Top;
			Config.Instance.WindowsSizeHeight = Height;
			Config.Instance.WindowsSizeWidth = Width;

			// restore settings
			SaveSettings();
		}

		private void FocusSidePanelWhenMenuShown(object sender, EventArgs e) {
			if(slideMenu.IsMenuShown) {
				if(!sidePanel.Focused) {
					sidePanel.Select();
				}
			}
		}

		/*
		 * HtmlMinifyEngine
		 */
		private void MinifyInputText(string rawString) {
			try {
				var request = new MinifyRequest();
				request.Owner = this;

				/*
				 * convert string
				 */
				request.Text = HtmlMinifyEngine.Minify(
					rawString,
					Config.Instance.PreserveComments,
					Config.Instance.EnableJavascriptOptimization,
					Config.Instance.JavascriptObfuscation,
					Config.Instance.EnableCSSOptimization,
					Config.Instance.PreserveServersidescript
				);

				// Output is applied on the UI thread. The size labels are then refreshed through a
				// separate marshaled call.
				VXNAsync.Invoker(this, new Action(request.ShowOutput));

				RefreshOutput();
			} catch(Exception e) {
				// Minify failures are shown through the handler on the UI thread instead of
				// escaping the method.
				var handler = new DropRequest.ErrorHandler();
				handler.Error = e;
				VXNAsync.Invoker(this, new Action(handler.ShowError));
			}
		}

		private void RefreshOutput() {
			VXNAsync.Invoker(this, new Action(ShowEditorSizes));
		}

		private void OnFilesDropped(object sender, DragEventArgs e) {
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				QueueDroppedFile((string[])e.Data.GetData(DataFormats.FileDrop));
			}
		}

		private void QueueDroppedFile(string[] files) {
			var request = new DropRequest();
			request.Owner = this;

			// Only the first dropped entry is used, and it must be an existing file. A directory
			// or a missing path is ignored.
			if (files.Length == 0) {
				return;
			}

			request.FilePath = files[0];

			if (!File.Exists(request.FilePath)) {
				return;
			}

			VXNAsync.AsyncExecuter(new Action(request.LoadFileAsync));
		}

		private void OnDragEnter(object sender, DragEventArgs e) {
			e.Effect = DragDropEffects.Copy;
		}

		private void OnPasteClicked(object sender, EventArgs e) {
			try {
				inputTextBox.Text = Clipboard.GetText();
				MinifyInput();
			} catch {
				// if paste error
			}
		}

		private void OnClearClicked(object sender, EventArgs e) {
			inputTextBox.ResetText();

			// The placeholder set here is the same string that MinifyInput and OnMinifyClicked
			// compare against, so a cleared box is never minified.
			inputTextBox.Text = ResourceStrings.LookupString(34237);
			inputLabel.Text = ResourceStrings.LookupString(34257);
			outputLabel.Text = ResourceStrings.LookupString(34257);

			outputTextBox.ResetText();
		}

		private void OnCopyClicked(object sender, EventArgs e) {
			// check text is null or empty
			if (string.IsNullOrEmpty(outputTextBox.Text)) {
				return;
			}

			try {
				Clipboard.SetText(outputTextBox.Text);
			} catch {
				// if copy error
			}
		}

		// Convert PasteClipBoard string
		private void MinifyInput() {
			var writer = new LockedMinifier();
			writer.Owner = this;

			// Empty input and the placeholder text both return before any background work is
			// queued.
			if (inputTextBox.TextLength == 0) {
				return;
			}

			// text at null
			if (ResourceStrings.LookupString(34237).Equals(inputTextBox.Text)) {
				return;
			}

			writer.Text = inputTextBox.Text;

			// Convert Action
			VXNAsync.AsyncExecuter(new Action(writer.MinifyLocked));
		}

		private void OnMinifyClicked(object sender, EventArgs e) {
			// space convert
			if (ResourceStrings.LookupString(34237).Equals(inputTextBox.Text)) {
				return;
			}

			MinifyInput();
		}

		private void OnSaveClicked(object sender, EventArgs e) {
			// Clearing the name keeps the dialog from prefilling a previous path. The chosen file
			// is overwritten as UTF-8.
			saveDialog.FileName = "";
			saveDialog.Filter = ResourceStrings.LookupString(34269);

			if (saveDialog.ShowDialog() == DialogResult.OK) {
				string path = saveDialog.FileName;

				System.IO.File.WriteAllText(path, outputTextBox.Text, System.Text.Encoding.UTF8);
			}
		}
	}
}
