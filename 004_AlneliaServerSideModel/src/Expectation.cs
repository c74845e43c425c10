/*
 * Describes one job expectation for a profile by BaseInfoId: job type and position as text, an
 * integer salary, and province, city and CourtyId location ids.
 */
namespace Alnelia.ServerSide.Model
{
    public class Expectation
    {
        public int ExpectationId{get;set;}
        public int BaseInfoId{get;set;}
        public string JobType{get;set;}
        public string Position{get;set;}
        public int ExpectedSalary{get;set;}
        public int ProvinceId{get;set;}
        public int CityId{get;set;}
        public int CourtyId{get;set;}
        public bool IsDel{get;set;}
    }
}
