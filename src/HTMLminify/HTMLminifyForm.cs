/*
 * This form is a minifier front end. Files dropped on the form, the title or the drop panel go to
 * ProcessFiles. The run button calls StartProcessing, either at once or after the slide menu
 * closes, and switching tabs or changing menu options runs MinifyInput again. The constructor
 * loads Config first, then builds the MenuPanel, scales fonts and menu rows by screen DPI, and
 * applies a frame color through FrameColor, which recolors the palette, grid selection and labels.
 * ApplyInitialControlState restores saved bounds, and StartIntroAnimation plays a storyboard that
 * reveals controls before RunBackgroundStartup runs asynchronously.
 */
using App.Resources;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VXNFramework.Apps;
using VXNFramework.Async;
using VXNFramework.Controls.FormBasis.Button;
using VXNFramework.Controls.FormBasis.Graph;
using VXNFramework.Controls.FormBasis.Panel;
using VXNFramework.Controls.FormBasis.TextBox;
using VXNFramework.Graphic;
using VXNFramework.Logging;
using VXNFramework.Animation;

namespace HTMLminify
{
	public partial class HTMLminifyForm : KryptonForm
	{
		/// <summary>
		/// These are the Win32 message and hit-test values DragWindow sends. Windows then treats a
		/// left-button press on a control as a press on the title bar, so the form moves with the
		/// mouse.
		/// </summary>
		public const int WM_NCLBUTTONDOWN = 0xA1;
		public const int HT_CAPTION = 0x2;

		private MenuPanel menuPanel;

		/// <summary>
		/// Marked volatile so any thread that reads it sees the latest write from the UI handlers
		/// that set it.
		/// </summary>
		private volatile bool isBusy;

		/// <summary>
		/// Stays Color.Empty until FrameColor receives a non-empty color.
		/// </summary>
		private Color frameColor = Color.Empty;

		/// <summary>
		/// FrameColor fills this with pieGraph's back color at the time it runs.
		/// </summary>
		private Color savedPieBackColor = Color.Empty;

		/// <summary>
		/// ClearResults empties this together with resultTable.
		/// </summary>
		private List<string> droppedFiles = new List<string>();

		private bool isUpdateAvailable;

		private object syncRoot = new object();

		private IContainer components;

		private StatusStrip statusStrip;

		private ToolStripStatusLabel statusLabelFirst;

		private ToolStripStatusLabel statusLabelSecond;

		private ToolStripStatusLabel statusLabelThird;

		private ToolStripStatusLabel statusLabelFourth;

		private KryptonManager kryptonManager;

		private KryptonPalette kryptonPalette;

		private KryptonContextMenuItem contextMenuItem;

		private KryptonContextMenuItems contextMenuItems;

		private ColumnHeader firstColumnHeader;

		private ColumnHeader secondColumnHeader;

		private KryptonContextMenuItems fileContextMenuItems;

		private KryptonContextMenuItems gridContextMenuItems;

		private ToolStripMenuItem toolStripMenuItem;

		private ToolStripStatusLabel statusLabelFifth;

		private KryptonPanel contentPanel;

		private DataTable resultTable;

		private DataColumn pathColumn;

		private DataColumn sizeColumn;

		private DataColumn minifiedColumn;

		private DataColumn ratioColumn;

		private DataColumn statusColumn;

		private DataSet resultSet;

		private KryptonDataGridView fileGrid;

		private KryptonPanel sidePanel;

		private KryptonLabel titleLabel;

		private KryptonPanel dropPanel;

		private KryptonPanel mainPanel;

		private VXNSlideMenuPanel slideMenu;

		private VXNImageButton menuToggleButton;

		private DataColumn nameColumn;

		private Panel footerPanel;

		private KryptonLabel footerLabel;

		private VXNImageButton clearListButton;

		private VXNImageButton runButton;

		private VXBPieGraph pieGraph;

		private KryptonNavigator tabNavigator;

		private KryptonPage inputPage;

		private KryptonPage outputPage;

		private Panel leftBackPanel;

		private Panel rightBackPanel;

		private Panel bottomPanel;

		private KryptonTextBox outputTextBox;

		private KryptonTextBox inputTextBox;

		private VXNAutoScaleLabel inputCaptionLabel;

		private VXNAutoScaleLabel outputCaptionLabel;

		private KryptonButton copyButton;

