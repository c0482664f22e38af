using System.IO;
using System.Runtime.Serialization;
using StringTables;

namespace AppShell
{
    [DataContract(Name = "ImportTransfer", Namespace = "")]
    public class PendingImport
    {
        [DataMember(Name = "Filename")]
        public string FileName = string.Empty;
        [DataMember(Name = "DisplayName")]
        public string DisplayName = string.Empty;

        public static PendingImport Load(string path)
        {
            string n = path + StringTable.GetString151();
            if (!File.Exists(n)) { return null; }
            FileStream fs = new FileStream(n, FileMode.Open, FileAccess.Read);
            DataContractSerializer dcs = new DataContractSerializer(typeof(PendingImport));
            PendingImport x = (PendingImport)dcs.ReadObject(fs);
            fs.Close();
            fs.Dispose();
            File.Delete(n);
            return x;

        }

    }
}
