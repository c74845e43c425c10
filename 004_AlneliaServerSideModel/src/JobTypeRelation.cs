/*
 * Links one job id to one job type id, with its own row id and a delete flag.
 */
namespace Alnelia.ServerSide.Model
{
    public class JobTypeRelation
    {
        public bool IsDel{get;set;}
        public int JobId{get;set;}
        public int JobTypeId{get;set;}
        public int JobTypeRelationId{get;set;}
    }
}
