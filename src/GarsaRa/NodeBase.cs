using System.Runtime.Serialization;

namespace AppShell
{
    [DataContract]
    public class NodeBase
    {
        /// <summary>
        /// Serialized under the keys "z" and "y", not the property names.
        /// </summary>
        [DataMember(Name = "z")]
        public int Rank { get; set; }
        [DataMember(Name = "y")]
        public string Name { get; set; }

        public virtual string Describe()
        {
            return this.Name;
        }
    }
}