		private KryptonButton pasteButton;

		private KryptonButton clearButton;

		private KryptonButton saveButton;

		private SplitContainer splitContainer;

		private Panel leftPanel;

		private Panel rightPanel;

		private Panel topPanel;

		private Panel bottomStripPanel;

		private Panel dividerPanel;

		private Panel spacerPanel;

		private VXNAutoScaleLabel summaryValueLabel;

		private KryptonLabel inputLabel;

		private VXNAutoScaleLabel detailValueLabel;

		private KryptonLabel outputLabel;

		private KryptonButton minifyButton;

		private SaveFileDialog saveDialog;

		private KryptonDataGridViewTextBoxColumn pathTextColumn;

		private KryptonDataGridViewTextBoxColumn sizeTextColumn;

		private KryptonDataGridViewTextBoxColumn savedTextColumn;

		private KryptonDataGridViewTextBoxColumn ratioTextColumn;

		private KryptonDataGridViewTextBoxColumn timeTextColumn;

		private KryptonDataGridViewTextBoxColumn statusTextColumn;
		private DataGridViewCheckBoxColumn selectCheckColumn;
		private DataColumn selectColumn;

		private static Action idleAction;

		/// <summary>
		/// This import and the next are used together by DragWindow, in that order.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

		[DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
		public static extern bool ReleaseCapture();

		public HTMLminifyForm()
		{
			InitializeComponent();
			// Must run before any read of Config.Instance, including the opacity set below and the
			// TrasparentEffect handler.
			LoadConfiguration();

			VXNLog.SilentMode = EmbeddedArrays.GetInt(1) != 0;

			// Paired with ResumeLayout at the end of the constructor, so the docking and sizing
			// changes below trigger one layout pass.
			SuspendLayout();

			menuPanel = new MenuPanel();
			menuPanel.Visible = false;
			menuPanel.Dock = DockStyle.Fill;
			// The handler reads Config.Instance.TransparencyEffect each time it fires, so a
			// toggled option changes opacity at once. It uses the same expression as
			// LoadConfiguration and the constructor.
			menuPanel.TrasparentEffect += (s, e) => Opacity = Config.Instance.TransparencyEffect ? EmbeddedArrays.GetDouble(1) : EmbeddedArrays.GetDouble(2);
			// Changing options minifies the current input again, so the output follows the new
			// settings.
			menuPanel.ChangeOptions += (s, e) => MinifyInput();
			menuPanel.CloseMenu += (s, e) => menuPanel.Visible = false;
			contentPanel.Controls.Add(menuPanel);
			tabNavigator.SelectedPageChanged += OnTabSelectionChanged;

			// These four controls take the same starting visibility. StartIntroAnimation later
			// shows them one after another.
			runButton.Visible = EmbeddedArrays.GetInt(2) != 0;
			clearListButton.Visible = EmbeddedArrays.GetInt(2) != 0;
			footerPanel.Visible = EmbeddedArrays.GetInt(2) != 0;
			footerLabel.Visible = EmbeddedArrays.GetInt(2) != 0;

			kryptonPalette.FormStyles.FormMain.StateCommon.Border.Draw = (InheritBool)EmbeddedArrays.GetInt(5);
			Opacity = Config.Instance.TransparencyEffect ? EmbeddedArrays.GetDouble(1) : EmbeddedArrays.GetDouble(2);
			pieGraph.InitialVisibled = EmbeddedArrays.GetInt(2) != 0;
			// The slide menu wraps mainPanel, and both fill their parents.
			slideMenu.SetMainPanel(mainPanel);
			slideMenu.Dock = DockStyle.Fill;
			mainPanel.Dock = DockStyle.Fill;

			pieGraph.Size = new Size(EmbeddedArrays.GetInt(15), EmbeddedArrays.GetInt(15));

			// Color.FromArgb never returns Color.Empty, so FrameColor always applies this color
			// rather than taking its early return.
			Color fc = Color.FromArgb(EmbeddedArrays.GetInt(16), EmbeddedArrays.GetInt(17), EmbeddedArrays.GetInt(18));
			FrameColor(fc);

			// CreateGraphics supplies the DPI, and the using block disposes the Graphics object.
			using (Graphics g = CreateGraphics())
			{
				int dpi = (int)g.DpiX;
				// The row height is multiplied by scale, while font sizes are multiplied by
				// GetDouble(2)/scale. For example, with a scale of 1.5, an item height of 20
				// becomes 30.
				double scale = (dpi + EmbeddedArrays.GetInt(8)) / EmbeddedArrays.GetDouble(0);
				slideMenu.ItemHeight = (int)(slideMenu.ItemHeight * scale);
				Font font = statusLabelFirst.Font;
				// The Font(string, float) constructor gives a regular style, so only the family
				// name and the new size carry over from the old font.
				Font powerFont = new Font(font.Name, (float)(font.Size * (EmbeddedArrays.GetDouble(2) / scale)));
				statusLabelFirst.Font = powerFont;
				font = inputLabel.Font;
				// This one Font instance is shared by inputLabel and outputLabel, so both
				// follow inputLabel's starting size.
				powerFont = new Font(font.Name, (float)(font.Size * (EmbeddedArrays.GetDouble(2) / scale)));
				inputLabel.Font = powerFont;
				outputLabel.Font = powerFont;
				font = pasteButton.Font;
				// All five buttons share a single Font built from pasteButton's starting size.
				powerFont = new Font(font.Name, (float)(font.Size * (EmbeddedArrays.GetDouble(2) / scale)));
				pasteButton.Font = powerFont;
				clearButton.Font = powerFont;
				saveButton.Font = powerFont;
				minifyButton.Font = powerFont;
				copyButton.Font = powerFont;
			}

			// Three control-style bit sets are read from the embedded table and switched by one
			// flag.
			SetStyle((ControlStyles)EmbeddedArrays.GetInt(19), EmbeddedArrays.GetInt(1) != 0);
			SetStyle((ControlStyles)EmbeddedArrays.GetInt(5), EmbeddedArrays.GetInt(1) != 0);
			SetStyle((ControlStyles)EmbeddedArrays.GetInt(20), EmbeddedArrays.GetInt(1) != 0);

			ResumeLayout();
		}

		/// <summary>
		/// Recolors the form border, pressed and hover button states, selected and hover tabs, grid
		/// selection, side panels and value labels from one base color.
		/// </summary>
		public void FrameColor(Color color)
		{
			// An empty color returns before SuspendLayout, so no unmatched layout calls are made
			// and frameColor keeps its old value.
			if (color.IsEmpty)
			{
				return;
			}
			SuspendLayout();
			// Pressed buttons use the darker shade, and hover borders and hover tabs use the
			// lightened face.
			Color dark = ControlPaint.Dark(color);
			Color face = VXNColorUtil.Lighten(color, EmbeddedArrays.GetDouble(6));
			kryptonPalette.FormStyles.FormCommon.StateActive.Border.Color1 = color;
			kryptonPalette.FormStyles.FormCommon.StateActive.Border.Color2 = color;
			// The pressed state of the form and close buttons is fixed to LightGray, whatever
			// color is passed in.
			kryptonPalette.ButtonStyles.ButtonFormClose.StatePressed.Back.Color1 = Color.LightGray;
			kryptonPalette.ButtonStyles.ButtonFormClose.StatePressed.Border.Color1 = Color.LightGray;
			kryptonPalette.ButtonStyles.ButtonForm.StatePressed.Back.Color1 = Color.LightGray;
			kryptonPalette.ButtonStyles.ButtonForm.StatePressed.Border.Color1 = Color.LightGray;
			kryptonPalette.ButtonStyles.ButtonCommon.StateTracking.Border.Color1 = face;
			kryptonPalette.ButtonStyles.ButtonCommon.StateTracking.Border.Color2 = face;
			kryptonPalette.ButtonStyles.ButtonCommon.StatePressed.Back.Color1 = dark;
			kryptonPalette.ButtonStyles.ButtonCommon.StatePressed.Back.Color2 = dark;
			fileGrid.RowsDefaultCellStyle.SelectionBackColor = color;
			fileGrid.RowsDefaultCellStyle.SelectionForeColor = Color.WhiteSmoke;
			kryptonPalette.ButtonStyles.ButtonButtonSpec.StatePressed.Back.Color1 = color;
			kryptonPalette.ButtonStyles.ButtonButtonSpec.StatePressed.Back.Color2 = color;
			kryptonPalette.ButtonStyles.ButtonInputControl.StatePressed.Back.Color1 = color;
			kryptonPalette.ButtonStyles.ButtonInputControl.StatePressed.Back.Color2 = color;
			kryptonPalette.TabStyles.TabCommon.StateSelected.Back.Color1 = color;
			kryptonPalette.TabStyles.TabCommon.StateSelected.Back.Color2 = color;
			kryptonPalette.TabStyles.TabCommon.StateSelected.Content.ShortText.Color1 = Color.White;
			kryptonPalette.TabStyles.TabCommon.StateTracking.Content.ShortText.Color1 = Color.White;
			slideMenu.OverBackColor = color;
			kryptonPalette.TabStyles.TabCommon.StateTracking.Back.Color1 = face;
			kryptonPalette.TabStyles.TabCommon.StateTracking.Back.Color2 = face;
			rightBackPanel.BackColor = color;
			leftBackPanel.BackColor = color;
			summaryValueLabel.ForeColor = color;
			detailValueLabel.ForeColor = color;
			inputCaptionLabel.ForeColor = color;
			outputCaptionLabel.ForeColor = color;
			// Stored only after every palette change, so frameColor matches what is on screen.
			frameColor = color;
			// Takes a snapshot of the pie graph's current back color, not one derived from the
			// frame color.
			savedPieBackColor = pieGraph.PieBackColor;
			ResumeLayout();
		}

		/// <summary>
		/// Sets both buttons' enabled state from the embedded flag, then moves the window to the
		/// bounds saved in Config.
		/// </summary>
		private void ApplyInitialControlState(object sender, EventArgs e)
		{
			runButton.Enabled = EmbeddedArrays.GetInt(2) != 0;
			clearListButton.Enabled = EmbeddedArrays.GetInt(2) != 0;
			RestoreWindowBounds(new Rectangle(Config.Instance.WindowsPositionX, Config.Instance.WindowsPositionY, Config.Instance.WindowsSizeWidth, Config.Instance.WindowsSizeHeight));
		}

		private void LoadConfiguration()
		{
			try
			{
				// If loading throws, the fallback calls the LoadBIN overload with an empty first
				// argument.
				Config.Instance = (Config)VXNConfigManagerLegacy.LoadBIN(typeof(Config));
			}
			catch (Exception)
			{
				Config.Instance = (Config)VXNConfigManagerLegacy.LoadBIN("", typeof(Config));
			}
			Opacity = Config.Instance.TransparencyEffect ? EmbeddedArrays.GetDouble(1) : EmbeddedArrays.GetDouble(2);
		}

		/// <summary>
		/// The saved rectangle is used only when it lies entirely inside the primary screen. For
		/// example, a window saved at X = -1200 on a monitor to the left fails Contains and falls
		/// back to the default size.
		/// </summary>
		private void RestoreWindowBounds(Rectangle bounds)
		{
			Rectangle screenBounds = Screen.PrimaryScreen.Bounds;
			if (screenBounds.Contains(bounds))
			{
				Size = new Size(bounds.Width, bounds.Height);
				Location = new Point(bounds.X, bounds.Y);
			}
			else
			{
				Size = new Size(EmbeddedArrays.GetInt(13), EmbeddedArrays.GetInt(14));
				// Integer division drops remainders in both offsets.
				var hor = screenBounds.Width / EmbeddedArrays.GetInt(5) - Size.Width / EmbeddedArrays.GetInt(5);
				var ver = screenBounds.Height / EmbeddedArrays.GetInt(5);
				Location = new Point(hor, ver - (Size.Height / EmbeddedArrays.GetInt(5)));
			}
		}

		/// <summary>
		/// While runButton shows its alternate image, this only updates isBusy.
		/// Otherwise an open menu is closed first, with StartProcessing as the callback. Processing
		/// starts directly only when the menu is already closed.
		/// </summary>
		private void OnRunButtonClick(object sender, EventArgs e)
		{
			if (runButton.ToggleSecondaryImage)
			{
				isBusy = EmbeddedArrays.GetInt(1) != 0;
			}
			else
			{
				if (slideMenu.IsMenuShown)
				{
					slideMenu.HideMenu2(StartProcessing);
				}
				else
				{
					StartProcessing();
				}
			}
		}

		private void OnFileDropped(object sender, DragEventArgs e)
		{
			// Only file-drop data is handled, and any other dropped format is ignored. This
			// handler and the next two drop handlers pass the same array to ProcessFiles.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				ProcessFiles((string[])e.Data.GetData(DataFormats.FileDrop));
			}
		}

