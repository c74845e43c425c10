using System.ComponentModel;

namespace Alnelia.ServerSide.Model
{
    /// <summary>
    /// 公司性质
    /// </summary>
    public enum CompanyProperty
    {
        /// <summary>
        /// 外商独资/外企办事处
        /// </summary>
        [Description("外商独资/外企办事处")]
        Foreign = 0,

        /// <summary>
        /// 中外合营(合资/合作)
        /// </summary>
        [Description("中外合营(合资/合作)")]
        JointVenture = 1,

        /// <summary>
        /// 私营/民营企业
        /// </summary>
        [Description("私营/民营企业")]
        Private = 2,

        /// <summary>
        /// 国有企业
        /// </summary>
        [Description("国有企业")]
        Soe = 3,

        /// <summary>
        /// 国内上市公司
        /// </summary>
        [Description("国内上市公司")]
        QuotedCompany = 4,

        /// <summary>
        /// 政府机关/非盈利机构
        /// </summary>
        [Description("政府机关/非盈利机构")]
        GovernmentAgency = 5,

        /// <summary>
        /// 事业单位
        /// </summary>
        [Description("事业单位")]
        Institution = 6,

        /// <summary>
        /// 其他
        /// </summary>
        [Description("其他")]
        Other = 7,
    }

    /// <summary>
    /// Company headcount bands, numbered 0 to 7 in rising order. Band texts share their edges, 2000
    /// and 5000 each appearing in two bands.
    /// </summary>
    public enum CompanyScale
    {
        /// <summary>
        /// 1-49人
        /// </summary>
        [Description("1-49人")]
        P49 = 0,

        /// <summary>
        /// 50-99人
        /// </summary>
        [Description("50-99人")]
        P99 = 1,

        /// <summary>
        /// 100-499人
        /// </summary>
        [Description("100-499人")]
        P499 = 2,

        /// <summary>
        /// 500-999人
        /// </summary>
        [Description("500-999人")]
        P999 = 3,

        /// <summary>
        /// 1000-2000人
        /// </summary>
        [Description("1000-2000人")]
        P2000 = 4,

        /// <summary>
        /// 2000-5000人
        /// </summary>
        [Description("2000-5000人")]
        P5000 = 5,

        /// <summary>
        /// 5000-10000人
        /// </summary>
        [Description("5000-10000人")]
        P10000 = 6,

        /// <summary>
        /// 10000以上
        /// </summary>
        [Description("10000以上")]
        Infinite = 7
    }

    /// <summary>
    /// 学历列表
    /// </summary>
    public enum EducationEnum
    {
        /// <summary>
        /// 初中
        /// </summary>
        [Description("初中")]
        MiddleSchool = 0,

        /// <summary>
        /// 高中
        /// </summary>
        [Description("高中")]
        HighSchool = 1,

        /// <summary>
        /// 中技
        /// </summary>
        [Description("中技")]
        PolytechnicSchool = 2,

        /// <summary>
        /// 中专
        /// </summary>
        [Description("中专")]
        SpecialSchool = 3,

        /// <summary>
        /// 大专
        /// </summary>
        [Description("大专")]
        JuniorCollege = 4,

        /// <summary>
        /// 本科
        /// </summary>
        [Description("本科")]
        RegularCollegeCourse = 5,

        /// <summary>
        /// 硕士
        /// </summary>
        [Description("硕士")]
        Master = 6,

        /// <summary>
        /// MBA/EMBA
        /// </summary>
        [Description("MBA/EMBA")]
        MBA = 7,

        /// <summary>
        /// 博士
        /// </summary>
        [Description("博士")]
        Doctor = 8,

        /// <summary>
        /// 博士后
        /// </summary>
        [Description("博士后")]
        Postdoctor = 9
    }

    /// <summary>
    /// 职位的薪资范围
    /// </summary>
    public enum SalaryRange
    {
        /// <summary>
        /// 10万-15万
        /// </summary> 
        [Description("10万-15万")]
        S10_15 = 1,

        /// <summary>
        ///16-20万
        /// </summary>
        [Description("16万-20万")]
        S16_20 = 2,

        /// <summary>
        /// 21-30万
        /// </summary>   
        [Description("21万-30万")]
        S21_30 = 3,

        /// <summary>
        /// 31-50万
        /// </summary> 
        [Description("31万-50万")]
        S31_50 = 4,

        /// <summary>
        ///51-100万
        /// </summary>
        [Description("51万-100万")]
        S51_100 = 5,

        /// <summary>
        /// 100万以上
        /// </summary>
        [Description("100万以上")]
        S100 = 6
    }

    /// <summary>
    /// 语言
    /// </summary>
    public enum Language
    {
        /// <summary>
        /// Values 0 to 9 are stored in comma-separated id strings such as ExpectLanguageIds, so
        /// renumbering breaks saved data.
        /// </summary>
        [Description("普通话")]
        Chinese = 0,

        [Description("粤语")]
        Cantonese = 1,

        [Description("英语")]
        English = 2,

        [Description("法语")]
        French = 3,

        [Description("日语")]
        Japanese = 4,

        [Description("德语")]
        German = 5,

        [Description("西班牙")]
        Spain = 6,

        [Description("韩语")]
        Korean = 7,

        [Description("阿拉伯语")]
        Arabic = 8,

        [Description("其他")]
        Other = 9
    }

    /// <summary>
    /// 融资阶段
    /// </summary>
    public enum CompanyPhase
    {
        /// <summary>
        /// 未融资
        /// </summary>
        [Description("未融资")]
        NoFinancing = 0,
        /// <summary>
        ///天使轮
        /// </summary>
        [Description("天使轮")]
        AngelRound = 1,

        /// <summary>
        /// A轮
        /// </summary>
        [Description("A轮")]
        A = 2,

        /// <summary>
        /// B轮
        /// </summary>
        [Description("B轮")]
        B = 3,

        /// <summary>
        /// C轮
        /// </summary>
        [Description("C轮")]
        C = 4,

        /// <summary>
        /// D轮以上
        /// </summary>
        [Description("D轮以上")]
        D = 5,

        /// <summary>
        /// 上市公司
        /// </summary>
        [Description("上市公司")]
        QuotedCompany = 6,

        /// <summary>
        /// 不需要融资
        /// </summary>
        [Description("不需要融资")]
        DoNotNeed = 7

    }
    /// <summary>
    /// Role codes start at 1, unlike the other lists here, so 0 means no role; these values have no
    /// Description text.
    /// </summary>
    public enum UserRoleType
    { 
        /// <summary>
        /// 猎头
        /// </summary>
        Headhunter = 1,

        /// <summary>
        /// Hr
        /// </summary>
        Hr = 2,

        /// <summary>
        /// 候选人
        /// </summary>
        Candidate = 3
    }

    /// <summary>
    /// 支付方式
    /// </summary>
    public enum PayMode
    {
        /// <summary>
        /// 固定
        /// </summary>
        [Description("固定")]
        Fixed = 0,

        /// <summary>
        /// 百分比
        /// </summary>
        [Description("百分比")]
        Percent = 1
    }
}
