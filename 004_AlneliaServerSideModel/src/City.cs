/*
 * Describes a place by level, type and parent id, serialized as a data contract that renames
 * CityId to Id.
 */
using System;
using System.Runtime.Serialization;

namespace Alnelia.ServerSide.Model
{
    [DataContract]
    public class City
    {
        [DataMember(Name = "Id")]
        public int CityId{get;set;}
        /// <summary>
        /// This property has no DataMember attribute, so the data contract serializer leaves it
        /// out.
        /// </summary>
        public bool IsDel{get;set;}
        [DataMember]
        public int Level{get;set;}
        [DataMember(Name = "Name")]
        public string Name{get;set;}
        [DataMember]
        public int ParentId{get;set;}
        [DataMember]
        public int Type{get;set;}
    }
}
