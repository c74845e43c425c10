namespace Alnelia.ServerSide.Model
{
    /// <summary>
    /// Card shared by a user, adding Weixin to the contact fields.
    /// </summary>
    public class ShareCard
    {
        /// <summary>
        /// 头像
        /// </summary>
        public string	Avatar	{get;set;}
        /// <summary>
        /// 公司名
        /// </summary>
        public string	Company	{get;set;}
        public bool	IsDel	{get;set;}
                /// <summary>
        /// 名称
        /// </summary>
        public string	Name	{get;set;}
        /// <summary>
        /// 电话
        /// </summary>
        public string	Phone	{get;set;}
        /// <summary>
        /// 职位
        /// </summary>
        public string	Position	{get;set;}
        public int	ShareId	{get;set;}
        public string	Weixin	{get;set;}
        
    }
}
