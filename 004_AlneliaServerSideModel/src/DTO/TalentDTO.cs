/*
 * Flattens one talent pool entry into a single transfer object. It holds contact details, current
 * company and salary, expectations, follow-up dates and status. A second set of Recommend fields
 * describes another person. City and ExpectCity are plain strings here rather than ids.
 */
using System;

namespace Alnelia.ServerSide.Model.DTO
{
    public class TalentDTO
    {
        public int TalentPoolId {get;set;}
        public int UserInfoId {get;set;}
        public int AdvisorId{get;set;}
        public string Name{get;set;}
        public string ContactPosition{get;set;}
        public string Phone{get;set;}
        public string Email{get;set;}
        public int Gender{get;set;}
        public string Source{get;set;}
        public string Company{get;set;}
        public string Position{get;set;}
        public int Salary{get;set;}
        public string Capability{get;set;}
        public string City{get;set;}
        public string ExpectCity{get;set;}
        public string ExpectChance{get;set;}
        public int ExpectSalary{get;set;}
        /// <summary>
        /// ConsiderStartup is only a flag; nothing here requires ConsiderStartupReason to be set
        /// when the flag is true.
        /// </summary>
        public bool ConsiderStartup{get;set;}
        public string ConsiderStartupReason{get;set;}
        public string Tag{get;set;}
        public string Remark{get;set;}
        public string WorksUrl{get;set;}
        public int Status{get;set;}
        public DateTime? ContactTime{get;set;}
        public DateTime? FollowupTime{get;set;}
        public DateTime? CreateTime{get;set;}
        public DateTime? ModifyTime{get;set;}
        public bool IsDel{get;set;}
        /// <summary>
        /// These fields repeat the person fields (id, name, phone, email, gender, company,
        /// position, city) for a second person, and each reads as 0 or null when unset.
        /// </summary>
        public int RecommendId { get; set; }
        public string RecommendName { get; set; }
        public string RecommendPhone { get; set; }
        public string RecommendEmail { get; set; }
        public int RecommendGender { get; set; }
        public string RecommendCompany { get; set; }
        public string RecommendPosition { get; set; }
        public string RecommendCity { get; set; }
    }
}
