using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using StringTables;

namespace AppShell
{
    public class AboutForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_ProductName;
        private System.Windows.Forms.Label label_Subtitle;
        private System.Windows.Forms.Label Label_ByInfo;
        private System.Windows.Forms.Label label_Spacer1;
        private System.Windows.Forms.Label label_Notice1;
        private System.Windows.Forms.Label label_Notice2;
        private System.Windows.Forms.Label label_Notice3;
        private System.Windows.Forms.Label label_Spacer2;
        private System.Windows.Forms.Label label_Notice4;
        private System.Windows.Forms.Label label_Notice5;
        private System.Windows.Forms.Label label_Notice6;
        private System.Windows.Forms.Button button_close;
        private System.Windows.Forms.GroupBox groupBox_about;
        private System.Windows.Forms.LinkLabel linkLabel_homepage;
        private System.Windows.Forms.Label label_Contact3;
        private System.Windows.Forms.Label label_Contact2;
        private System.Windows.Forms.Label label_Contact1;
        private System.Windows.Forms.PictureBox pictureBox_logo;
        private System.Windows.Forms.Label label_Spacer3;
        private System.Windows.Forms.Label Label_LockDateValue;

        public AboutForm()
        {
            InitializeComponent();

            // Runs after InitializeComponent so it overwrites the designer text set for
            // Label_ByInfo.
            Label_ByInfo.Text = StringDecoder.Decode();
            string v = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            // The designer text of Label_LockDateValue is also replaced here, with the file
            // version of the running assembly between two table strings.
            Label_LockDateValue.Text = StringTable.GetString130() + v + StringTable.GetString131();
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void linkLabel_homepage_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // LinkVisited is set before Process.Start, so the link stays marked even when the
            // start fails.
            try
            {
                linkLabel_homepage.LinkVisited = true;
                Process.Start(StringTable.GetString49());
            }
            catch
            {
                MessageBox.Show(StringTable.GetString26());
            }
        }

