using System;

namespace Alnelia.ServerSide.Model
{
    /// <summary>
    /// A headhunter's note on a talent; UserInfoId is the headhunter.
    /// </summary>
    public class TalentRemark
    {
        public DateTime? CreateTime{get;set;}
        public bool IsDel{get;set;}
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyTime{get;set;}
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark{get;set;}
        /// <summary>
        /// 候选人ID
        /// </summary>
        public int TalentId{get;set;}
        /// <summary>
        /// 猎头备注ID
        /// </summary>
        public int TalentRemarkId{get;set;}
        /// <summary>
        /// 猎头user_infoID
        /// </summary>
        public int UserInfoId{get;set;}
    }
}
