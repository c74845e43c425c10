using System;

namespace Alnelia.ServerSide.Model
{
    /// <summary>
    /// Business-card exchange record between an originator and a sendee, holding a snapshot of the
    /// card fields.
    /// </summary>
    public class ExchangeCard
    {
        /// <summary>
        /// 头像
        /// </summary>
        public string Avatar{get;set;}
        /// <summary>
        /// 所在城市ID
        /// </summary>
        public int CityId{get;set;}
        /// <summary>
        /// 所在城市名
        /// </summary>
        public string CityName { get; set; }
        /// <summary>
        /// 公司名
        /// </summary>
        public string CompanyName{get;set;}
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime{get;set;}
        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email{get;set;}
        /// <summary>
        /// 交换名片ID
        /// </summary>
        public int ExchangeCardId{get;set;}
        /// <summary>
        /// 期待职位
        /// </summary>
        public string ExpectPosition{get;set;}
        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDel{get;set;}
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyTime{get;set;}
        /// <summary>
        /// 发起方ID
        /// </summary>
        public int Originator{get;set;}
        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone{get;set;}
        /// <summary>
        /// 职位名称
        /// </summary>
        public string Position{get;set;}
        /// <summary>
        /// 姓名
        /// </summary>
        public string RealName { get; set; }
        /// <summary>
        /// 英文名
        /// </summary>
        public string EnglishName { get; set; }
        /// <summary>
        /// 接收方ID
        /// </summary>
        public int Sendee{get;set;}
        /// <summary>
        /// 状态
        /// </summary>
        public int Status{get;set;}
        /// <summary>
        /// 类型 名片时
        /// </summary>
        public int Type{get;set;}
        public string ExpectCompany { get; set; }

        /// <summary>
        /// ExpectSalary here is text, unlike the integer salaries on other models.
        /// </summary>
        public string ExpectSalary { get; set; }

        public string Telephone { get; set; }

        /// <summary>
        /// PushStatus is held apart from Status.
        /// </summary>
        public int PushStatus { get; set; }
    }
}
