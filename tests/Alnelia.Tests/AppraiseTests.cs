/*
 * Checks that appraisals and appraise tags reach the database, counting rows directly in the
 * Appraise and AppraiseInfo tables because no BLL call here reads them back.
 */
using Alnelia.ServerSide.BLL;
using Alnelia.ServerSide.Model;
using Xunit;

namespace Alnelia.Tests
{
    public class AppraiseTests
    {
        /// <summary>
        /// Counts the undeleted tag rows for one assessed id; both tests use it.
        /// </summary>
        private const string Tags = "select count(0) from Appraise where Assessment=@Id and IsDel=0";

        [Fact]
        public void AnAppraisalIsSavedWithItsGoodAndBadTags()
        {
            int assessed = Data.Unique();
            new AppraiseInfoBLL().Save(new AppraiseInfo { Appraiser = 1, Assessment = assessed, IsCooperate = true, Favourable = "专业,守时", Badpost = "慢" });
            // The two comma-separated good tags and the one bad tag give three rows. Only one of
            // those rows has Type 1, which can only be the single bad tag.
            Assert.Equal(3, Data.Count(Tags, assessed));
            Assert.Equal(1, Data.Count("select count(0) from Appraise where Assessment=@Id and Type=1", assessed));
            Assert.Equal(1, Data.Count("select count(0) from AppraiseInfo where Assessment=@Id and IsCooperate=1", assessed));
        }

        [Fact]
        public void AnAppraiseTagIsAddedAndDeleted()
        {
            var bll = new AppraiseBLL();
            int assessed = Data.Unique();
            int id = bll.Add(new Appraise { Appraiser = 1, Assessment = assessed, Tag = "靠谱" });
            Assert.True(id > 0);
            Assert.Equal(1, Data.Count(Tags, assessed));
            bll.Delete(id);
            Assert.Equal(0, Data.Count(Tags, assessed));
        }
    }
}
