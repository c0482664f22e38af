// Stand-in for the program that hands search results over to GarsaRa.
// Usage: GarsaRaSender RESULTSFILE DISPLAYNAME RECORD [RECORD ...]
//   RECORD: ID|TITLE|FOLDER|CONTAINER|ENTRIES
//   FOLDER: LABEL/NAME/ITEMS, CONTAINER: LABEL/ITEMS (either may be empty)
//   ITEMS:  comma-separated TITLE;PATH;SIZE;REVISION
// It writes the records with NetDataContractSerializer to RESULTSFILE, then the transfer file
// (ImportTransfer) into GarsaRa's data folder, where GarsaRa picks it up when its window is activated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using AppShell;
using StringTables;

static class Sender
{
    static void Main(string[] args)
    {
        RecordNode[] records = args.Skip(2).Select(ParseRecord).ToArray();
        using (FileStream fs = File.Create(args[0]))
            new NetDataContractSerializer().WriteObject(fs, records);

        string folder = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), StringTable.GetString2())).FullName;
        PendingImport transfer = new PendingImport { FileName = Path.GetFullPath(args[0]), DisplayName = args[1] };
        using (FileStream fs = File.Create(Path.Combine(folder, StringTable.GetString29()) + StringTable.GetString151()))
            new DataContractSerializer(typeof(PendingImport)).WriteObject(fs, transfer);
    }

    static RecordNode ParseRecord(string text)
    {
        string[] f = text.Split('|');
        RecordNode record = new RecordNode { Name = f[0] + " " + f[1], Id = int.Parse(f[0]), Title = f[1], Entries = ParseItems(f[4]), Folders = new List<FolderNode>(), Containers = new List<ContainerNode>() };
        string[] folder = f[2].Split('/');
        if (folder.Length == 3)
        {
            FolderNode node = new FolderNode { Name = folder[1], Children = ParseItems(folder[2]) };
            ((NodeBase)node).Name = folder[0];
            record.Folders.Add(node);
        }
        string[] container = f[3].Split('/');
        if (container.Length == 2)
        {
            ContainerNode node = new ContainerNode { Name = container[0], Items = ParseItems(container[1]) };
            record.Containers.Add(node);
        }
        return record;
    }

    static List<Item> ParseItems(string text)
    {
        return text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Split(';'))
            .Select(i => new Item { Title = i[0], Path = i[1], Size = int.Parse(i[2]), Revision = int.Parse(i[3]) }).ToList();
    }
}
