/*
 * Serializes a job type as Id, Name, OrderNo and ParentId; IsDel has no DataMember attribute, so
 * the serializer skips it.
 */
using System.Runtime.Serialization;

namespace Alnelia.ServerSide.Model
{
    [DataContract]
    public class JobType
    {
        public bool IsDel{get;set;}
        [DataMember(Name = "Id")]
        public int JobTypeId{get;set;}
        [DataMember(Name = "Name")]
        public string JobTypeName{get;set;}
        [DataMember]
        public int OrderNo{get;set;}
        [DataMember]
        public int ParentId{get;set;}
    }
}
