/*
 * Links a talent id to a job id under a search id, with the position, experience, integer tag and
 * status codes, and a Reason text.
 */
using System;

namespace Alnelia.ServerSide.Model
{
    public class JobCandidate
    {
        public string Position { get; set; }
        public int Experience { get; set; }
        public int JobCandidateId{get;set;}
        public int JobId{get;set;}
        public int TalentId{get;set;}
        public int SearchId{get;set;}
        /// <summary>
        /// Tag is an int here, while Appraise.Tag is a string, so values cannot pass between the
        /// two without conversion.
        /// </summary>
        public int Tag{get;set;}
        /// <summary>
        /// Status is a bare integer code, and this type does not define what its values mean.
        /// </summary>
        public int Status{get;set;}
        /// <summary>
        /// 按钮文本/变灰文本
        /// </summary>
        public string Reason{get;set;}
        /// <summary>
        /// 是否删除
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
