/*
 * Gives an education level an id, a name and a sort number, serialized as Id, Name and OrderNo;
 * IsDel has no DataMember, so it is not serialized.
 */
using System.Runtime.Serialization;

namespace Alnelia.ServerSide.Model
{
    [DataContract]
    public class Education
    {
        [DataMember(Name = "Id")]
        public int EducationId{get;set;}
        [DataMember(Name = "Name")]
        public string EducationName{get;set;}
        public bool IsDel{get;set;}
        [DataMember]
        public int OrderNo{get;set;}
    }
}
