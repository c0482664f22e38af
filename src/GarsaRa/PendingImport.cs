using System.IO;
using System.Runtime.Serialization;
using StringTables;

namespace AppShell
{
    /// <summary>
    /// This name and the empty namespace must match what the sending program writes.
    /// </summary>
    [DataContract(Name = "ImportTransfer", Namespace = "")]
    public class PendingImport
    {
        [DataMember(Name = "Filename")]
        public string FileName = string.Empty;
        [DataMember(Name = "DisplayName")]
        public string DisplayName = string.Empty;

        public static PendingImport Load(string path)
        {
            // After a successful read the file is deleted, so later calls return null until a new
            // handover is written.
            string transferFile = path + StringTable.GetString151();
            if (!File.Exists(transferFile)) { return null; }
            FileStream fs = new FileStream(transferFile, FileMode.Open, FileAccess.Read);
            DataContractSerializer dcs = new DataContractSerializer(typeof(PendingImport));
            PendingImport import = (PendingImport)dcs.ReadObject(fs);
            fs.Close();
            fs.Dispose();
            File.Delete(transferFile);
            return import;

        }

    }
}
