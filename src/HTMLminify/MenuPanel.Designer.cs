namespace HTMLminify
{
    partial class MenuPanel
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MenuPanel));
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.vxnCheckBox4 = new VXNFramework.Controls.FormBasis.Checkbox.VXNCheckBox();
            this.vxnCheckBox5 = new VXNFramework.Controls.FormBasis.Checkbox.VXNCheckBox();
            this.vxnCheckBox7 = new VXNFramework.Controls.FormBasis.Checkbox.VXNCheckBox();
            this.vxnCheckBox8 = new VXNFramework.Controls.FormBasis.Checkbox.VXNCheckBox();
            this.vxnCheckBox6 = new VXNFramework.Controls.FormBasis.Checkbox.VXNCheckBox();
            this.vxnCheckBox1 = new VXNFramework.Controls.FormBasis.Checkbox.VXNCheckBox();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.vxnImageButton1 = new VXNFramework.Controls.FormBasis.Button.VXNImageButton();
            this.vxnAutoScaleLabel2 = new VXNFramework.Controls.FormBasis.TextBox.VXNAutoScaleLabel();
            this.vxnAutoScaleLabel1 = new VXNFramework.Controls.FormBasis.TextBox.VXNAutoScaleLabel();
            this.tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.vxnCheckBox3 = new VXNFramework.Controls.FormBasis.Checkbox.VXNCheckBox();
            this.vxnCheckBox2 = new VXNFramework.Controls.FormBasis.Checkbox.VXNCheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.romeolightBanner1 = new VXNFramework.Controls.FormBasis.Panel.RomeolightBanner();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonLabel3
            // 
            resources.ApplyResources(this.kryptonLabel3, "kryptonLabel3");
            this.kryptonLabel3.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(17)))), ((int)(((byte)(18)))));
            this.kryptonLabel3.StateCommon.ShortText.Font = new System.Drawing.Font(App.Resources.ResourceStrings.LookupString(33338), App.Resources.EmbeddedArrays.GetFloat(2), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Values.Text = resources.GetString("kryptonLabel3.Values.Text");
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(24)))), ((int)(((byte)(26)))));
            this.panel2.Controls.Add(this.vxnCheckBox3);
            this.panel2.Controls.Add(this.vxnCheckBox2);
            this.panel2.Controls.Add(this.kryptonLabel3);
            this.panel2.Controls.Add(this.vxnCheckBox4);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // vxnCheckBox4
            // 
            this.vxnCheckBox4.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            resources.ApplyResources(this.vxnCheckBox4, "vxnCheckBox4");
            this.vxnCheckBox4.CausesValidation = false;
            this.vxnCheckBox4.DisabledColor = System.Drawing.Color.DimGray;
            this.vxnCheckBox4.ForeColor = System.Drawing.Color.White;
            this.vxnCheckBox4.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(17)))), ((int)(((byte)(18)))));
            this.vxnCheckBox4.Name = "vxnCheckBox4";
            this.tooltip.SetToolTip(this.vxnCheckBox4, resources.GetString("vxnCheckBox4.ToolTip"));
            this.vxnCheckBox4.CheckStatusChanged += new System.EventHandler(this.vxnCheckBox4_CheckStatusChanged);
            // 
            // vxnCheckBox5
            // 
            this.vxnCheckBox5.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            resources.ApplyResources(this.vxnCheckBox5, "vxnCheckBox5");
            this.vxnCheckBox5.CausesValidation = false;
            this.vxnCheckBox5.DisabledColor = System.Drawing.Color.DimGray;
            this.vxnCheckBox5.ForeColor = System.Drawing.Color.White;
            this.vxnCheckBox5.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(17)))), ((int)(((byte)(18)))));
            this.vxnCheckBox5.Name = "vxnCheckBox5";
            this.vxnCheckBox5.CheckStatusChanged += new System.EventHandler(this.vxnCheckBox5_CheckStatusChanged);
            // 
            // vxnCheckBox7
            // 
            this.vxnCheckBox7.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            resources.ApplyResources(this.vxnCheckBox7, "vxnCheckBox7");
            this.vxnCheckBox7.CausesValidation = false;
            this.vxnCheckBox7.DisabledColor = System.Drawing.Color.DimGray;
            this.vxnCheckBox7.ForeColor = System.Drawing.Color.White;
            this.vxnCheckBox7.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(17)))), ((int)(((byte)(18)))));
            this.vxnCheckBox7.Name = "vxnCheckBox7";
            this.vxnCheckBox7.CheckStatusChanged += new System.EventHandler(this.vxnCheckBox7_CheckStatusChanged);
            // 
            // vxnCheckBox8
            // 
            this.vxnCheckBox8.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            resources.ApplyResources(this.vxnCheckBox8, "vxnCheckBox8");
            this.vxnCheckBox8.CausesValidation = false;
            this.vxnCheckBox8.DisabledColor = System.Drawing.Color.DimGray;
            this.vxnCheckBox8.ForeColor = System.Drawing.Color.White;
            this.vxnCheckBox8.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(17)))), ((int)(((byte)(18)))));
            this.vxnCheckBox8.Name = "vxnCheckBox8";
            this.vxnCheckBox8.CheckStatusChanged += new System.EventHandler(this.vxnCheckBox8_CheckStatusChanged);
            // 
            // vxnCheckBox6
            // 
            this.vxnCheckBox6.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            resources.ApplyResources(this.vxnCheckBox6, "vxnCheckBox6");
            this.vxnCheckBox6.CausesValidation = false;
            this.vxnCheckBox6.DisabledColor = System.Drawing.Color.DimGray;
            this.vxnCheckBox6.ForeColor = System.Drawing.Color.White;
            this.vxnCheckBox6.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(17)))), ((int)(((byte)(18)))));
            this.vxnCheckBox6.Name = "vxnCheckBox6";
            this.vxnCheckBox6.CheckStatusChanged += new System.EventHandler(this.vxnCheckBox6_CheckStatusChanged);
            // 
            // vxnCheckBox1
            // 
            this.vxnCheckBox1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            resources.ApplyResources(this.vxnCheckBox1, "vxnCheckBox1");
            this.vxnCheckBox1.CausesValidation = false;
            this.vxnCheckBox1.DisabledColor = System.Drawing.Color.DimGray;
            this.vxnCheckBox1.ForeColor = System.Drawing.Color.White;
            this.vxnCheckBox1.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(17)))), ((int)(((byte)(18)))));
            this.vxnCheckBox1.Name = "vxnCheckBox1";
            this.tooltip.SetToolTip(this.vxnCheckBox1, resources.GetString("vxnCheckBox1.ToolTip"));
            this.vxnCheckBox1.CheckStatusChanged += new System.EventHandler(this.vxnCheckBox1_CheckStatusChanged);
            // 
            // kryptonLabel2
            // 
            resources.ApplyResources(this.kryptonLabel2, "kryptonLabel2");
            this.kryptonLabel2.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(17)))), ((int)(((byte)(18)))));
            this.kryptonLabel2.StateCommon.ShortText.Font = new System.Drawing.Font(App.Resources.ResourceStrings.LookupString(33338), App.Resources.EmbeddedArrays.GetFloat(2), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Values.Text = resources.GetString("kryptonLabel2.Values.Text");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(22)))), ((int)(((byte)(23)))));
            this.panel1.Controls.Add(this.vxnCheckBox5);
            this.panel1.Controls.Add(this.vxnCheckBox1);
            this.panel1.Controls.Add(this.vxnCheckBox7);
            this.panel1.Controls.Add(this.vxnCheckBox8);
            this.panel1.Controls.Add(this.kryptonLabel2);
            this.panel1.Controls.Add(this.vxnCheckBox6);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // vxnImageButton1
            // 
            resources.ApplyResources(this.vxnImageButton1, "vxnImageButton1");
            this.vxnImageButton1.EnableAutoGrayScale = false;
            this.vxnImageButton1.MouseDownStateImage = global::HTMLminify.Properties.Resources.close_button_down;
            this.vxnImageButton1.MouseDownStateImage2ND = ((System.Drawing.Image)(resources.GetObject("vxnImageButton1.MouseDownStateImage2ND")));
            this.vxnImageButton1.MouseNormalStateImage = global::HTMLminify.Properties.Resources.close_button_normal;
            this.vxnImageButton1.MouseNormalStateImage2ND = ((System.Drawing.Image)(resources.GetObject("vxnImageButton1.MouseNormalStateImage2ND")));
            this.vxnImageButton1.MouseOverStateImage = global::HTMLminify.Properties.Resources.close_button_over;
            this.vxnImageButton1.MouseOverStateImage2ND = ((System.Drawing.Image)(resources.GetObject("vxnImageButton1.MouseOverStateImage2ND")));
            this.vxnImageButton1.Name = "vxnImageButton1";
            this.vxnImageButton1.BackColor = System.Drawing.Color.Transparent;
            this.tooltip.SetToolTip(this.vxnImageButton1, resources.GetString("vxnImageButton1.ToolTip"));
            this.vxnImageButton1.Click += new System.EventHandler(this.vxnImageButton1_Click);
            // 
            // vxnAutoScaleLabel2
            // 
            resources.ApplyResources(this.vxnAutoScaleLabel2, "vxnAutoScaleLabel2");
            this.vxnAutoScaleLabel2.ForeColor = System.Drawing.Color.Silver;
            this.vxnAutoScaleLabel2.Name = "vxnAutoScaleLabel2";
            // 
            // vxnAutoScaleLabel1
            // 
            resources.ApplyResources(this.vxnAutoScaleLabel1, "vxnAutoScaleLabel1");
            this.vxnAutoScaleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(17)))), ((int)(((byte)(18)))));
            this.vxnAutoScaleLabel1.Name = "vxnAutoScaleLabel1";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(22)))), ((int)(((byte)(23)))));
            this.panel3.Controls.Add(this.vxnImageButton1);
            this.panel3.Controls.Add(this.vxnAutoScaleLabel2);
            this.panel3.Controls.Add(this.vxnAutoScaleLabel1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // vxnCheckBox3
            // 
            this.vxnCheckBox3.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            resources.ApplyResources(this.vxnCheckBox3, "vxnCheckBox3");
            this.vxnCheckBox3.CausesValidation = false;
            this.vxnCheckBox3.DisabledColor = System.Drawing.Color.DimGray;
            this.vxnCheckBox3.ForeColor = System.Drawing.Color.White;
            this.vxnCheckBox3.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(17)))), ((int)(((byte)(18)))));
            this.vxnCheckBox3.Name = "vxnCheckBox3";
            this.tooltip.SetToolTip(this.vxnCheckBox3, resources.GetString("vxnCheckBox3.ToolTip"));
            this.vxnCheckBox3.CheckStatusChanged += new System.EventHandler(this.vxnCheckBox3_CheckStatusChanged);
            // 
            // vxnCheckBox2
            // 
            this.vxnCheckBox2.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            resources.ApplyResources(this.vxnCheckBox2, "vxnCheckBox2");
            this.vxnCheckBox2.CausesValidation = false;
            this.vxnCheckBox2.DisabledColor = System.Drawing.Color.DimGray;
            this.vxnCheckBox2.ForeColor = System.Drawing.Color.White;
            this.vxnCheckBox2.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(17)))), ((int)(((byte)(18)))));
            this.vxnCheckBox2.Name = "vxnCheckBox2";
            this.tooltip.SetToolTip(this.vxnCheckBox2, resources.GetString("vxnCheckBox2.ToolTip"));
            this.vxnCheckBox2.CheckStatusChanged += new System.EventHandler(this.vxnCheckBox2_CheckStatusChanged);
            // 
            // romeolightBanner1
            // 
            this.romeolightBanner1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(33)))));
            resources.ApplyResources(this.romeolightBanner1, "romeolightBanner1");
            this.romeolightBanner1.FacebookUri = "https://www.facebook.com/examplevendor";
            this.romeolightBanner1.GooglePlusUri = "https://plus.google.com/+ExampleVendor";
            this.romeolightBanner1.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(17)))), ((int)(((byte)(18)))));
            this.romeolightBanner1.Name = "romeolightBanner1";
            this.romeolightBanner1.TwitterUri = "https://twitter.com/ExampleVendor";
            // 
            // MenuPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(35)))));
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.romeolightBanner1);
            this.Controls.Add(this.panel3);
            this.DoubleBuffered = true;
            this.Name = "MenuPanel";
            this.Load += new System.EventHandler(this.MenuPanel_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private System.Windows.Forms.Panel panel2;
        private VXNFramework.Controls.FormBasis.Checkbox.VXNCheckBox vxnCheckBox1;
        private VXNFramework.Controls.FormBasis.Checkbox.VXNCheckBox vxnCheckBox4;
        private VXNFramework.Controls.FormBasis.Checkbox.VXNCheckBox vxnCheckBox5;
        private VXNFramework.Controls.FormBasis.Checkbox.VXNCheckBox vxnCheckBox7;
        private VXNFramework.Controls.FormBasis.Checkbox.VXNCheckBox vxnCheckBox8;
        private VXNFramework.Controls.FormBasis.Checkbox.VXNCheckBox vxnCheckBox6;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private VXNFramework.Controls.FormBasis.TextBox.VXNAutoScaleLabel vxnAutoScaleLabel1;
        private VXNFramework.Controls.FormBasis.Panel.RomeolightBanner romeolightBanner1;
        private VXNFramework.Controls.FormBasis.Checkbox.VXNCheckBox vxnCheckBox2;
        private VXNFramework.Controls.FormBasis.Button.VXNImageButton vxnImageButton1;
        private VXNFramework.Controls.FormBasis.TextBox.VXNAutoScaleLabel vxnAutoScaleLabel2;
        private VXNFramework.Controls.FormBasis.Checkbox.VXNCheckBox vxnCheckBox3;
        private System.Windows.Forms.ToolTip tooltip;
    }
}
