using System.Runtime.Serialization;

namespace AppShell
{
    [DataContract]
    public class Item
    {
        /// <summary>
        /// The short names are the serialized keys. Changing them breaks reading data written
        /// earlier.
        /// </summary>
        [DataMember(Name = "a")]
        public string Title { get; set; }
        [DataMember(Name = "b")]
        public int Size { get; set; }
        [DataMember(Name = "c")]
        public string Path { get; set; }
        [DataMember(Name = "d")]
        public int Revision { get; set; }
    }
}
