using System.Collections.Generic;

namespace Alnelia.ServerSide.Model
{
    /// <summary>
    /// 用户详情
    /// </summary>
    public class UserDetail : UserInfo
    {
        /// <summary>
        /// 期望城市 （110100,130200）
        /// </summary>
        public string ExpectCityIds { get; set; }

        /// <summary>
        /// 期望城市名称 （北京,石家庄）   
        /// </summary>
        public string ExpectCityNames { get; set; }

        /// <summary>
        /// 期望行业  （1,3）
        /// </summary>
        public string ExpectIndustryIds { get; set; }

        /// <summary>
        /// 期望行业名称（1,3）
        /// </summary>
        public string ExpectIndustryNames { get; set; }

        /// <summary>
        /// 期望职能 （10100,10220）
        /// </summary>
        public string ExpectJobTypeIds { get; set; }

        /// <summary>
        /// 期望职能名称（10100,10220）
        /// </summary>
        public string ExpectJobTypeNames { get; set; }

        /// <summary>
        /// 外语类型(0,1)
        /// </summary>
        public string ExpectLanguageIds { get; set; }

        /// <summary>
        /// 外语类型名称（0,1）
        /// </summary>
        public string ExpectLanguageNames { get; set; }

        /// <summary>
        /// 期望薪资 （10,20）
        /// </summary>
        public string ExpectSalarys { get; set; }

        /// <summary>
        /// 技能
        /// </summary>
        public string ExpectSkills { get; set; }

        /// <summary>
        /// May be null until filled; FillFromUserInfo does not set it.
        /// </summary>
        public List<UserCompany> UserCompanys { get; set; }

        /// <summary>
        /// May be null until filled; FillFromUserInfo does not set it.
        /// </summary>
        public List<UserEducation> UserEducations { get; set; }

        /// <summary>
        /// 是否更改名片信息
        /// </summary>
        public bool IsChangeCard { get; set; }

        /// <summary>
        /// Copies the base profile fields from model into this detail object; model must not be
        /// null. The Expect* fields, the lists, IsChangeCard, IndustryName and AppraiseCount are
        /// not copied, so they keep their earlier values.
        /// </summary>
        public void FillFromUserInfo(UserInfo model)
        {
            this.Avatar = model.Avatar;
            this.BirthDate = model.BirthDate;
            this.CardTemplate = model.CardTemplate;
            this.CityId = model.CityId;
            this.CityName = model.CityName;
            this.Telephone = model.Telephone;
            this.CompanyId = model.CompanyId;
            this.CompanyName = model.CompanyName;
            this.Contact = model.Contact;
            this.Summary = model.Summary;
            this.CandidateNumber = model.CandidateNumber;
            this.RecommendNumber = model.RecommendNumber;
            this.ContactCityId = model.ContactCityId;
            this.ContactCountryId = model.ContactCountryId;
            this.ContactProvinceId = model.ContactProvinceId;
            this.CountryId = model.CountryId;
            this.CreateTime = model.CreateTime;
            this.Email = model.Email;
            this.IDCardBack = model.IDCardBack;
            this.IDCardRightSite = model.IDCardRightSite;
            this.IdentityCard = model.IdentityCard;
            this.Industry = model.Industry;
            this.IsDel = model.IsDel;
            this.JobType = model.JobType;
            this.ModifyTime = model.ModifyTime;
            this.Phone = model.Phone;
            this.Position = model.Position;
            this.ProvinceId = model.ProvinceId;
            this.RealName = model.RealName;
            this.EnglishName = model.EnglishName;
            this.SearchTitle = model.SearchTitle;
            this.UserCode = model.UserCode;
            this.UserId = model.UserId;
            this.UserInfoId = model.UserInfoId;
            this.UserRole = model.UserRole;
            this.WorkingTime = model.WorkingTime;
            this.Weixin = model.Weixin;
        }
    }
}
