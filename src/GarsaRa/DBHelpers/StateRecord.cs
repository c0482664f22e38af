/*
 * Holds one record's fields and moves them to or from a binary stream in a fixed field order. The
 * writer and reader overloads must keep the same order and types, or every field after the first
 * mismatch is read wrongly.
 */
using System.IO;

namespace AppShell
{
    public class StateRecord
    {
        public string Title;
        public int Version;
        public string Path;
        public long Timestamp;
        public int Flags;
        public bool IsEnabled;
        public int Offset;
        public int Length;

        public void Serialize(BinaryWriter tw)
        {
            tw.Write(Title);
            tw.Write(Version);
            tw.Write(Path);
            tw.Write(Timestamp);
            tw.Write(Flags);
            tw.Write(IsEnabled);
            tw.Write(Offset);
            tw.Write(Length);
        }

        /// <summary>
        /// Reads the fields back in exactly the order the writer overload emits them. Title and
        /// Path are length-prefixed strings, and BinaryWriter.Write(string) throws if either is
        /// null when writing.
        /// </summary>
        public void Serialize(BinaryReader tr)
        {
            Title = tr.ReadString();
            Version = tr.ReadInt32();
            Path = tr.ReadString();
            Timestamp = tr.ReadInt64();
            Flags = tr.ReadInt32();
            IsEnabled = tr.ReadBoolean();
            Offset = tr.ReadInt32();
            Length = tr.ReadInt32();
        }
    }
}
