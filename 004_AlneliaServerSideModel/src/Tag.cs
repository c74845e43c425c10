using System;

namespace Alnelia.ServerSide.Model
{
    /// <summary>
    /// Tag attached to the owner given by RelationId; Type tells what kind of owner that is.
    /// </summary>
    public class Tag
    {
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime{get;set;}
        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDel{get;set;}
        /// <summary>
        /// 关联id
        /// </summary>
        public int	RelationId	{get;set;}
        /// <summary>
        /// 标签id
        /// </summary>
        public int	TagId	{get;set;}
        /// <summary>
        /// 标签名
        /// </summary>
        public string TagName{get;set;}
        /// <summary>
        /// 类型
        /// </summary>
        public int	Type	{get;set;}
    }
}
