/*
 * Combines a job posting's own fields with copied data about its company (name, logo, tag, status,
 * contract and pay flags) and its posting user (role, name, position, phone, email). It also has
 * plain integer tallies and several integer codes for service, payment, expenses, opening and
 * receipt. Timestamps are nullable.
 */
using System;

namespace Alnelia.ServerSide.Model
{
    public class JobPosition
    {
        /// <summary>
        /// 专业类别 
        /// </summary>
        public string JobType { get; set; }
        /// <summary>
        /// OpenHeadhunters, ExpectCityIds and ExpectIndustryIds are single strings, not lists, and
        /// are separate from the JobOpenHeadhunter, ExpectCity and ExpectIndustry row types.
        /// </summary>
        public string OpenHeadhunters { get; set; }
        public string CityName { get; set; }
        public string EducationName { get; set; }
        public string CompanyName { get; set; }
        public string Logo { get; set; }
        public string CompanyTag { get; set; }
        public int CompanyStatus { get; set; }
        public bool CompanyIsContract { get; set; }
        public bool CompanyIsPay { get; set; }
        public int UserRole { get; set; }
        public string RealName { get; set; }
        public string Position { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Recommend, Interview, Offer and Untreated are plain ints that default to 0; nothing in
        /// this type derives them from JobCandidate rows.
        /// </summary>
        public int Recommend { get; set; }
        public int Interview { get; set; }
        public int Offer { get; set; }
        public int Untreated { get; set; }
        public string UserPosition { get; set; }
        public string ExpectCityIds { get; set; }
        public string ExpectCityNames { get; set; }
        public string ExpectIndustryIds { get; set; }
        public string ExpectIndustryNames { get; set; }
        public int JobId { get; set; }
        public string JobName { get; set; }
        public int UserInfoId { get; set; }
        public int CompanyId { get; set; }
        public string Report { get; set; }
        public string Department { get; set; }
        public int Members { get; set; }
        public int Recruitment { get; set; }
        public int ProvinceId { get; set; }
        public int CityId { get; set; }
        public int CountryId { get; set; }
        public int Salary { get; set; }
        public int ReactionTime { get; set; }
        public int Experience { get; set; }
        public int Education { get; set; }
        /// <summary>
        /// Language and LanguageName are independent strings, and changing one does not update the
        /// other.
        /// </summary>
        public string Language { get; set; }
        public string LanguageName { get; set; }
        /// <summary>
        /// ServiceMode through OpenModel are integer codes, and their meanings are not defined in
        /// this model.
        /// </summary>
        public int ServiceMode { get; set; }
        public int PayModel { get; set; }
        public int PayPercent { get; set; }
        public int PayMoney { get; set; }
        public int ExpenseReport { get; set; }
        public int OpenModel { get; set; }
        public string Description { get; set; }
        public string Requirement { get; set; }
        public int ReceiptType { get; set; }
        public string ReceiptTitle { get; set; }
        public string ReceiptContent { get; set; }
        /// <summary>
        /// All four timestamps are nullable and read as null until set, so any code that reads them
        /// must handle null.
        /// </summary>
        public DateTime? CreateTime { get; set; }
        public DateTime? ModifyTime { get; set; }
        public DateTime? PublishTime { get; set; }
        public DateTime? AuditTime { get; set; }
        public int Status { get; set; }
        public bool IsDel { get; set; }
    }
}
