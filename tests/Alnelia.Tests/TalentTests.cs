/*
 * Covers the talent pool. TalentPoolBLL.Save inserts a talent, or updates one when the DTO carries
 * its TalentPoolId, and keeps a single RecommendTalent row per talent. GetPageListWithAdvisorId
 * pages an advisor's talents with optional lower and upper CreateTime bounds. TalentRemarkBLL
 * paging (newest first), TagBLL soft delete and the empty-name check are covered too.
 */
using System;
using System.Linq;
using System.Threading;
using Alnelia.ServerSide.BLL;
using Alnelia.ServerSide.Model;
using Alnelia.ServerSide.Model.DTO;
using Xunit;

namespace Alnelia.Tests
{
    public class TalentTests
    {
        private readonly TalentPoolBLL bll = new TalentPoolBLL();

        [Fact]
        public void ATalentIsSavedWithOneRecommenderAndUpdated()
        {
            int advisor = Data.Unique();
            int id = bll.Save(new TalentDTO { Name = "人才", AdvisorId = advisor, ConsiderStartup = true, RecommendName = "推荐人" });
            var talent = bll.GetModel(id);
            Assert.Equal("人才", talent.Name);
            Assert.True(talent.ConsiderStartup);
            Assert.NotNull(talent.CreateTime);

            // The update DTO passes the original CreateTime back in. Save with a TalentPoolId
            // returns that same id and sets ModifyTime.
            var dto = new TalentDTO { TalentPoolId = id, Name = "人才二", AdvisorId = advisor, ConsiderStartup = true, CreateTime = talent.CreateTime, RecommendName = "新推荐人" };
            Assert.Equal(id, bll.Save(dto));
            talent = bll.GetModel(id);
            Assert.Equal("人才二", talent.Name);
            Assert.NotNull(talent.ModifyTime);
            // Both saves named a recommender, yet only one RecommendTalent row exists, so the
            // update replaces it rather than adding a second.
            Assert.Equal(1, Data.Count("select count(0) from RecommendTalent where TalentPoolId=@Id", id));
            Assert.Null(bll.GetModel(-1));
        }

        [Fact]
        public void AnAdvisorsTalentsArePagedAndFilteredByCreateTime()
        {
            int advisor = Data.Unique();
            bll.Save(new TalentDTO { Name = "甲", AdvisorId = advisor });
            Thread.Sleep(20);
            // between falls after the first talent and before the other two; the sleeps on both
            // sides keep the timestamps distinct.
            DateTime between = DateTime.Now;
            Thread.Sleep(20);
            bll.Save(new TalentDTO { Name = "乙", AdvisorId = advisor });
            bll.Save(new TalentDTO { Name = "丙", AdvisorId = advisor });

            // Page 2 of size 2 over 3 talents holds only the last one.
            var page = bll.GetPageListWithAdvisorId(2, 2, advisor);
            Assert.Equal(3, page.rowcount);
            Assert.Single(page.list);
            // The fourth argument is a lower CreateTime bound (2 talents after it). The fifth is
            // an upper bound (only the first talent).
            Assert.Equal(2, bll.GetPageListWithAdvisorId(1, 10, advisor, between).rowcount);
            Assert.Equal("甲", bll.GetPageListWithAdvisorId(1, 10, advisor, null, between).list.Single().Name);
        }

        [Fact]
        public void RemarksArePagedNewestFirstAndUpdated()
        {
            var bll = new TalentRemarkBLL();
            int talent = Data.Unique();
            int first = bll.Add(new TalentRemark { TalentId = talent, UserInfoId = 1, Remark = "初次沟通" });
            Thread.Sleep(20);
            bll.Add(new TalentRemark { TalentId = talent, UserInfoId = 1, Remark = "二次沟通" });
            var page = bll.GetTalentRemarkList(1, 10, talent);
            Assert.Equal(2, page.rowcount);
            // The later remark comes first.
            Assert.Equal(new[] { "二次沟通", "初次沟通" }, page.list.Select(r => r.Remark));

            var remark = page.list.Single(r => r.TalentRemarkId == first);
            remark.Remark = "已约面试";
            bll.Update(remark);
            Assert.Contains(bll.GetTalentRemarkList(1, 10, talent).list, r => r.Remark == "已约面试");
        }

        [Fact]
        public void ADeletedTagLeavesTheList()
        {
            var bll = new TagBLL();
            int relation = Data.Unique();
            bll.Add(new Tag { RelationId = relation, Type = 2, TagName = "稳定" });
            var tag = bll.GetTagList(1, 10, relation, 2).list.Single();
            // Delete is given the tag with IsDel set; afterwards neither rowcount nor list
            // includes it.
            tag.IsDel = true;
            bll.Delete(tag);
            Assert.Equal(0, bll.GetTagList(1, 10, relation, 2).rowcount);
            // A tag without a TagName throws its own message.
            Assert.Equal("标签名称不能为空", Assert.Throws<Exception>(() => bll.Add(new Tag { RelationId = relation })).Message);
        }
    }
}
