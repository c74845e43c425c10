/*
 * Pairs an industry id and name with a RelationId and an OrderNo, one instance per expected
 * industry.
 */
namespace Alnelia.ServerSide.Model
{
    public class ExpectIndustry
    {
        public int ExpectIndustryId{get;set;}
        public int IndustryId{get;set;}
        public string IndustryName { get; set; }
        public bool IsDel{get;set;}
        public int OrderNo{get;set;}
        public int RelationId{get;set;}
    }
}
