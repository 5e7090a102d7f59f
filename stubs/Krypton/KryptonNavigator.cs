// Stand-in for the ComponentFactory.Krypton.Navigator library (not available here).
// KryptonNavigator hosts a docked Windows Forms TabControl with one tab per KryptonPage; the page
// (a Panel) fills its tab and its Text is the tab title. SelectedPageChanged is raised once for
// every change of the selected tab, whether a user clicked a tab or code set SelectedIndex.
// Bar, button and state settings are held only. Enum numbering is this replacement's own.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Navigator
{
	public enum ButtonOrientation { Auto, FixedTop, FixedBottom, FixedLeft, FixedRight }
	public enum BarItemSizing { Individual, SameHeight, SameWidth, SameWidthAndHeight }
	public enum TabBorderStyle { Square, Rounded, Sloped }
	public enum TabStyle { Standard, Low, High, Flat }
	public enum ButtonDisplayLogic { None, Context, NextPrevious }
	public enum CloseButtonAction { None, RemovePage, HidePage }
	public enum ButtonDisplay { Logic, Hide, ShowDisabled, ShowEnabled }

	public class NavigatorBar
	{
		public int BarMinimumHeight { get; set; }
		public Size ItemMaximumSize { get; set; }
		public Size ItemMinimumSize { get; set; }
		public ButtonOrientation ItemOrientation { get; set; }
		public BarItemSizing ItemSizing { get; set; }
		public TabBorderStyle TabBorderStyle { get; set; }
		public TabStyle TabStyle { get; set; }
	}

	public class NavigatorButton
	{
		public ButtonDisplayLogic ButtonDisplayLogic { get; set; }
		public CloseButtonAction CloseButtonAction { get; set; }
		public ButtonDisplay CloseButtonDisplay { get; set; }
		public ButtonDisplay NextButtonDisplay { get; set; }
		public ButtonDisplay PreviousButtonDisplay { get; set; }
	}

	public class PaletteNavigatorRedirect
	{
		public PaletteBorder BorderEdge { get; } = new PaletteBorder();
		public PaletteDoubleRedirect HeaderGroup { get; } = new PaletteDoubleRedirect();
		public PaletteTriple Tab { get; } = new PaletteTripleRedirect();
	}

	/// <summary>One page of the navigator: a panel that fills its tab; Text is the tab title.</summary>
	public class KryptonPage : Panel, ISupportInitialize
	{
		public Size AutoHiddenSlideSize { get; set; }
		public int Flags { get; set; }
		public bool LastVisibleSet { get; set; }
		public string UniqueName { get; set; } = "";

		public void BeginInit() { }
		public void EndInit() { }

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (Parent is TabPage tab)
				tab.Text = Text;
		}
	}

	/// <summary>The navigator's pages; each change is mirrored in the hosted TabControl.</summary>
	public class KryptonPageCollection : TypedCollection<KryptonPage>
	{
		private readonly KryptonNavigator owner;
		internal KryptonPageCollection(KryptonNavigator owner) { this.owner = owner; }

		protected override void InsertItem(int index, KryptonPage item)
		{
			base.InsertItem(index, item);
			owner.InsertTab(index, item);
		}
	}

	public class KryptonNavigator : VisualControlBase, ISupportInitialize
	{
		private readonly TabControl tabs = new TabControl();
		private int lastIndex = -1;

		public KryptonNavigator()
		{
			Pages = new KryptonPageCollection(this);
			tabs.Dock = DockStyle.Fill;
			tabs.SelectedIndexChanged += (s, e) => CheckSelection();
			Controls.Add(tabs);
		}

		/// <summary>Raised whenever the selected page changes, by a click on a tab or by code.</summary>
		public event EventHandler SelectedPageChanged;

		public KryptonPageCollection Pages { get; }
		public NavigatorBar Bar { get; } = new NavigatorBar();
		public NavigatorButton Button { get; } = new NavigatorButton();
		public PaletteNavigatorRedirect StateCommon { get; } = new PaletteNavigatorRedirect();
		public bool AllowPageReorder { get; set; }
		public bool AllowTabFocus { get { return tabs.TabStop; } set { tabs.TabStop = value; } }

		public int SelectedIndex
		{
			get { return tabs.SelectedIndex; }
			set
			{
				tabs.SelectedIndex = value;
				CheckSelection();
			}
		}

		public void BeginInit() { }
		public void EndInit() { }

		protected virtual void OnSelectedPageChanged(EventArgs e)
		{
			SelectedPageChanged?.Invoke(this, e);
		}

		private void CheckSelection()
		{
			int index = tabs.SelectedIndex;
			if (index == lastIndex)
				return;
			lastIndex = index;
			OnSelectedPageChanged(EventArgs.Empty);
		}

		internal void InsertTab(int index, KryptonPage page)
		{
			TabPage tab = new TabPage(page.Text);
			page.Dock = DockStyle.Fill;
			tab.Controls.Add(page);
			tabs.TabPages.Insert(index, tab);
			CheckSelection();
		}
	}
}
