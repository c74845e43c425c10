using System.ComponentModel;
namespace Alnelia.Framework.WebApiClient
{
    /// <summary>
    /// 媒体类型.
    /// </summary>
    public enum MediaType
    {
        /// <summary>
        /// Json.
        /// </summary>
        [Description("application/json")]
        Json = 0,
        /// <summary>
        /// Xml.
        /// </summary>
        [Description("application/xml")]
        Xml = 1,
        /// <summary>
        /// Text.
        /// </summary>
        [Description("application/text")]
        Text = 2
    }
}
