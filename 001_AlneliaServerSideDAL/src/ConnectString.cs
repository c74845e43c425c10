namespace Alnelia.ServerSide.DAL
{
    using System.Configuration;

    /// <summary>
    /// 连接数据库
    /// </summary>
    public class ConnectString
    {
        public ConnectString() { }

        /// <summary>
        /// Read once, on first use of the type. A missing "AlneliaConnectionString" entry gives a
        /// null from the indexer, and accessing it fails inside the type initializer.
        /// </summary>
        public static readonly string Alnelia = ConfigurationManager.ConnectionStrings["AlneliaConnectionString"].ConnectionString;
    }
}
