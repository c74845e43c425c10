/*
 * Pairs a job type id and name with a RelationId and an OrderNo, one instance per expected job
 * type.
 */
namespace Alnelia.ServerSide.Model
{
    public class ExpectJobType
    {
        public int ExpectJobTypeId{get;set;}
        public bool IsDel{get;set;}
        public int JobTypeId{get;set;}
        public string JobTypeName { get; set; }
        public int OrderNo{get;set;}
        public int RelationId{get;set;}
    }
}
