/*
 * Creates appraisal text message rows and reads and updates their send status through one
 * SmsContent DAL. SendAppraiseSms builds the message from a template setting and the sender's user
 * details, then inserts it. GetListByStatus reads messages by status, and Update writes a changed
 * message back.
 */
using System;
using System.Collections.Generic;
using Alnelia.ServerSide.Model;
using Alnelia.Framework;

namespace Alnelia.ServerSide.BLL
{
    public class SmsContentBLL
    {
        private readonly Alnelia.ServerSide.DAL.SmsContent dal = new DAL.SmsContent();
        private readonly UserInfoBLL infoBll = new UserInfoBLL();
        private readonly TalentPoolBLL talentBll = new TalentPoolBLL();

        #region 响应评价短信
        /// <summary>
        /// 响应评价短信
        /// </summary>
        public int SendAppraiseSms(int sender, string receiver,string phone, int smsType)
        { 
            return AspectF.Define.Return<int>(() =>
            {
                SmsContent sms = new SmsContent();
                // A sender with no user detail returns 0 and stores no message.
                var userInfo = infoBll.GetUserDetail(sender);
                if (userInfo == null)
                {
                    return 0;
                }

                sms.Sender = sender;
                sms.Phone = phone;
                sms.Type = smsType;

                // The AppraiseSmsContent template takes {0} the receiver text, {1} the sender's
                // display name and {2} a link ending in the sender's id; sender 42 gives a link
                // ending userInfoId=42.
                string smsTem = Alnelia.ServerSide.Common.AppSetting.AppraiseSmsContent;
                string name = userInfo.RealName;
                // EnglishName, when present, replaces RealName as the name in the message.
                if (!string.IsNullOrEmpty(userInfo.EnglishName))
                {
                    name = userInfo.EnglishName;
                }
                smsTem = string.Format(smsTem, receiver, name, "http://m.recruit.example/Appraise/Appraise?userInfoId="+ sender);
                sms.Content = smsTem;
                sms.CreateTime = DateTime.Now;
                // The DAL's Add result is returned; this method only saves the text and does not
                // send it.
                return dal.Add(sms);
            }, null, false, 300);
        }
        #endregion

        #region//更新一条记录
        /// <summary>
        /// 发送状态更新
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public void Update(SmsContent model)
        {
            AspectF.Define.Do(() =>
            {
                dal.update(model);
            }, null, false, 300);
        }
        #endregion

        #region 获取所有未发送的信息
        /// <summary>
        /// 获取未处理短信
        /// </summary>
        /// <returns></returns>
        public List<SmsContent> GetListByStatus(int status)
        {
            return AspectF.Define.Return<List<SmsContent>>(() =>
            {
                return dal.GetListByStatus(status);
            }, null, false, 300);
        }
        #endregion
    }
}
