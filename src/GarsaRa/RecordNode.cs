using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AppShell
{
    [DataContract]
    public class RecordNode : NodeBase
    {
        [DataMember(Name = "a")]
        public int Index { get; set; }
        [DataMember(Name = "b")]
        public int Id { get; set; }
        [DataMember(Name = "c")]
        public string Title { get; set; }
        [DataMember(Name = "d")]
        public List<Item> Entries { get; set; }
        [DataMember(Name = "e")]
        public List<FolderNode> Folders { get; set; }
        [DataMember(Name = "f")]
        public List<ContainerNode> Containers { get; set; }

        /// <summary>
        /// Equality and hash use Id and Title only, for Distinct in AddSet. Title must not be null
        /// here.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode() + this.Title.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            RecordNode other = obj as RecordNode;
            return other != null && this.Id == other.Id && this.Title == other.Title;
        }
    }
}
