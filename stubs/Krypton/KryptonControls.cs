// Stand-in for the ComponentFactory.Krypton.Toolkit controls (the library is not available here).
// Each Krypton control is the Windows Forms control it mirrors plus the members the program sets.
// Styling is mostly held, not drawn; panels apply their back colour, labels their text colour and
// font, and the grid its background colour, so the dark layout stays readable.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	/// <summary>The Values.Text of labels and buttons: the control's own Text.</summary>
	public class ContentValues
	{
		private readonly Control owner;
		public ContentValues(Control owner) { this.owner = owner; }
		public string Text { get { return owner.Text; } set { owner.Text = value; } }
	}

	/// <summary>Base of themed controls that take a palette (the navigator derives from it).</summary>
	public class VisualControlBase : Control
	{
		public KryptonPalette Palette { get; set; }
		public PaletteMode PaletteMode { get; set; }
	}

	public class KryptonForm : Form
	{
		public KryptonPalette Palette { get; set; }
		public PaletteMode PaletteMode { get; set; }
		public PaletteFormRedirect StateCommon { get; } = new PaletteFormRedirect();
	}

	public class KryptonPanel : Panel, ISupportInitialize
	{
		public KryptonPanel()
		{
			StateCommon.Changed += (s, e) => { if (!StateCommon.Color1.IsEmpty) BackColor = StateCommon.Color1; };
		}

		public PaletteBack StateCommon { get; } = new PaletteBack();
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class KryptonLabel : Label
	{
		public KryptonLabel()
		{
			AutoSize = true;
			Values = new ContentValues(this);
			StateCommon.ShortText.Changed += (s, e) =>
			{
				if (!StateCommon.ShortText.Color1.IsEmpty) ForeColor = StateCommon.ShortText.Color1;
				if (StateCommon.ShortText.Font != null) Font = StateCommon.ShortText.Font;
			};
		}

		public ContentValues Values { get; }
		public PaletteContent StateCommon { get; } = new PaletteContent();
	}

	public class KryptonButton : Button
	{
		public KryptonButton() { Values = new ContentValues(this); }

		public ContentValues Values { get; }
		public PaletteTriple StateCommon { get; } = new PaletteTripleRedirect();
	}

	public class KryptonTextBox : TextBox
	{
		public bool AlwaysActive { get; set; } = true;
		public PaletteTriple StateCommon { get; } = new PaletteTripleRedirect();
	}

	public class KryptonDataGridView : DataGridView
	{
		public KryptonDataGridView()
		{
			StateCommon.Background.Changed += (s, e) =>
			{
				if (!StateCommon.Background.Color1.IsEmpty) BackgroundColor = StateCommon.Background.Color1;
			};
		}

		public PaletteDataGridViewRedirect StateCommon { get; } = new PaletteDataGridViewRedirect();
		public bool HideOuterBorders { get; set; }
		public PaletteMode PaletteMode { get; set; }
	}

	public class KryptonDataGridViewTextBoxColumn : DataGridViewTextBoxColumn { }

	public class KryptonContextMenuItem : Component { }

	public class KryptonContextMenuItems : Component { }
}
