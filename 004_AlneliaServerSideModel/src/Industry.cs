/*
 * Serializes an industry as Id, Name, OrderNo and ParentId; IsDel has no DataMember attribute, so
 * the serializer leaves it out.
 */
using System.Runtime.Serialization;

namespace Alnelia.ServerSide.Model
{
    [DataContract]
    public class Industry
    {
        [DataMember(Name = "Id")]
        public int IndustryId{get;set;}
        [DataMember(Name = "Name")]
        public string IndustryName{get;set;}
        public bool IsDel{get;set;}
        [DataMember]
        public int OrderNo{get;set;}
        [DataMember]
        public int ParentId{get;set;}
    }
}
