/*
 * Checks TagBLL for one RelationId and Type. A name that differs only in letter case from an
 * existing tag counts as a duplicate and throws. GetTagList pages newest first by CreateTime, and
 * rowcount counts every matching tag.
 */
using System;
using System.Linq;
using System.Threading;
using Alnelia.ServerSide.BLL;
using Alnelia.ServerSide.Model;
using Xunit;

namespace Alnelia.Tests
{
    public class TagTests
    {
        private readonly TagBLL bll = new TagBLL();

        [Fact]
        public void AddRefusesTheSameNameTwiceAndListsNewestFirst()
        {
            int relation = Data.Unique();
            // Apart in time, since the page is ordered by CreateTime.
            int first = bll.Add(new Tag { RelationId = relation, Type = 1, TagName = "沟通能力" });
            Thread.Sleep(20);
            int second = bll.Add(new Tag { RelationId = relation, Type = 1, TagName = "Java" });
            Thread.Sleep(20);
            bll.Add(new Tag { RelationId = relation, Type = 1, TagName = "团队" });
            // Ids grow with insertion here, but the paging below relies on CreateTime, not on id
            // order.
            Assert.True(second > first);

            var error = Assert.Throws<Exception>(() => bll.Add(new Tag { RelationId = relation, Type = 1, TagName = "java" }));
            Assert.Equal("标签已经存在", error.Message);

            // Three tags at page size 2: page 1 holds the two newest, and page 2 holds the oldest.
            var page = bll.GetTagList(1, 2, relation, 1);
            Assert.Equal(3, page.rowcount);
            Assert.Equal(new[] { "团队", "Java" }, page.list.Select(t => t.TagName));
            Assert.Equal(new[] { "沟通能力" }, bll.GetTagList(2, 2, relation, 1).list.Select(t => t.TagName));
        }
    }
}
