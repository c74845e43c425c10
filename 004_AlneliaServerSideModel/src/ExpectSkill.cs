/*
 * Stores one skill as free text rather than an id, together with a RelationId and an OrderNo.
 */
namespace Alnelia.ServerSide.Model
{
    public class ExpectSkill
    {
        public int ExpectSkillId{get;set;}
        public bool IsDel{get;set;}
        public int OrderNo{get;set;}
        public int RelationId{get;set;}
        public string SkillName{get;set;}
    }
}
