/*
 * Sums up a user's expectations as strings of ids and names for cities, industries, job types and
 * languages, plus salaries and skills, alongside two counts.
 */
namespace Alnelia.ServerSide.Model
{
    public class Expect
    {
        public int CandidateNumber{get;set;}
        /// <summary>
        /// Each Ids string and its Names string are separate properties; nothing here keeps them in
        /// step or defines how the values are separated.
        /// </summary>
        public string ExpectCityIds{get;set;}
        public string ExpectCityNames { get; set; }
        public string ExpectIndustryIds { get; set; }
        public string ExpectIndustryNames { get; set; }
        public string ExpectJobTypeIds { get; set; }
        public string ExpectJobTypeNames { get; set; }
        public string ExpectLanguageIds { get; set; }
        public string ExpectLanguageNames { get; set; }
        public string ExpectSalarys { get; set; }
        public string ExpectSkills { get; set; }
        public int RecommendNumber { get; set; }
        public int UserInfoId { get; set; }
        public int CityId { get; set; }
    }
}
