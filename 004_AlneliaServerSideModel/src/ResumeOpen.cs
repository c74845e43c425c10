using System;

namespace Alnelia.ServerSide.Model
{
    /// <summary>
    /// Records that one user opened a resume to another.
    /// </summary>
    public class ResumeOpen
    {
        /// <summary>
        /// id
        /// </summary>
        public int	ResumeOpenId	{get;set;}
        /// <summary>
        /// BaseInfoIdId is spelled as it stands; callers bind to that name.
        /// </summary>
        public int	BaseInfoIdId	{get;set;}
        /// <summary>
        /// 开放简历用户
        /// </summary>
        public int	Opener	{get;set;}
        /// <summary>
        /// 被开放简历用户
        /// </summary>
        public int	BeOpen	{get;set;}
        /// <summary>
        /// 状态
        /// </summary>
        public int	Status	{get;set;}
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime?	CreateTime	{get;set;}
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime?	ModifyTime	{get;set;}
        public bool	IsDel	{get;set;}
        
    }
}
