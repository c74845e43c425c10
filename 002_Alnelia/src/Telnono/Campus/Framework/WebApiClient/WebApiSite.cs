namespace Telnono.Campus.Framework.WebApiClient
{
    /// <summary>
    /// 校园Api所在站点
    /// </summary>
    public enum WebApiSite
    {
        /// <summary>
        /// 日常环境-默认站点
        /// </summary>
        CampusRdIapi,
        /// <summary>
        /// 日常环境-交易站点
        /// </summary>
        CampusIapi
    }
}
