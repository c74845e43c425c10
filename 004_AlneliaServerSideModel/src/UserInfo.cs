/*
 * Holds a user's profile as plain auto-properties with no logic: identity, contact, home and
 * contact location ids, company, role, counters and timestamps. UserDetail derives from this
 * class, and its FillFromUserInfo copies these fields one by one. A property added here is
 * therefore not copied until a matching line is added there.
 */
using System;

namespace Alnelia.ServerSide.Model
{
    public class UserInfo
    {
        public int UserInfoId { get; set; }

        public int UserId { get; set; }

        public string Avatar { get; set; }

        /// <summary>
        /// Role and SearchTitle are plain ints; nothing in this class converts or checks them
        /// against any enum.
        /// </summary>
        public int UserRole { get; set; }

        public int SearchTitle { get; set; }

        public int WorkingTime { get; set; }

        public string Summary { get; set; }

        public int ContactProvinceId { get; set; }

        public int ContactCityId { get; set; }

        public int ContactCountryId { get; set; }

        public string Contact { get; set; }

        public int ProvinceId { get; set; }

        public int CityId { get; set; }

        public int CountryId { get; set; }

        public int CandidateNumber { get; set; }

        public int RecommendNumber { get; set; }

        public bool IsDel { get; set; }

        /// <summary>
        /// ModifyTime and CreateTime are nullable, so readers must handle a record with no
        /// timestamp.
        /// </summary>
        public DateTime? ModifyTime { get; set; }

        public DateTime? CreateTime { get; set; }

        public string Industry { get; set; }

        public string JobType { get; set; }

        /// <summary>
        /// Phone and Telephone are separate fields, and FillFromUserInfo copies each of them on its
        /// own.
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// 中文名
        /// </summary>
        public string RealName { get; set; }
        /// <summary>
        /// 英文名
        /// </summary>
        public string EnglishName { get; set; }

        public string UserCode { get; set; }

        public int CardTemplate { get; set; }

        public int CompanyId { get; set; }

        public string CompanyName { get; set; }

        public string Email { get; set; }

        public string Position { get; set; }

        public DateTime? BirthDate { get; set; }

        public string IdentityCard { get; set; }

        public string IDCardRightSite { get; set; }

        public string IDCardBack { get; set; }

        public string CityName { get; set; }

        /// <summary>
        /// FillFromUserInfo does not copy IndustryName or AppraiseCount, so a UserDetail keeps its
        /// earlier values for these two.
        /// </summary>
        public string IndustryName { get; set; }

        /// <summary>
        /// 评价次数
        /// </summary>
        public int AppraiseCount { get; set; }

        public string Weixin { get; set; }

        public string Telephone { get; set; }
    }
}
