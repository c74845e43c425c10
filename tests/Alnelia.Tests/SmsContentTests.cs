/*
 * Checks SmsContentBLL's appraise-invitation flow. SendAppraiseSms queues a row with Status 0; its
 * content joins the recipient's name, the sender's name and an appraise link carrying the sender's
 * UserInfoId. Update then moves the row to another status. The second test shows that the sender's
 * English name is used when one is set, and that an unknown sender yields 0 instead of an id.
 */
using System;
using System.Linq;
using Alnelia.ServerSide.BLL;
using Xunit;

namespace Alnelia.Tests
{
    public class SmsContentTests
    {
        private readonly SmsContentBLL bll = new SmsContentBLL();

        [Fact]
        public void AppraiseSmsIsQueuedListedByStatusAndUpdated()
        {
            int sender = Data.NewUserInfo("李四");
            // A fresh status value keeps GetListByStatus(status) down to this test's single row,
            // whereas status 0 may hold other queued rows.
            int status = Data.Unique();
            int smsId = bll.SendAppraiseSms(sender, "王五", "13800000000", 1);
            Assert.True(smsId > 0);
            var queued = bll.GetListByStatus(0).Single(s => s.SmsId == smsId);
            Assert.Equal("王五，李四邀请您评价：http://m.recruit.example/Appraise/Appraise?userInfoId=" + sender, queued.Content);

            queued.Status = status;
            queued.SendTime = DateTime.Now;
            bll.Update(queued);
            var sent = bll.GetListByStatus(status).Single();
            Assert.Equal(smsId, sent.SmsId);
            Assert.NotNull(sent.SendTime);
            Assert.DoesNotContain(bll.GetListByStatus(0), s => s.SmsId == smsId);
        }

        [Fact]
        public void TheEnglishNameSignsTheInvitationWhenThereIsOne()
        {
            int sender = Data.NewUserInfo("李四", "Lee");
            int smsId = bll.SendAppraiseSms(sender, "王五", "13800000000", 1);
            Assert.StartsWith("王五，Lee邀请您评价", bll.GetListByStatus(0).Single(s => s.SmsId == smsId).Content);
            // Sender -1 has no profile, so nothing is queued and the returned id is 0.
            Assert.Equal(0, bll.SendAppraiseSms(-1, "王五", "13800000000", 1));
        }
    }
}
