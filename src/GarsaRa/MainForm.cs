/*
 * Shows imported search results as a tree of sets, records, folders, containers and items, with
 * the selected item's fields in a read-only text box. Each time the window is activated, it loads
 * a pending import if one exists, appends it to a binary database file and adds it to the tree.
 * The constructor replays that file, so earlier sets reappear. Window placement, splitter width,
 * font and the info-line flag live in the shared Program.Context() settings, which are read on
 * load and saved on close or when they change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows.Forms;
using StringTables;

namespace AppShell
{
	public class MainForm : Form
	{
		private System.ComponentModel.IContainer components;
		private DropDownButton btnMenu;
		private ContextMenuStrip mnuMenu;
		private ToolStripMenuItem mnuSettings;
		private ToolStripMenuItem mnuAbout;
		private ExpanderPanel pnlPlusInfo;
		private GripSplitContainer splMain;
		private DoubleBufferedTreeView treResults;
		private SilentTabControl tabDetails;
		private TabPage pagDetails;
		private TextBox txtDetails;
		private StatusStrip staMain;
		private ToolStripStatusLabel lblStatus;
		private ToolStripStatusLabel lblUpdate;

		public MainForm()
		{
			// InitializeComponent must run first so that ApplyFont and LoadDatabase find the
			// controls. The database is read here, before Load, so a form that is never shown
			// still holds the stored sets.
			InitializeComponent();
			ApplyFont();
			pnlPlusInfo.Visible = !Program.Context().HideBridavanPlusInfo;
			pnlPlusInfo.ClickAction = HidePlusInfo;
			LoadDatabase();
		}

		private void MainForm_Load(object sender, EventArgs e)
		{
			// A zero width means no placement was stored yet, so the designer bounds stay.
			if (Program.Context().WindowPosition.Width > 0)
				Bounds = Program.Context().WindowPosition;
			if (Program.Context().WindowMaximized)
				WindowState = FormWindowState.Maximized;
			if (Program.Context().WindowTreeWidth > 0)
				splMain.SplitterDistance = Program.Context().WindowTreeWidth;

			if (!Program.Context().DisableFinsqlDetection)
			{
				VersionScanner scanner = new VersionScanner();
				if (scanner.MajorVersion > 0)
					lblStatus.Text = string.Format(StringTable.GetString30(), scanner.MajorVersion, scanner.ValueName);
			}
			if (Program.Context().CheckUpdates)
			{
				// The check runs on a pool thread. The continuation is scheduled on the UI context
				// because it sets a status label.
				Task.Run(() => UpdateChecker.IsUpdateAvailable()).ContinueWith(t =>
				{
					if (t.Result)
						lblUpdate.Text = StringTable.GetString28();
				}, TaskScheduler.FromCurrentSynchronizationContext());
			}
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			Program.Context().WindowMaximized = WindowState == FormWindowState.Maximized;
			// When the window is maximized or minimized, RestoreBounds holds the normal-state
			// rectangle, so the stored placement is always a normal-size one.
			Program.Context().WindowPosition = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
			Program.Context().WindowTreeWidth = splMain.SplitterDistance;
			Program.Context().Save();
		}

		private void MainForm_Activated(object sender, EventArgs e)
		{
			ElapsedTimer timer = new ElapsedTimer();
			PendingImport import = PendingImport.Load(Path.Combine(Program.DataFolder(), StringTable.GetString29()));
			if (import == null)
				return;

			byte[] payload = File.ReadAllBytes(import.FileName);
			RecordNode[] records = ReadRecords(payload);
			using (FileStream fs = new FileStream(DatabasePath(), FileMode.Append))
			using (BinaryWriter bw = new BinaryWriter(fs))
			{
				StateRecord record = new StateRecord { Title = import.DisplayName, Path = import.FileName, Timestamp = DateTime.Now.Ticks, IsEnabled = true, Length = payload.Length };
				// The header is written twice. The first write only measures it, so Offset can be
				// set to where the payload will begin, and the second write overwrites it in place
				// with that Offset. For example, a header ending at byte 540 gets Offset 540, and
				// LoadDatabase later seeks there. This needs the header to be as long the second
				// time as the first.
				long start = fs.Position;
				record.Serialize(bw);
				record.Offset = (int)fs.Position;
				fs.Position = start;
				record.Serialize(bw);
				bw.Write(payload);
			}
			AddSet(import.DisplayName, records);
			lblStatus.Text = timer.FormatElapsed(import.DisplayName);
		}

		private void LoadDatabase()
		{
			// With no database yet, the tree starts empty.
			if (!File.Exists(DatabasePath()))
				return;

			using (BinaryReader br = new BinaryReader(File.OpenRead(DatabasePath())))
			{
				// Each entry is a header followed by Length payload bytes. After seeking to Offset
				// and reading them, the stream stands at the next header; for example, Offset 540
				// and Length 1000 leave it at 1540.
				while (br.BaseStream.Position < br.BaseStream.Length)
				{
					StateRecord record = new StateRecord();
					record.Serialize(br);
					br.BaseStream.Position = record.Offset;
					AddSet(record.Title, ReadRecords(br.ReadBytes(record.Length)));
				}
			}
		}

		private static string DatabasePath()
		{
			return Path.Combine(Program.DataFolder(), StringTable.GetString33());
		}

		private static RecordNode[] ReadRecords(byte[] payload)
		{
			NetDataContractSerializer serializer = new NetDataContractSerializer();
			// The binder resolves the type names stored in the payload, which the import test
			// writes under another assembly's name.
			serializer.Binder = new TypeNameBinder();
			return (RecordNode[])serializer.ReadObject(new MemoryStream(payload));
		}

		private void AddSet(string title, RecordNode[] records)
		{
			TreeNode root = treResults.Nodes.Add(title);
			// Distinct drops repeated records; the import test hands over the same record twice
			// and expects one node.
			foreach (RecordNode record in records.Distinct())
			{
				// Under each record node come its folders, then its containers, each holding their
				// items, then the record's own entries directly.
				TreeNode node = root.Nodes.Add(record.Describe());
				foreach (FolderNode folder in record.Folders)
					AddItems(node.Nodes.Add(folder.Describe()), folder.Children);
				foreach (ContainerNode container in record.Containers)
					AddItems(node.Nodes.Add(container.Describe()), container.Items);
				AddItems(node, record.Entries);
			}
		}

		private static void AddItems(TreeNode parent, List<Item> items)
		{
			foreach (Item item in items)
				parent.Nodes.Add(item.Title).Tag = item;
		}

		private void treResults_AfterSelect(object sender, TreeViewEventArgs e)
		{
			Item item = e.Node.Tag as Item;
			txtDetails.Text = item == null ? e.Node.Text : string.Format(StringTable.GetString32(), item.Title, item.Path, item.Size, item.Revision);
		}

		private void mnuSettings_Click(object sender, EventArgs e)
		{
			using (SettingsForm form = new SettingsForm())
				form.ShowDialog(this);
			// Runs after the dialog closes, whichever button ended it, picking up a font the
			// dialog may have saved.
			ApplyFont();
		}

		private void mnuAbout_Click(object sender, EventArgs e)
		{
			using (AboutForm form = new AboutForm())
				form.ShowDialog(this);
		}

		private void ApplyFont()
		{
			// Both controls share one Font built from the settings.
			treResults.Font = txtDetails.Font = new Font(Program.Context().FontName, Program.Context().FontPoints);
		}

		private void HidePlusInfo()
		{
			pnlPlusInfo.Visible = false;
			// Saved at once so that the next MainForm constructor keeps the line hidden.
			Program.Context().HideBridavanPlusInfo = true;
			Program.Context().Save();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Control names come from StringTable, and the tests find controls by those same strings,
		/// so changing a name here breaks their lookups. Load, Activated and FormClosing are wired
		/// near the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnMenu = new DropDownButton();
			this.mnuMenu = new ContextMenuStrip(this.components);
			this.mnuSettings = new ToolStripMenuItem();
			this.mnuAbout = new ToolStripMenuItem();
			this.pnlPlusInfo = new ExpanderPanel();
			this.splMain = new GripSplitContainer();
			this.treResults = new DoubleBufferedTreeView();
			this.tabDetails = new SilentTabControl();
			this.pagDetails = new TabPage();
			this.txtDetails = new TextBox();
			this.staMain = new StatusStrip();
			this.lblStatus = new ToolStripStatusLabel();
			this.lblUpdate = new ToolStripStatusLabel();
			this.mnuMenu.SuspendLayout();
			this.splMain.Panel1.SuspendLayout();
			this.splMain.Panel2.SuspendLayout();
			this.splMain.SuspendLayout();
			this.tabDetails.SuspendLayout();
			this.pagDetails.SuspendLayout();
			this.staMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnMenu
			// 
			this.btnMenu.DropDownMenu = this.mnuMenu;
			this.btnMenu.Font = new Font(StringTable.GetString1(), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnMenu.Location = new Point(12, 8);
			this.btnMenu.Name = StringTable.GetString34();
			this.btnMenu.Size = new Size(88, 23);
			this.btnMenu.TabIndex = 0;
			this.btnMenu.Text = StringTable.GetString25();
			this.btnMenu.TextAlign = ContentAlignment.MiddleLeft;
			this.btnMenu.UseVisualStyleBackColor = true;
			// 
			// mnuMenu
			// 
			this.mnuMenu.Items.AddRange(new ToolStripItem[] { this.mnuSettings, this.mnuAbout });
			this.mnuMenu.Name = StringTable.GetString35();
			// 
			// mnuSettings
			// 
			this.mnuSettings.Name = StringTable.GetString36();
			this.mnuSettings.Text = StringTable.GetString8();
			this.mnuSettings.Click += new EventHandler(this.mnuSettings_Click);
			// 
			// mnuAbout
			// 
			this.mnuAbout.Name = StringTable.GetString37();
			this.mnuAbout.Text = StringTable.GetString74();
			this.mnuAbout.Click += new EventHandler(this.mnuAbout_Click);
			// 
			// pnlPlusInfo
			// 
			this.pnlPlusInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.pnlPlusInfo.Font = new Font(StringTable.GetString1(), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.pnlPlusInfo.Location = new Point(110, 2);
			this.pnlPlusInfo.Name = StringTable.GetString38();
			this.pnlPlusInfo.Size = new Size(662, 30);
			this.pnlPlusInfo.TabIndex = 1;
			this.pnlPlusInfo.Text = StringTable.GetString27();
			// 
			// splMain
			// 
			this.splMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.splMain.Location = new Point(12, 38);
			this.splMain.Name = StringTable.GetString39();
			this.splMain.Panel1.Controls.Add(this.treResults);
			this.splMain.Panel2.Controls.Add(this.tabDetails);
			this.splMain.Size = new Size(760, 489);
			this.splMain.SplitterDistance = 300;
			this.splMain.TabIndex = 2;
			// 
			// treResults
			// 
			this.treResults.Dock = DockStyle.Fill;
			this.treResults.HideSelection = false;
			this.treResults.Name = StringTable.GetString40();
			this.treResults.TabIndex = 0;
			this.treResults.AfterSelect += new TreeViewEventHandler(this.treResults_AfterSelect);
			// 
			// tabDetails
			// 
			this.tabDetails.Controls.Add(this.pagDetails);
			this.tabDetails.Dock = DockStyle.Fill;
			this.tabDetails.Name = StringTable.GetString41();
			this.tabDetails.SelectedIndex = 0;
			this.tabDetails.TabIndex = 0;
			// 
			// pagDetails
			// 
			this.pagDetails.Controls.Add(this.txtDetails);
			this.pagDetails.Name = StringTable.GetString42();
			this.pagDetails.TabIndex = 0;
			this.pagDetails.Text = StringTable.GetString31();
			this.pagDetails.UseVisualStyleBackColor = true;
			// 
			// txtDetails
			// 
			this.txtDetails.Dock = DockStyle.Fill;
			this.txtDetails.Multiline = true;
			this.txtDetails.Name = StringTable.GetString43();
			this.txtDetails.ReadOnly = true;
			this.txtDetails.ScrollBars = ScrollBars.Both;
			this.txtDetails.TabIndex = 0;
			// 
			// staMain
			// 
			this.staMain.Items.AddRange(new ToolStripItem[] { this.lblStatus, this.lblUpdate });
			this.staMain.Name = StringTable.GetString44();
			this.staMain.TabIndex = 3;
			// 
			// lblStatus
			// 
			this.lblStatus.Name = StringTable.GetString45();
			this.lblStatus.Spring = true;
			this.lblStatus.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblUpdate
			// 
			this.lblUpdate.Name = StringTable.GetString46();
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(784, 561);
			this.Controls.Add(this.staMain);
			this.Controls.Add(this.splMain);
			this.Controls.Add(this.pnlPlusInfo);
			this.Controls.Add(this.btnMenu);
			this.MinimumSize = new Size(400, 300);
			this.Name = StringTable.GetString24();
			this.Text = StringTable.GetString29();
			this.Load += new EventHandler(this.MainForm_Load);
			this.Activated += new EventHandler(this.MainForm_Activated);
			this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
			this.mnuMenu.ResumeLayout(false);
			this.splMain.Panel1.ResumeLayout(false);
			this.splMain.Panel2.ResumeLayout(false);
			this.splMain.ResumeLayout(false);
			this.tabDetails.ResumeLayout(false);
			this.pagDetails.ResumeLayout(false);
			this.pagDetails.PerformLayout();
			this.staMain.ResumeLayout(false);
			this.staMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
