/*
 * Links one company id to one industry id, with its own row id and a delete flag.
 */
namespace Alnelia.ServerSide.Model
{
    public class CompanyIndustry
    {
        public int CompanyId{get;set;}
        public int CompanyIndustryId{get;set;}
        public int IndustryId{get;set;}
        public bool IsDel{get;set;}
    }
}
