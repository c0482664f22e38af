using System.Collections.Generic;
using System.Runtime.Serialization;
using StringTables;

namespace AppShell
{
    [DataContract]
    public class ContainerNode : NodeBase
    {
        [DataMember(Name = "a")]
        public int Depth { get; set; }
        [DataMember(Name = "b")]
        public List<Item> Items { get; set; }

    }

    [DataContract]
    public class FolderNode : NodeBase
    {
        [DataMember(Name = "a")]
        public int Priority { get; set; }
        [DataMember(Name = "b")]
        public new string Name { get; set; }
        [DataMember(Name = "c")]
        public List<Item> Children { get; set; }

        public override string Describe()
        {
            return base.Name + StringTable.GetString171() + this.Name + StringTable.GetString172();        // this is where the node name is created
        }
    }
}