        /// <summary>
        /// The components container is disposed only when disposing is true, never from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_ProductName = new System.Windows.Forms.Label();
            this.label_Subtitle = new System.Windows.Forms.Label();
            this.Label_ByInfo = new System.Windows.Forms.Label();
            this.label_Spacer1 = new System.Windows.Forms.Label();
            this.label_Notice1 = new System.Windows.Forms.Label();
            this.label_Notice2 = new System.Windows.Forms.Label();
            this.label_Notice3 = new System.Windows.Forms.Label();
            this.label_Spacer2 = new System.Windows.Forms.Label();
            this.label_Notice4 = new System.Windows.Forms.Label();
            this.label_Notice5 = new System.Windows.Forms.Label();
            this.label_Notice6 = new System.Windows.Forms.Label();
            this.button_close = new System.Windows.Forms.Button();
            this.groupBox_about = new System.Windows.Forms.GroupBox();
            this.Label_LockDateValue = new System.Windows.Forms.Label();
            this.label_Spacer3 = new System.Windows.Forms.Label();
            this.pictureBox_logo = new System.Windows.Forms.PictureBox();
            this.linkLabel_homepage = new System.Windows.Forms.LinkLabel();
            this.label_Contact3 = new System.Windows.Forms.Label();
            this.label_Contact2 = new System.Windows.Forms.Label();
            this.label_Contact1 = new System.Windows.Forms.Label();
            this.groupBox_about.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).BeginInit();
            this.SuspendLayout();
            // 
            // label_ProductName
            // 
            this.label_ProductName.AutoSize = true;
            this.label_ProductName.Location = new System.Drawing.Point(20, 27);
            this.label_ProductName.Name = StringTable.GetString12();
            this.label_ProductName.Size = new System.Drawing.Size(104, 15);
            this.label_ProductName.TabIndex = 0;
            this.label_ProductName.Text = StringTable.GetString29();
            // 
            // label_Subtitle
            // 
            this.label_Subtitle.AutoSize = true;
            this.label_Subtitle.Location = new System.Drawing.Point(20, 51);
            this.label_Subtitle.Name = StringTable.GetString10();
            this.label_Subtitle.Size = new System.Drawing.Size(82, 15);
            this.label_Subtitle.TabIndex = 1;
            this.label_Subtitle.Text = StringTable.GetString132();
            // 
            // Label_ByInfo
            // 
            this.Label_ByInfo.AutoSize = true;
            this.Label_ByInfo.Location = new System.Drawing.Point(20, 160);
            this.Label_ByInfo.Name = StringTable.GetString22();
            this.Label_ByInfo.Size = new System.Drawing.Size(52, 15);
            this.Label_ByInfo.TabIndex = 2;
            this.Label_ByInfo.Text = StringTable.GetString133();
            // 
            // label_Spacer1
            // 
            this.label_Spacer1.AutoSize = true;
            this.label_Spacer1.Location = new System.Drawing.Point(20, 280);
            this.label_Spacer1.Name = StringTable.GetString68();
            this.label_Spacer1.Size = new System.Drawing.Size(10, 15);
            this.label_Spacer1.TabIndex = 3;
            this.label_Spacer1.Text = StringTable.GetString86();
            this.label_Spacer1.Visible = false;
            // 
            // label_Notice1
            // 
            this.label_Notice1.AutoSize = true;
            this.label_Notice1.Location = new System.Drawing.Point(20, 304);
            this.label_Notice1.Name = StringTable.GetString66();
            this.label_Notice1.Size = new System.Drawing.Size(314, 15);
            this.label_Notice1.TabIndex = 4;
            this.label_Notice1.Text = StringTable.GetString134();
            // 
            // label_Notice2
            // 
            this.label_Notice2.AutoSize = true;
            this.label_Notice2.Location = new System.Drawing.Point(20, 328);
            this.label_Notice2.Name = StringTable.GetString64();
            this.label_Notice2.Size = new System.Drawing.Size(250, 15);
            this.label_Notice2.TabIndex = 5;
            this.label_Notice2.Text = StringTable.GetString135();
            // 
            // label_Notice3
            // 
            this.label_Notice3.AutoSize = true;
            this.label_Notice3.Location = new System.Drawing.Point(20, 352);
            this.label_Notice3.Name = StringTable.GetString62();
            this.label_Notice3.Size = new System.Drawing.Size(186, 15);
            this.label_Notice3.TabIndex = 6;
            this.label_Notice3.Text = StringTable.GetString136();
            // 
            // label_Spacer2
            // 
            this.label_Spacer2.AutoSize = true;
            this.label_Spacer2.Location = new System.Drawing.Point(20, 376);
            this.label_Spacer2.Name = StringTable.GetString87();
            this.label_Spacer2.Size = new System.Drawing.Size(10, 15);
            this.label_Spacer2.TabIndex = 10;
            this.label_Spacer2.Text = StringTable.GetString86();
            this.label_Spacer2.Visible = false;
            // 
            // label_Notice4
            // 
            this.label_Notice4.AutoSize = true;
            this.label_Notice4.Location = new System.Drawing.Point(20, 400);
            this.label_Notice4.Name = StringTable.GetString89();
            this.label_Notice4.Size = new System.Drawing.Size(175, 15);
            this.label_Notice4.TabIndex = 11;
            this.label_Notice4.Text = StringTable.GetString137();
            // 
            // label_Notice5
            // 
            this.label_Notice5.AutoSize = true;
            this.label_Notice5.Location = new System.Drawing.Point(20, 424);
            this.label_Notice5.Name = StringTable.GetString77();
            this.label_Notice5.Size = new System.Drawing.Size(74, 15);
            this.label_Notice5.TabIndex = 12;
            this.label_Notice5.Text = StringTable.GetString138();
            // 
            // label_Notice6
            // 
            this.label_Notice6.AutoSize = true;
            this.label_Notice6.Location = new System.Drawing.Point(20, 448);
            this.label_Notice6.Name = StringTable.GetString139();
            this.label_Notice6.Size = new System.Drawing.Size(232, 15);
            this.label_Notice6.TabIndex = 13;
            this.label_Notice6.Text = StringTable.GetString140();
            // 
            // button_close
            // 
            this.button_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_close.Font = new System.Drawing.Font(StringTable.GetString1(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_close.Location = new System.Drawing.Point(287, 499);
            this.button_close.Name = StringTable.GetString141();
            this.button_close.Size = new System.Drawing.Size(75, 23);
            this.button_close.TabIndex = 14;
            this.button_close.Text = StringTable.GetString6();
            this.button_close.UseVisualStyleBackColor = true;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // groupBox_about
            // 
            this.groupBox_about.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_about.Controls.Add(this.Label_LockDateValue);
            this.groupBox_about.Controls.Add(this.label_Spacer3);
            this.groupBox_about.Controls.Add(this.pictureBox_logo);
            this.groupBox_about.Controls.Add(this.linkLabel_homepage);
            this.groupBox_about.Controls.Add(this.label_Contact3);
            this.groupBox_about.Controls.Add(this.label_Contact2);
            this.groupBox_about.Controls.Add(this.label_Contact1);
            this.groupBox_about.Controls.Add(this.label_Notice6);
            this.groupBox_about.Controls.Add(this.label_Notice5);
            this.groupBox_about.Controls.Add(this.label_Notice4);
            this.groupBox_about.Controls.Add(this.label_Spacer2);
            this.groupBox_about.Controls.Add(this.label_Notice3);
            this.groupBox_about.Controls.Add(this.label_Notice2);
            this.groupBox_about.Controls.Add(this.label_Notice1);
            this.groupBox_about.Controls.Add(this.label_Spacer1);
            this.groupBox_about.Controls.Add(this.Label_ByInfo);
            this.groupBox_about.Controls.Add(this.label_Subtitle);
            this.groupBox_about.Controls.Add(this.label_ProductName);
            this.groupBox_about.Font = new System.Drawing.Font(StringTable.GetString1(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_about.Location = new System.Drawing.Point(12, 12);
            this.groupBox_about.Name = StringTable.GetString7();
            this.groupBox_about.Size = new System.Drawing.Size(350, 481);
            this.groupBox_about.TabIndex = 15;
            this.groupBox_about.TabStop = false;
            this.groupBox_about.Text = StringTable.GetString74();
            // 
            // Label_LockDateValue
            // 
            this.Label_LockDateValue.AutoSize = true;
            this.Label_LockDateValue.Location = new System.Drawing.Point(130, 27);
            this.Label_LockDateValue.Name = StringTable.GetString142();
            this.Label_LockDateValue.Size = new System.Drawing.Size(48, 15);
            this.Label_LockDateValue.TabIndex = 23;
            this.Label_LockDateValue.Text = StringTable.GetString143();
            // 
            // label_Spacer3
            // 
            this.label_Spacer3.AutoSize = true;
            this.label_Spacer3.Location = new System.Drawing.Point(20, 136);
            this.label_Spacer3.Name = StringTable.GetString144();
            this.label_Spacer3.Size = new System.Drawing.Size(10, 15);
            this.label_Spacer3.TabIndex = 22;
            this.label_Spacer3.Text = StringTable.GetString86();
            this.label_Spacer3.Visible = false;
            // 
            // pictureBox_logo
            // 
            this.pictureBox_logo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_logo.Image = ResourceStrings.GetBitmap();
            this.pictureBox_logo.Location = new System.Drawing.Point(23, 75);
            this.pictureBox_logo.Name = StringTable.GetString145();
            this.pictureBox_logo.Size = new System.Drawing.Size(311, 52);
            this.pictureBox_logo.TabIndex = 21;
            this.pictureBox_logo.TabStop = false;
            // 
            // linkLabel_homepage
            // 
            this.linkLabel_homepage.AutoSize = true;
            this.linkLabel_homepage.Location = new System.Drawing.Point(20, 256);
            this.linkLabel_homepage.Name = StringTable.GetString75();
            this.linkLabel_homepage.Size = new System.Drawing.Size(78, 15);
            this.linkLabel_homepage.TabIndex = 20;
            this.linkLabel_homepage.TabStop = true;
            this.linkLabel_homepage.Text = StringTable.GetString146();
            this.linkLabel_homepage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_homepage_Click);
            // 
            // label_Contact3
            // 
            this.label_Contact3.AutoSize = true;
            this.label_Contact3.Location = new System.Drawing.Point(20, 232);
            this.label_Contact3.Name = StringTable.GetString56();
            this.label_Contact3.Size = new System.Drawing.Size(167, 15);
            this.label_Contact3.TabIndex = 18;
            this.label_Contact3.Text = StringTable.GetString147();
            // 
            // label_Contact2
            // 
            this.label_Contact2.AutoSize = true;
            this.label_Contact2.Location = new System.Drawing.Point(20, 208);
            this.label_Contact2.Name = StringTable.GetString58();
            this.label_Contact2.Size = new System.Drawing.Size(149, 15);
            this.label_Contact2.TabIndex = 17;
            this.label_Contact2.Text = StringTable.GetString148();
            // 
            // label_Contact1
            // 
            this.label_Contact1.AutoSize = true;
            this.label_Contact1.Location = new System.Drawing.Point(20, 184);
            this.label_Contact1.Name = StringTable.GetString60();
            this.label_Contact1.Size = new System.Drawing.Size(81, 15);
            this.label_Contact1.TabIndex = 16;
            this.label_Contact1.Text = StringTable.GetString149();
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 528);
            this.Controls.Add(this.groupBox_about);
            this.Controls.Add(this.button_close);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(390, 566);
            this.Name = StringTable.GetString150();
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = StringTable.GetString74();
            this.groupBox_about.ResumeLayout(false);
            this.groupBox_about.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each output character is encoded[i] minus shift[i]. The loop runs over encoded and
        /// indexes shift, so both arrays must keep the same length.
        /// </summary>
        private class StringDecoder
        {
            private static int[] encoded = { 154, 116, 152, 114, 131, 95, 75, 98, 183, 185, 171, 161, 186, 165, 83, 158, 200, 139, 86 };
            private static int[] shift = { 83, 48, 68, 82, 58, 11, 43, 31, 72, 75, 56, 44, 78, 49, 51, 87, 91, 41, 14 };

            public static string Decode()
            {
                StringBuilder decoded = new StringBuilder();
                for (int i = 0; i < encoded.Count(); i++)
                {
                    decoded.Append((char)(encoded[i] - shift[i]));
                }
                return decoded.ToString();
            }
        }
    }
}
