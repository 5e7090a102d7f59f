/*
 * Binds the option checkboxes to the shared Config.Instance settings and tells the host about
 * changes through events. MenuPanel_Load copies each stored setting into its checkbox, then
 * shrinks the two section-heading fonts by a DPI-derived factor. Each checkbox handler writes its
 * new state straight back to Config. Handlers for the minify options (vxnCheckBox1, 5, 6, 7, 8)
 * also raise ChangeOptions. The transparency box raises TrasparentEffect, and the close button
 * raises CloseMenu.
 */
using HTMLminify.Properties;
using VXNFramework.Utilities;
using System;
using System.Drawing;
using System.Windows.Forms;
using VXNFramework.Controls.FormBasis.TextBox;
using App.Resources;

namespace HTMLminify
{
    public partial class MenuPanel : UserControl
    {
        public MenuPanel()
        {
            InitializeComponent();
        }

        public event EventHandler TrasparentEffect;
        private void MenuPanel_Load(object sender, EventArgs e)
        {
            this.vxnCheckBox4.Checked = Config.Instance.LatestPath;
            this.vxnCheckBox2.Checked = Config.Instance.TransparencyEffect;
            this.vxnCheckBox1.Checked = Config.Instance.PreserveComments;
            this.vxnCheckBox7.Checked = Config.Instance.EnableJavascriptOptimization;
            this.vxnCheckBox5.Checked = Config.Instance.PreserveServersidescript;
            this.vxnCheckBox6.Checked = Config.Instance.EnableCSSOptimization;
            this.vxnCheckBox8.Checked = Config.Instance.JavascriptObfuscation;
            this.vxnCheckBox3.Checked = Config.Instance.CreateBackup;
            this.SuspendLayout();
            // The Graphics object is only needed to read the screen DPI, and the using block
            // disposes it afterwards.
            using (Graphics graphics = this.CreateGraphics())
            {
                // The (int) cast truncates DpiX before the table offset is added. The resulting
                // factor divides the base font size on the next line, so a higher DPI gives a
                // smaller font.
                double dpiScale = ((int)graphics.DpiX + EmbeddedArrays.GetInt(8)) / EmbeddedArrays.GetDouble(0);
                Font baseFont = this.kryptonLabel2.Font;
                // This Font constructor keeps only the family name and the size, so the style
                // becomes Regular and the unit becomes Point. Both labels then share this single
                // Font instance.
                Font scaledFont = new Font(baseFont.Name, (float)(baseFont.Size * (EmbeddedArrays.GetDouble(2) / dpiScale)));
                this.kryptonLabel2.Font = scaledFont;
                this.kryptonLabel3.Font = scaledFont;
            }
            // For the Japanese UI language, two banner link URIs are set to empty strings.
            if (VXNGlobalizationUtil.getLangCd() == VXNGlobalizationUtil.LANG_JP)
            {
                this.romeolightBanner1.FileBugUri = "";
                this.romeolightBanner1.VoralentUri = "";
            }
            this.ResumeLayout();
        }

        public void PanelShown()
        {
            romeolightBanner1.ShowIcons();
            if (flag1 == false)
            {
                flag1 = true;
            }
        }

        public event EventHandler ChangeOptions;

        /// <summary>
        /// Raises ChangeOptions only when a handler is attached. It is called solely by the
        /// minify-option handlers, not by those for vxnCheckBox2, 3 or 4.
        /// </summary>
        protected void OnChangeOptions()
        {
            if (ChangeOptions != null)
                ChangeOptions(this, EventArgs.Empty);
        }
        private void vxnCheckBox4_CheckStatusChanged(object sender, EventArgs e)
        {
            Config.Instance.LatestPath = vxnCheckBox4.Checked;
        }

        private void vxnCheckBox2_CheckStatusChanged(object sender, EventArgs e)
        {
            // Config is updated before the event is raised, so a TrasparentEffect handler that
            // reads TransparencyEffect sees the new value.
            Config.Instance.TransparencyEffect = vxnCheckBox2.Checked;

            if (TrasparentEffect != null)
            {
                TrasparentEffect(this, EventArgs.Empty);
            }
        }

        private bool flag1 = false;

        private void vxnCheckBox3_CheckStatusChanged(object sender, EventArgs e)
        {
            Config.Instance.CreateBackup = vxnCheckBox3.Checked;
        }
        public event EventHandler CloseMenu;
        /// <summary>
        /// The panel does not hide itself. Closing it is left to whatever subscribes to CloseMenu.
        /// </summary>
        private void vxnImageButton1_Click(object sender, System.EventArgs e)
        {
            if (CloseMenu != null)
            {
                CloseMenu(this, EventArgs.Empty);
            }
        }

        private void vxnCheckBox1_CheckStatusChanged(object sender, EventArgs e)
        {
            Config.Instance.PreserveComments = vxnCheckBox1.Checked;
            OnChangeOptions();
        }

        private void vxnCheckBox7_CheckStatusChanged(object sender, EventArgs e)
        {
            Config.Instance.EnableJavascriptOptimization = vxnCheckBox7.Checked;
            // vxnCheckBox8 is usable only while vxnCheckBox7 is checked. Disabling it leaves both
            // its Checked state and its stored Config value unchanged.
            vxnCheckBox8.Enabled = vxnCheckBox7.Checked;
            OnChangeOptions();
        }

        private void vxnCheckBox8_CheckStatusChanged(object sender, EventArgs e)
        {
            Config.Instance.JavascriptObfuscation = vxnCheckBox8.Checked;
            OnChangeOptions();
        }

        private void vxnCheckBox6_CheckStatusChanged(object sender, EventArgs e)
        {
            Config.Instance.EnableCSSOptimization = vxnCheckBox6.Checked;
            OnChangeOptions();
        }

        private void vxnCheckBox5_CheckStatusChanged(object sender, EventArgs e)
        {
            Config.Instance.PreserveServersidescript = vxnCheckBox5.Checked;
            OnChangeOptions();
        }
    }
}
