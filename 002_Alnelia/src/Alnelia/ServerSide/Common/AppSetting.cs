using System.Configuration;

namespace Alnelia.ServerSide.Common
{
    /// <summary>
    /// Settings read from the appSettings of the calling program.
    /// </summary>
    public class AppSetting
    {
        /// <summary>
        /// Text message template for an appraisal invitation: {0} the receiver, {1} the sender's
        /// name, {2} the appraisal link.
        /// </summary>
        public static string AppraiseSmsContent
        {
            get { return ConfigurationManager.AppSettings["AppraiseSmsContent"]; }
        }
    }
}