		private void OnFileDragEnter(object sender, DragEventArgs e)
		{
			// Copy is offered for every drag, whatever its format, so the drop handler does the
			// format check.
			e.Effect = DragDropEffects.Copy;
		}

		private void ClearResults(object sender, EventArgs e)
		{
			// Resets the table, the dropped-file list, isBusy, both buttons, the pie graph, the
			// message, the status text and the drop panel, so a new batch starts empty.
			resultTable.Rows.Clear();
			droppedFiles.Clear();
			isBusy = EmbeddedArrays.GetInt(1) != 0;
			runButton.Enabled = EmbeddedArrays.GetInt(2) != 0;
			clearListButton.Enabled = EmbeddedArrays.GetInt(2) != 0;
			pieGraph.Reset();
			ShowMessage(ResourceStrings.LookupString(33870));
			SetStatusText("");
			dropPanel.Visible = EmbeddedArrays.GetInt(1) != 0;
		}

		private void DragWindow(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Capture is released first so that the caption message below starts the system
				// move loop instead of this control keeping the mouse.
				ReleaseCapture();
				SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
			}
		}

		private void OnFilesDroppedOnTitle(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				ProcessFiles((string[])e.Data.GetData(DataFormats.FileDrop));
			}
		}

		private void OnTitleDragEnter(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Copy;
		}

		private void OnMenuButtonClick(object sender, EventArgs e)
		{
			// Shows or hides the slide menu depending on VisibleMenu.
			if (slideMenu.VisibleMenu)
			{
				slideMenu.HideMenu2();
			}
			else
			{
				slideMenu.ShowMenu2();
			}
		}

		private void StartIntroAnimation(object sender, EventArgs e)
		{
			// The storyboard alternates a wait interval and an action, in the order added. Values
			// are set on step before step.Run is queued.
			AnimationContext context = new AnimationContext();
			context.Form = this;
			context.StoryBoard = new VXNStoryBoard();
			AnimationStep step = new AnimationStep();
			step.State = context;
			context.StoryBoard.AddInterval(EmbeddedArrays.GetInt(30));
			context.StoryBoard.Add(context.ShowPieGraph);
			step.Value = EmbeddedArrays.GetInt(31);
			context.StoryBoard.AddInterval(EmbeddedArrays.GetInt(32));
			context.StoryBoard.Add(step.Run);
			context.StoryBoard.AddInterval(EmbeddedArrays.GetInt(11));
			context.StoryBoard.Add(context.ShowRunButton);
			context.StoryBoard.AddInterval(EmbeddedArrays.GetInt(32));
			context.StoryBoard.Add(context.ShowClearListButton);
			context.StoryBoard.AddInterval(EmbeddedArrays.GetInt(32));
			context.StoryBoard.Add(context.ShowFooterPanel);
			context.StoryBoard.AddInterval(EmbeddedArrays.GetInt(32));
			context.StoryBoard.Add(context.ShowFooterLabel);
			context.StoryBoard.PlayWithDispose();
			// The background startup is queued right after PlayWithDispose is called.
			VXNAsync.AsyncExecuter(RunBackgroundStartup);
		}

		private void OnTabSelectionChanged(object sender, EventArgs e)
		{
			// MinifyInput runs only when the selected tab index equals the embedded value, so the
			// output is refreshed when that tab is chosen.
			if (tabNavigator.SelectedIndex == EmbeddedArrays.GetInt(1))
			{
				MinifyInput();
			}
		}

		private void OnMenuAutoHide(object sender, EventArgs e)
		{
			// Hides the menu only when it is showing, so calling it again does nothing.
			if (slideMenu.VisibleMenu)
			{
				slideMenu.HideMenu2();
			}
		}

		private void OnFilesDroppedOnDropPanel(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				ProcessFiles((string[])e.Data.GetData(DataFormats.FileDrop));
			}
		}

		private void OnDropPanelDragEnter(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Copy;
		}

		private void ShowMenuIfHidden(object sender, EventArgs e)
		{
			// This is the reverse of OnMenuAutoHide: the menu opens only when it is not already
			// visible.
			if (!slideMenu.VisibleMenu)
			{
				slideMenu.ShowMenu2();
			}
		}
	}
}
