/*
 * A dialog that edits the shared settings object returned by Program.Context(). On load it copies
 * the current values into the controls; OK copies them back, saves and closes. Nothing is written
 * until OK, so closing the dialog any other way discards the edits. The font button fills in the
 * name and the rounded point size from a font dialog, and the size box filters keystrokes against
 * an allowed-character string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using StringTables;

namespace AppShell
{
	public class SettingsForm : Form
	{
		private System.ComponentModel.IContainer components;
		private Button btnOk;
		private GroupBox grpSettings;
		private CheckBox chkSettingsCheckForUpdates;
		private Label txtSettingsFontName;
		private Button btnSettingsChangeFont;
		private FontDialog dlgFontChooser;
		private Label lblSettingsFontSize;
		private Label lblSettingsFont;
		private TextBox txtSettingsNumFontSize;
		private Label lblDisableFinsqlInfo;
		private CheckBox chkDisableFinsqlDetection;

		public SettingsForm()
		{
			InitializeComponent();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			SyncSettings();
			Program.Context().Save();
			Close();
		}

		private void SettingsForm_Load(object sender, EventArgs e)
		{
			DisplaySettings();
		}

		private void DisplaySettings()
		{
			chkSettingsCheckForUpdates.Checked = Program.Context().CheckUpdates;
			txtSettingsFontName.Text = Program.Context().FontName;
			txtSettingsNumFontSize.Text = Program.Context().FontPoints.ToString();

			chkDisableFinsqlDetection.Checked = Program.Context().DisableFinsqlDetection;
		}

		private void SyncSettings()
		{
			Program.Context().CheckUpdates = chkSettingsCheckForUpdates.Checked;
			// The font name is taken from the label text, which is filled either from the settings
			// or from the font dialog.
			Program.Context().FontName = txtSettingsFontName.Text;
			int fontPoints;
			// Text that does not parse as an int, such as an empty box, leaves FontPoints
			// unchanged. Zero is accepted here, but Load later turns it back into 9.
			if (int.TryParse(txtSettingsNumFontSize.Text, out fontPoints))
				Program.Context().FontPoints = fontPoints;
			Program.Context().DisableFinsqlDetection = chkDisableFinsqlDetection.Checked;
		}

		private void btnSettingsChangeFont_Click(object sender, EventArgs e)
		{
			if (dlgFontChooser.ShowDialog() == DialogResult.OK)
			{
				var font = dlgFontChooser.Font;
				txtSettingsFontName.Text = font.Name;
				// Rounds half away from zero, so 10.5 points becomes 11 rather than 10.
				var sizePoints = (int)Math.Round(font.SizeInPoints, MidpointRounding.AwayFromZero);
				txtSettingsNumFontSize.Text = sizePoints.ToString();
			}
		}

		private void txtSettings_KeyPress(object sender, KeyPressEventArgs e)
		{
			var validParts = StringTable.GetString4();
			// Setting Handled drops every character that does not occur in the allowed string;
			// each key is checked as a one-character substring.
			e.Handled = validParts.IndexOf(e.KeyChar.ToString()) < 0;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnOk = new Button();
			this.grpSettings = new GroupBox();
			this.txtSettingsNumFontSize = new TextBox();
			this.lblSettingsFontSize = new Label();
			this.lblSettingsFont = new Label();
			this.btnSettingsChangeFont = new Button();
			this.txtSettingsFontName = new Label();
			this.chkSettingsCheckForUpdates = new CheckBox();
			this.dlgFontChooser = new FontDialog();
			this.chkDisableFinsqlDetection = new CheckBox();
			this.lblDisableFinsqlInfo = new Label();
			this.grpSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOk.Font = new Font(StringTable.GetString1(), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnOk.Location = new Point(207, 199);
			this.btnOk.Name = StringTable.GetString5();
			this.btnOk.Size = new Size(75, 23);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = StringTable.GetString6();
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			// 
			// grpSettings
			// 
			this.grpSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.grpSettings.Controls.Add(this.lblDisableFinsqlInfo);
			this.grpSettings.Controls.Add(this.chkDisableFinsqlDetection);
			this.grpSettings.Controls.Add(this.txtSettingsNumFontSize);
			this.grpSettings.Controls.Add(this.lblSettingsFontSize);
			this.grpSettings.Controls.Add(this.lblSettingsFont);
			this.grpSettings.Controls.Add(this.btnSettingsChangeFont);
			this.grpSettings.Controls.Add(this.txtSettingsFontName);
			this.grpSettings.Controls.Add(this.chkSettingsCheckForUpdates);
			this.grpSettings.Font = new Font(StringTable.GetString1(), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.grpSettings.Location = new Point(12, 12);
			this.grpSettings.Name = StringTable.GetString7();
			this.grpSettings.Size = new Size(270, 181);
			this.grpSettings.TabIndex = 2;
			this.grpSettings.TabStop = false;
			this.grpSettings.Text = StringTable.GetString8();
			// 
			// txtSettingsNumFontSize
			// 
			this.txtSettingsNumFontSize.Location = new Point(143, 88);
			this.txtSettingsNumFontSize.Name = StringTable.GetString9();
			this.txtSettingsNumFontSize.Size = new Size(33, 21);
			this.txtSettingsNumFontSize.TabIndex = 6;
			this.txtSettingsNumFontSize.KeyPress += new KeyPressEventHandler(this.txtSettings_KeyPress);
			// 
			// lblSettingsFontSize
			// 
			this.lblSettingsFontSize.AutoSize = true;
			this.lblSettingsFontSize.Location = new Point(100, 91);
			this.lblSettingsFontSize.Name = StringTable.GetString10();
			this.lblSettingsFontSize.Size = new Size(33, 15);
			this.lblSettingsFontSize.TabIndex = 5;
			this.lblSettingsFontSize.Text = StringTable.GetString11();
			// 
			// lblSettingsFont
			// 
			this.lblSettingsFont.AutoSize = true;
			this.lblSettingsFont.Location = new Point(100, 61);
			this.lblSettingsFont.Name = StringTable.GetString12();
			this.lblSettingsFont.Size = new Size(34, 15);
			this.lblSettingsFont.TabIndex = 4;
			this.lblSettingsFont.Text = StringTable.GetString13();
			// 
			// btnSettingsChangeFont
			// 
			this.btnSettingsChangeFont.Font = new Font(StringTable.GetString1(), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnSettingsChangeFont.Location = new Point(6, 57);
			this.btnSettingsChangeFont.Name = StringTable.GetString14();
			this.btnSettingsChangeFont.Size = new Size(88, 23);
			this.btnSettingsChangeFont.TabIndex = 1;
			this.btnSettingsChangeFont.Text = StringTable.GetString15();
			this.btnSettingsChangeFont.UseVisualStyleBackColor = true;
			this.btnSettingsChangeFont.Click += new EventHandler(this.btnSettingsChangeFont_Click);
			// 
			// txtSettingsFontName
			// 
			this.txtSettingsFontName.AutoSize = true;
			this.txtSettingsFontName.Font = new Font(StringTable.GetString1(), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtSettingsFontName.Location = new Point(140, 61);
			this.txtSettingsFontName.Name = StringTable.GetString16();
			this.txtSettingsFontName.Size = new Size(16, 15);
			this.txtSettingsFontName.TabIndex = 2;
			this.txtSettingsFontName.Text = StringTable.GetString17();
			// 
			// chkSettingsCheckForUpdates
			// 
			this.chkSettingsCheckForUpdates.AutoSize = true;
			this.chkSettingsCheckForUpdates.Font = new Font(StringTable.GetString1(), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.chkSettingsCheckForUpdates.Location = new Point(6, 19);
			this.chkSettingsCheckForUpdates.Name = StringTable.GetString18();
			this.chkSettingsCheckForUpdates.Size = new Size(170, 19);
			this.chkSettingsCheckForUpdates.TabIndex = 0;
			this.chkSettingsCheckForUpdates.Text = StringTable.GetString19();
			this.chkSettingsCheckForUpdates.UseVisualStyleBackColor = true;
			// 
			// dlgFontChooser
			// 
			this.dlgFontChooser.Font = new Font(StringTable.GetString1(), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			// 
			// chkDisableFinsqlDetection
			// 
			this.chkDisableFinsqlDetection.AutoSize = true;
			this.chkDisableFinsqlDetection.Location = new Point(6, 129);
			this.chkDisableFinsqlDetection.Name = StringTable.GetString20();
			this.chkDisableFinsqlDetection.Size = new Size(183, 19);
			this.chkDisableFinsqlDetection.TabIndex = 7;
			this.chkDisableFinsqlDetection.Text = StringTable.GetString21();
			this.chkDisableFinsqlDetection.UseVisualStyleBackColor = true;
			// 
			// lblDisableFinsqlInfo
			// 
			this.lblDisableFinsqlInfo.AutoSize = true;
			this.lblDisableFinsqlInfo.Location = new Point(3, 151);
			this.lblDisableFinsqlInfo.Name = StringTable.GetString22();
			this.lblDisableFinsqlInfo.Size = new Size(255, 15);
			this.lblDisableFinsqlInfo.TabIndex = 8;
			this.lblDisableFinsqlInfo.Text = StringTable.GetString23();
			// 
			// SettingsForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(294, 231);
			this.Controls.Add(this.grpSettings);
			this.Controls.Add(this.btnOk);
			this.MinimumSize = new Size(304, 206);
			this.Name = StringTable.GetString8();
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = StringTable.GetString8();
			this.Load += new EventHandler(this.SettingsForm_Load);
			this.grpSettings.ResumeLayout(false);
			this.grpSettings.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
