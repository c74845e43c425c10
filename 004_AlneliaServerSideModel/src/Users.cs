/*
 * Holds a user account that mixes login, identity, company and status fields with a few profile
 * fields under the UserInfo region. BuildAddModel prepares the audit fields before an insert. It
 * overwrites only those five fields, so it can be called before or after the other values are set.
 */
using System;

namespace Alnelia.ServerSide.Model
{
    public class Users
    {
        public int UserId { get; set; }

        public string Phone { get; set; }

        public string  Password { get; set; }

        public string Avatar { get; set; }

        public string RealName { get; set; }
        /// <summary>
        /// 英文名
        /// </summary>
        public string EnglishName { get; set; }

        public string UserCode { get; set; }

        public int CardTemplate { get; set; }

        public int CompanyId { get; set; }

        public string CompanyName { get; set; }

        public string Email { get; set; }

        public string Position { get; set; }

        public DateTime? BirthDate { get; set; }

        public string IdentityCard { get; set; }

        public string IDCardRightSite { get; set; }

        public string IDCardBack { get; set; }

        public int Status { get; set; }

        public DateTime? CreateTime { get; set; }

        public DateTime? ModifyTime { get; set; }

        public DateTime? AuditTime { get; set; }

        public bool IsDel { get; set; }

        public int EmailAttestation { get; set; }

        public int CardAttestation { get; set; }

        public string Weixin { get; set; }

        public string Telephone { get; set; }

        #region UserInfo

        public int UserRole { get; set; }

        public int SearchTitle { get; set; }

        public int WorkingTime { get; set; }

        public string Industry { get; set; }

        public int UserInfoId { get; set; }

        #endregion

        /// <summary>
        /// 构建添加模型
        /// </summary>
        public void BuildAddModel()
        { 
            // DateTime.Now is local time, not UTC.
            CreateTime = DateTime.Now;
            // Clears AuditTime and ModifyTime, so a new record carries only its creation time.
            AuditTime = null;
            ModifyTime = null;
            // The new record starts with Status 0 and IsDel false, whatever values these fields
            // held before.
            Status = 0;
            IsDel = false;
        }
    }
}
