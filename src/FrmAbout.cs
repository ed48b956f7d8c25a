/*
 * Shows a fixed-size About dialog laid out in InitializeComponent. On Load it writes the running
 * product version and fills the license labels with either fixed demo text or lines from
 * GlobalFunctions.GetLicenceText, depending on SmithGlobals.DemoVersion. The OK button closes the
 * dialog and the two link labels pass their targets to the shell. GetNetFXVersion is a separate
 * static helper that inspects an assembly's references.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System;
using System.Reflection;
using System.Security.Cryptography;
using DevComponents.DotNetBar;

namespace SmithChart
{
	public class FrmAbout : Form
	{
        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private LabelX labelX1;
        private PictureBox pictureBox1;
        private LabelX labelX2;
        private LabelX labelX3;
        private LabelX labelX4;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
        private LabelX labelX8;
        private LabelX labelX9;
        private LabelX labelX10;
        private LabelX labelX11;
        private LabelX labelX12;
        private LabelX labelX13;
        private LabelX labelX14;
        private LabelX labelX5;


        public FrmAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        private void About_Load(object sender, EventArgs e)
        {
            labelX5.Text = "Current assembly version: " + Application.ProductVersion;
            if (SmithGlobals.DemoVersion)
            {
                // These texts replace the designer's placeholder values such as l1 and l3.
                labelX8.Text = "Demo version";
                labelX12.Text = "No valid license.";
                labelX9.Text = "You have full capabilities, except:";
                labelX10.Text = "- Only 5 datapoints and 5 elements.";
                labelX11.Text = "- No save project or netlist.";
                labelX13.Text = "To obtain a license please contact:";
            }
            else
            {
                labelX8.Text = "Licensed version";
                labelX12.Text = "This version of Smith is licensed to:";
                // GetLicenceText is called once per line, so it must return at least three items,
                // and each item is converted with ToString.
                labelX9.Text = (GlobalFunctions.GetLicenceText()[0]).ToString();
                labelX10.Text = (GlobalFunctions.GetLicenceText()[1]).ToString();
                labelX11.Text = (GlobalFunctions.GetLicenceText()[2]).ToString();
                labelX13.Text = "";
            }

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();

        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start with a link string opens it through the shell's default handler rather
            // than running a program.
            Process.Start("http://www.author-site.example");
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("mailto:contact@author-site.example");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        public static Version GetNetFXVersion(Assembly assembly)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }

            Version maxVersion = new Version(1, 0);

            foreach (AssemblyName referenced in assembly.GetReferencedAssemblies())
            {
                Assembly refAssm = null;
                try
                {
                    // Loading can fail for references not found on this machine; those are
                    // skipped, and the ones that load stay loaded in the current domain.
                    refAssm = Assembly.Load(referenced);
                }
                catch
                {
                    //EAT all 
                    continue;
                }

                if (refAssm != null)
                {
                    // Find out if we're dealing with a .Net Assembly
                    AssemblyProductAttribute[] attributes =
                            (AssemblyProductAttribute[])refAssm.GetCustomAttributes(
                            typeof(AssemblyProductAttribute), false /* inherit */ );

                    // Only an exact product-name match counts, so other references are ignored;
                    // the version compared is the referenced one, not the loaded assembly's.
                    if (attributes.Length == 1)
                    {
                        if (attributes[0].Product == "Microsoft® .NET Framework")
                        {
                            if (referenced.Version > maxVersion)
                            {
                                maxVersion = referenced.Version;
                            }
                        }
                    }

                }
            }

            return maxVersion;
        } //getNetFXversion

        /// <summary>
        /// Designer layout: ControlBox is off, so the form has no title-bar buttons and OK is its
        /// close button, and the Font binding keeps the dialog's font in step with the FontGlobal
        /// setting as it changes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbout));
            this.btnOK = new System.Windows.Forms.Button();
            this.labelX1 = new LabelX();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelX2 = new LabelX();
            this.labelX3 = new LabelX();
            this.labelX4 = new LabelX();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.labelX8 = new LabelX();
            this.labelX9 = new LabelX();
            this.labelX10 = new LabelX();
            this.labelX11 = new LabelX();
            this.labelX12 = new LabelX();
            this.labelX13 = new LabelX();
            this.labelX14 = new LabelX();
            this.labelX5 = new LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(350, 471);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.Location = new System.Drawing.Point(94, 13);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 25);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "<b>Smith V4.1</b>";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(76, 54);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.Location = new System.Drawing.Point(94, 42);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(294, 42);
            this.labelX2.TabIndex = 3;
            this.labelX2.Text = "This software has been designed by Prof. Jane Doe and Dipl. Ing. J. Roe";
            this.labelX2.WordWrap = true;
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.Location = new System.Drawing.Point(94, 90);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(260, 37);
            this.labelX3.TabIndex = 4;
            this.labelX3.Text = "© 1995 – 2018 Example University of Applied Sciences";
            this.labelX3.WordWrap = true;
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.Location = new System.Drawing.Point(94, 304);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(177, 38);
            this.labelX4.TabIndex = 5;
            this.labelX4.Text = "Example University of Applied Sciences";
            this.labelX4.WordWrap = true;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(91, 424);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(108, 14);
            this.linkLabel1.TabIndex = 11;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "contact@author-site.example";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(91, 442);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(132, 14);
            this.linkLabel2.TabIndex = 12;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "www.author-site.example";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // labelX8
            // 
            this.labelX8.BackgroundStyle.Class = "";
            this.labelX8.Font = new System.Drawing.Font("Arial", 12F);
            this.labelX8.Location = new System.Drawing.Point(94, 134);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(163, 25);
            this.labelX8.TabIndex = 13;
            this.labelX8.Text = "<b>Demo version</b>";
            // 
            // labelX9
            // 
            this.labelX9.BackgroundStyle.Class = "";
            this.labelX9.Location = new System.Drawing.Point(94, 214);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(260, 17);
            this.labelX9.TabIndex = 14;
            this.labelX9.Text = "l1";
            this.labelX9.WordWrap = true;
            // 
            // labelX10
            // 
            this.labelX10.BackgroundStyle.Class = "";
            this.labelX10.Location = new System.Drawing.Point(94, 235);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(260, 17);
            this.labelX10.TabIndex = 15;
            this.labelX10.Text = "l2";
            this.labelX10.WordWrap = true;
            // 
            // labelX11
            // 
            this.labelX11.BackgroundStyle.Class = "";
            this.labelX11.Location = new System.Drawing.Point(94, 255);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(260, 17);
            this.labelX11.TabIndex = 16;
            this.labelX11.Text = "l3";
            this.labelX11.WordWrap = true;
            // 
            // labelX12
            // 
            this.labelX12.BackgroundStyle.Class = "";
            this.labelX12.Location = new System.Drawing.Point(94, 165);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(260, 17);
            this.labelX12.TabIndex = 17;
            this.labelX12.Text = "l1";
            this.labelX12.WordWrap = true;
            // 
            // labelX13
            // 
            this.labelX13.BackgroundStyle.Class = "";
            this.labelX13.Location = new System.Drawing.Point(94, 279);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(260, 17);
            this.labelX13.TabIndex = 18;
            this.labelX13.Text = "l3";
            this.labelX13.WordWrap = true;
            // 
            // labelX14
            // 
            this.labelX14.BackgroundStyle.Class = "";
            this.labelX14.Location = new System.Drawing.Point(94, 333);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(177, 22);
            this.labelX14.TabIndex = 19;
            this.labelX14.Text = "Prof. J. Doe";
            this.labelX14.WordWrap = true;
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.Class = "";
            this.labelX5.Location = new System.Drawing.Point(12, 499);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(294, 23);
            this.labelX5.TabIndex = 20;
            this.labelX5.WordWrap = true;
            // 
            // FrmAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 522);
            this.ControlBox = false;
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.labelX14);
            this.Controls.Add(this.labelX13);
            this.Controls.Add(this.labelX12);
            this.Controls.Add(this.labelX11);
            this.Controls.Add(this.labelX10);
            this.Controls.Add(this.labelX9);
            this.Controls.Add(this.labelX8);
            this.Controls.Add(this.linkLabel2);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.btnOK);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Font", global::Smith_Chart.Settings.Default, "FontGlobal", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = global::Smith_Chart.Settings.Default.FontGlobal;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmAbout";
            this.ShowInTaskbar = false;
            this.Text = "About";
            this.Load += new System.EventHandler(this.About_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
