using System;

namespace Alnelia.ServerSide.Model
{
    /// <summary>
    /// Company profile; CityName, IndustryName, PhaseName and PropertyName sit beside their keys
    /// for display and must match them.
    /// </summary>
    public class Company
    {
        /// <summary>
        /// 地址
        /// </summary>
        public string Address{get;set;}
        /// <summary>
        /// Null until the company has been audited.
        /// </summary>
        public DateTime? AuditTime{get;set;}
        /// <summary>
        /// 公司亮点
        /// </summary>
        public string BrightPoints{get;set;}
        /// <summary>
        /// 营业执照
        /// </summary>
        public string BusinessLicence{get;set;}
        /// <summary>
        /// 城市id
        /// </summary>
        public int CityId{get;set;}
        /// <summary>
        /// 城市
        /// </summary>
        public string CityName { get; set; }
        /// <summary>
        /// 佣金
        /// </summary>
        public int	Commision	{get;set;}
        /// <summary>
        /// Id
        /// </summary>
        public int CompanyId{get;set;}
        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// 国家id
        /// </summary>
        public int CountryId{get;set;}
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime{get;set;}
        /// <summary>
        /// 描述
        /// </summary>
        public string Description{get;set;}
        /// <summary>
        /// 展示名称
        /// </summary>
        public string DisplayName{get;set;}
        /// <summary>
        /// 行业
        /// </summary>
        public string Industry { get; set; }
        /// <summary>
        /// 行业
        /// </summary>
        public string IndustryName { get; set; }
        /// <summary>
        /// IsContract and IsPay are copied onto JobPosition as CompanyIsContract and CompanyIsPay.
        /// </summary>
        public bool IsContract{get;set;}
        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDel{get;set;}
        /// <summary>
        /// 是否订阅
        /// </summary>
        public bool IsPay { get; set; }
        /// <summary>
        /// Logo
        /// </summary>
        public string Logo{get;set;}
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyTime{get;set;}
        /// <summary>
        /// 阶段
        /// </summary>
        public int Phase { get; set; }
        /// <summary>
        /// 阶段
        /// </summary>
        public string PhaseName { get; set; }
        /// <summary>
        /// Property is a key and PropertyName its display text.
        /// </summary>
        public int Property { get; set; }
        public string PropertyName { get; set; }
        /// <summary>
        /// ProvinceId and CityId together place the company.
        /// </summary>
        public int ProvinceId { get; set; }
       /// <summary>
        /// 规模
       /// </summary>
        public int Scale { get; set; }
        /// <summary>
       /// 状态
       /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 标志
        /// </summary>
        public string Tag { get; set; }
        /// <summary>
        /// url
        /// </summary>
        public string Url{get;set;}
        /// <summary>
        /// 用户Id
        /// </summary>
        public int UserId{get;set;}
    }
}
