using System;

namespace Alnelia.ServerSide.Model
{
    /// <summary>
    /// Core resume record; child lists such as education and project experience point back through
    /// BaseInfoId.
    /// </summary>
    public class CandidateBaseInfo
    {
        /// <summary>
        /// id
        /// </summary>
        public int BaseInfoId{get;set;}
        /// <summary>
        /// 用户id
        /// </summary>
        public int UserInfoId{get;set;}
        /// <summary>
        /// 名字
        /// </summary>
        public string Name{get;set;}
        /// <summary>
        /// 性别
        /// </summary>
        public int Gender{get;set;}
        /// <summary>
        /// Bright is kept as free text.
        /// </summary>
        public string Bright{get;set;}
        /// <summary>
        /// 自我介绍
        /// </summary>
        public string Introduce{get;set;}
        /// <summary>
        /// 教育背景
        /// </summary>
        public int Education{get;set;}
        /// <summary>
        /// 经验
        /// </summary>
        public int Experience{get;set;}
        /// <summary>
        /// 求职状态
        /// </summary>
        public int JobStatus{get;set;}
        /// <summary>
        /// Soft delete flag; readers must filter on it.
        /// </summary>
        public bool IsDel{get;set;}
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime{get;set;}
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyTime{get;set;}
        
    }
}
