/*
 * Checks the import path end to end. A transfer file and an XML results file are written as the
 * sending program would write them, then a MainForm is activated. The test inspects the tree,
 * details box, status text and database file, including after a fresh form reloads the database.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AppShell;
using StringTables;
using Xunit;

namespace GarsaRa.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// The same path the sending program writes its transfer file to.
        /// </summary>
        private static readonly string Transfer = Path.Combine(Program.DataFolder(), StringTable.GetString29()) + StringTable.GetString151();

        /// <summary>
        /// Builds one record with a folder, a container and an entry. The cast sets the Name
        /// declared on NodeBase, which the test expects to appear before the folder's own Name, as
        /// in Functions [Code].
        /// </summary>
        private static RecordNode Record()
        {
            Item lines = new Item { Title = "PostLines", Path = @"C:\src\cu80.txt", Size = 1200, Revision = 3 };
            FolderNode folder = new FolderNode { Name = "Code", Children = new List<Item> { lines } };
            ((NodeBase)folder).Name = "Functions";
            ContainerNode container = new ContainerNode { Name = "Variables", Items = new List<Item> { new Item { Title = "SalesHeader" } } };
            RecordNode record = new RecordNode { Name = "Codeunit 80", Id = 80, Title = "Sales-Post", Entries = new List<Item> { new Item { Title = "OnRun" } },
                Folders = new List<FolderNode> { folder }, Containers = new List<ContainerNode> { container } };
            return record;
        }

        // What the sending program hands over: its records, with their types named in its own assembly.
        private static void Send(string displayName)
        {
            string results = Path.Combine(Program.DataFolder(), "sent.xml");
            MemoryStream xml = new MemoryStream();
            // Two equal records, so AddSet's Distinct must collapse them to one node.
            new NetDataContractSerializer().WriteObject(xml, new[] { Record(), Record() });
            // Replacing this assembly's full name with the sender's makes ReadRecords resolve the
            // types through its binder rather than by the written name.
            File.WriteAllText(results, Encoding.UTF8.GetString(xml.ToArray()).Replace(typeof(RecordNode).Assembly.FullName, "Sender, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"));
            using (FileStream fs = File.Create(Transfer))
                new DataContractSerializer(typeof(PendingImport)).WriteObject(fs, new PendingImport { FileName = results, DisplayName = displayName });
        }

        [Fact]
        public void Import_FillsTreeDetailsAndStatus_AndTheSetSurvivesARestart()
        {
            Ui.Fresh();
            Send("Search: Sales");

            using (MainForm form = new MainForm())
            {
                form.Show();
                Ui.Activate(form);
                // The import leaves no transfer file behind.
                Assert.False(File.Exists(Transfer));
                TreeView tree = Ui.Find<TreeView>(form, StringTable.GetString40());
                TreeNode set = Assert.Single(tree.Nodes.Cast<TreeNode>());
                Assert.Equal("Search: Sales", set.Text);
                TreeNode record = Assert.Single(set.Nodes.Cast<TreeNode>());
                Assert.Equal("Codeunit 80", record.Text);
                // Folders first, then containers, then entries, in the order AddSet adds them.
                Assert.Equal(new[] { "Functions [Code]", "Variables", "OnRun" }, record.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("SalesHeader", record.Nodes[1].Nodes[0].Text);

                TextBox details = Ui.Find<TextBox>(form, StringTable.GetString43());
                tree.SelectedNode = record.Nodes[0].Nodes[0];
                Assert.Equal("Title: PostLines\r\nPath: C:\\src\\cu80.txt\r\nSize: 1200\r\nRevision: 3", details.Text);
                tree.SelectedNode = record;
                Assert.Equal("Codeunit 80", details.Text);
                // The display name padded with spaces, then the elapsed time as minutes, seconds
                // and milliseconds.
                Assert.Matches(new Regex("^Search: Sales {27} \\d\\d:\\d\\d\\.\\d\\d\\d$"), Ui.Status(form, StringTable.GetString45()));
            }

            // This form is never shown; its constructor alone rebuilds the set from the database
            // file.
            using (MainForm form = new MainForm())
            {
                TreeNode set = Assert.Single(Ui.Find<TreeView>(form, StringTable.GetString40()).Nodes.Cast<TreeNode>());
                Assert.Equal("Search: Sales", set.Text);
                Assert.Equal(3, set.Nodes[0].Nodes.Count);
            }
        }

        [Fact]
        public void Activation_WithoutTransferFile_ImportsNothing()
        {
            Ui.Fresh();
            using (MainForm form = new MainForm())
            {
                form.Show();
                Ui.Activate(form);
                Assert.Empty(Ui.Find<TreeView>(form, StringTable.GetString40()).Nodes);
            }
            // Activation without a transfer file returns before the database is opened for
            // appending, so no file is created.
            Assert.False(File.Exists(Path.Combine(Program.DataFolder(), StringTable.GetString33())));
        }
    }
}
