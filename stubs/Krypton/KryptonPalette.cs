// Stand-in for the ComponentFactory.Krypton.Toolkit theme library (not available here).
// The palette, the manager and the Palette* state objects below only hold the values the program
// sets on them; they paint nothing. A few controls in KryptonControls.cs read some of the values
// (back colour, text colour and font) and apply them through a Changed notice.
// Enum numbering is this replacement's own; only the names the program needs exist.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public enum InheritBool { Inherit, True, False }
	[Flags]
	public enum PaletteDrawBorders { Inherit = -1, None = 0, Top = 1, Bottom = 2, Left = 4, Right = 8, All = 15 }
	public enum PaletteMode { Global, SystemTheme, Custom }
	public enum PaletteModeManager { SystemTheme, Custom }
	public enum PaletteRelativeAlign { Near, Center, Far, Inherit }
	public enum PaletteBackStyle { Panel, Grid, Control }
	public enum PaletteColorStyle { Inherit, Solid, Linear }
	public enum PaletteImageEffect { Inherit, Normal, Disabled }
	public enum RendererMode { Inherit, SystemTheme, Custom }

	/// <summary>Base of the state objects: raises Changed when a value a control shows is set.</summary>
	public abstract class PaletteValues
	{
		/// <summary>
		/// Only the Color1 setters of PaletteBack and PaletteContentText and the Font setter of
		/// PaletteContentText raise this, and they raise it even when the value is unchanged.
		/// Krypton's own palette objects request a repaint whenever any value they hold actually
		/// changes.
		/// </summary>
		public event EventHandler Changed;
		protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
	}

	public class PaletteBack : PaletteValues
	{
		private Color color1 = Color.Empty;
		public Color Color1 { get { return color1; } set { color1 = value; OnChanged(); } }
		public Color Color2 { get; set; } = Color.Empty;
		public PaletteColorStyle ColorStyle { get; set; }
		public InheritBool Draw { get; set; }
	}

	public class PaletteBorder : PaletteBack
	{
		public PaletteDrawBorders DrawBorders { get; set; } = PaletteDrawBorders.Inherit;
		public int Width { get; set; } = -1;
		public int Rounding { get; set; } = -1;
	}

	public class PaletteContentText : PaletteValues
	{
		private Color color1 = Color.Empty;
		private Font font;
		public Color Color1 { get { return color1; } set { color1 = value; OnChanged(); } }
		public Color Color2 { get; set; } = Color.Empty;
		public Font Font { get { return font; } set { font = value; OnChanged(); } }
		public PaletteRelativeAlign TextH { get; set; } = PaletteRelativeAlign.Inherit;
	}

	public class PaletteContentImage
	{
		public PaletteImageEffect Effect { get; set; }
		public PaletteRelativeAlign ImageH { get; set; } = PaletteRelativeAlign.Inherit;
	}

	public class PaletteContent
	{
		public PaletteContentText ShortText { get; } = new PaletteContentText();
		public PaletteContentText LongText { get; } = new PaletteContentText();
		public PaletteContentImage Image { get; } = new PaletteContentImage();
		public Padding Padding { get; set; } = new Padding(-1);
		public int AdjacentGap { get; set; } = -1;
	}

	/// <summary>Back, border and content of one state; used by every styled state in this replacement.</summary>
	public class PaletteTriple
	{
		public PaletteBack Back { get; } = new PaletteBack();
		public PaletteBorder Border { get; } = new PaletteBorder();
		public PaletteContent Content { get; } = new PaletteContent();
	}

	/// <summary>Every triple handed out is one of these, so casts to it succeed.</summary>
	public class PaletteTripleRedirect : PaletteTriple { }

	public class PaletteDoubleRedirect
	{
		public PaletteBack Back { get; } = new PaletteBack();
		public PaletteBorder Border { get; } = new PaletteBorder();
	}

	/// <summary>A form's common state: its caption header and whether headers overlay the client.</summary>
	public class PaletteFormRedirect
	{
		public PaletteTriple Header { get; } = new PaletteTripleRedirect();
		public InheritBool OverlayHeaders { get; set; }
	}

	public class PaletteDataGridViewContentStates
	{
		public Color Color1 { get; set; } = Color.Empty;
		public Font Font { get; set; }
	}

	public class PaletteDataGridViewTripleRedirect
	{
		public PaletteBack Back { get; } = new PaletteBack();
		public PaletteBorder Border { get; } = new PaletteBorder();
		public PaletteDataGridViewContentStates Content { get; } = new PaletteDataGridViewContentStates();
	}

	public class PaletteDataGridViewRedirect
	{
		public PaletteBack Background { get; } = new PaletteBack();
		public PaletteBackStyle BackStyle { get; set; }
		public PaletteDataGridViewTripleRedirect DataCell { get; } = new PaletteDataGridViewTripleRedirect();
		public PaletteDataGridViewTripleRedirect HeaderColumn { get; } = new PaletteDataGridViewTripleRedirect();
	}

	/// <summary>A list with AddRange; the navigator's page list derives from it.</summary>
	public class TypedCollection<T> : Collection<T>
	{
		public void AddRange(IEnumerable<T> items)
		{
			foreach (T item in items)
				Add(item);
		}
	}

	/// <summary>The states of one palette style (button, form, header, input, tab...).</summary>
	public class KryptonPaletteStyle
	{
		/// <summary>
		/// Every style here exposes the same ten states, all as plain triples. Krypton gives each
		/// style only the states that fit it, such as common, active and inactive for a form, and
		/// uses other state types for some of them.
		/// </summary>
		public PaletteTriple StateCommon { get; } = new PaletteTripleRedirect();
		public PaletteTriple StateNormal { get; } = new PaletteTripleRedirect();
		public PaletteTriple StateDisabled { get; } = new PaletteTripleRedirect();
		public PaletteTriple StatePressed { get; } = new PaletteTripleRedirect();
		public PaletteTriple StateTracking { get; } = new PaletteTripleRedirect();
		public PaletteTriple StateSelected { get; } = new PaletteTripleRedirect();
		public PaletteTriple StateActive { get; } = new PaletteTripleRedirect();
		public PaletteTriple StateInactive { get; } = new PaletteTripleRedirect();
		public PaletteTriple StateCheckedPressed { get; } = new PaletteTripleRedirect();
		public PaletteTriple OverrideDefault { get; } = new PaletteTripleRedirect();
	}

	public class KryptonPaletteButtonStyles
	{
		public KryptonPaletteStyle ButtonCommon { get; } = new KryptonPaletteStyle();
		public KryptonPaletteStyle ButtonButtonSpec { get; } = new KryptonPaletteStyle();
		public KryptonPaletteStyle ButtonForm { get; } = new KryptonPaletteStyle();
		public KryptonPaletteStyle ButtonFormClose { get; } = new KryptonPaletteStyle();
		public KryptonPaletteStyle ButtonInputControl { get; } = new KryptonPaletteStyle();
	}

	public class KryptonPaletteFormStyles
	{
		public KryptonPaletteStyle FormCommon { get; } = new KryptonPaletteStyle();
		public KryptonPaletteStyle FormMain { get; } = new KryptonPaletteStyle();
	}

	public class KryptonPaletteHeaderStyles
	{
		public KryptonPaletteStyle HeaderCommon { get; } = new KryptonPaletteStyle();
	}

	public class KryptonPaletteInputControlStyles
	{
		public KryptonPaletteStyle InputControlCommon { get; } = new KryptonPaletteStyle();
		public KryptonPaletteStyle InputControlStandalone { get; } = new KryptonPaletteStyle();
	}

	public class KryptonPaletteTabStyles
	{
		public KryptonPaletteStyle TabCommon { get; } = new KryptonPaletteStyle();
	}

	public class KryptonPalettePanel
	{
		public PaletteBack StateCommon { get; } = new PaletteBack();
	}

	public class KryptonPalettePanelStyles
	{
		public KryptonPalettePanel PanelClient { get; } = new KryptonPalettePanel();
	}

	public class KryptonPaletteMenu
	{
		public Color MenuBorder { get; set; }
	}

	public class KryptonPaletteMenuStrip
	{
		public Font MenuStripFont { get; set; }
		public Color MenuStripGradientBegin { get; set; }
		public Color MenuStripGradientEnd { get; set; }
		public Color MenuStripText { get; set; }
	}

	public class KryptonPaletteStatusStrip
	{
		public Font StatusStripFont { get; set; }
		public Color StatusStripGradientBegin { get; set; }
		public Color StatusStripGradientEnd { get; set; }
		public Color StatusStripText { get; set; }
	}

	public class KryptonPaletteToolMenuStatus
	{
		public KryptonPaletteMenu Menu { get; } = new KryptonPaletteMenu();
		public KryptonPaletteMenuStrip MenuStrip { get; } = new KryptonPaletteMenuStrip();
		public KryptonPaletteStatusStrip StatusStrip { get; } = new KryptonPaletteStatusStrip();
	}

	/// <summary>Theme holder: keeps every style value set on it.</summary>
	public class KryptonPalette : Component
	{
		public KryptonPalette(IContainer container)
		{
			container?.Add(this);
		}

		public PaletteMode BasePaletteMode { get; set; }
		public RendererMode BaseRenderMode { get; set; }
		public KryptonPaletteButtonStyles ButtonStyles { get; } = new KryptonPaletteButtonStyles();
		public KryptonPaletteFormStyles FormStyles { get; } = new KryptonPaletteFormStyles();
		public KryptonPaletteHeaderStyles HeaderStyles { get; } = new KryptonPaletteHeaderStyles();
		public KryptonPaletteInputControlStyles InputControlStyles { get; } = new KryptonPaletteInputControlStyles();
		public KryptonPalettePanelStyles PanelStyles { get; } = new KryptonPalettePanelStyles();
		public KryptonPaletteTabStyles TabStyles { get; } = new KryptonPaletteTabStyles();
		public KryptonPaletteStyle Common { get; } = new KryptonPaletteStyle();
		public KryptonPaletteToolMenuStatus ToolMenuStatus { get; } = new KryptonPaletteToolMenuStatus();
	}

	/// <summary>Holds the palette chosen for the whole program.</summary>
	public class KryptonManager : Component
	{
		public KryptonManager(IContainer container)
		{
			container?.Add(this);
		}

		/// <summary>
		/// Setting this restyles nothing in this stub. In Krypton, with the manager in custom mode,
		/// the global palette restyles every control whose PaletteMode is Global.
		/// </summary>
		public KryptonPalette GlobalPalette { get; set; }
		public PaletteModeManager GlobalPaletteMode { get; set; }
	}
}
