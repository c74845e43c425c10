/*
 * Exercises the job application and job follow business layers, reading each row back through the
 * matching data-layer class instead of the BLL, so the assertions see what was actually stored.
 * Every id comes from Data.Unique, so a rerun against the same database does not collide with
 * earlier rows.
 */
using Alnelia.ServerSide.BLL;
using Alnelia.ServerSide.Model;
using Xunit;

namespace Alnelia.Tests
{
    public class ApplyFollowTests
    {
        [Fact]
        public void AnApplicationIsAddedItsStatusChangedAndDeleted()
        {
            var bll = new ApplyJobBLL();
            var dal = new ServerSide.DAL.ApplyJob();
            int id = bll.Add(new ApplyJob { JobId = Data.Unique(), UserInfoId = Data.Unique() });
            Assert.NotNull(dal.GetModel(id).CreateTime);
            bll.UpdateStatus(id, 3);
            Assert.Equal(3, dal.GetModel(id).Status);

            var model = dal.GetModel(id);
            model.Status = 4;
            // Delete with a model is expected to write its fields back and stamp ModiyTime while
            // keeping the row; only Delete by id further down makes GetModel return null.
            bll.Delete(model);
            Assert.Equal(4, dal.GetModel(id).Status);
            Assert.NotNull(dal.GetModel(id).ModiyTime);

            bll.Delete(id);
            Assert.Null(dal.GetModel(id));
        }

        [Fact]
        public void AFollowIsAddedAndDeleted()
        {
            var bll = new FollowJobBLL();
            var dal = new ServerSide.DAL.FollowJob();
            int id = bll.Add(new FollowJob { JobId = Data.Unique(), UserInfoId = Data.Unique() });
            var model = dal.GetModel(id);
            Assert.NotNull(model.CreateTime);
            model.IsDel = true;
            // For a follow, Delete with a model whose IsDel is true hides the row just as Delete
            // by id does.
            bll.Delete(model);
            Assert.Null(dal.GetModel(id));

            int other = bll.Add(new FollowJob { JobId = Data.Unique(), UserInfoId = Data.Unique() });
            bll.Delete(other);
            Assert.Null(dal.GetModel(other));
        }
    }
}
