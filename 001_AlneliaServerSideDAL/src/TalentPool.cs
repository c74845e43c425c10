/*
 * Reads and writes TalentPool records through LINQ to SQL, opening a new DataContext on
 * ConnectString.Alnelia in each method and disposing it before returning, so no context or tracked
 * entity is shared between calls. Add inserts a model and returns its TalentPoolId. update loads
 * the stored row and copies the incoming values onto it before submitting. GetModel and GetList
 * skip rows whose IsDel flag is set. GetList also filters by advisor and creation-time window,
 * counts the matches and returns one page of them.
 */
using System;
using System.Data;
using System.Linq;
using Alnelia.Framework;
using System.Data.SqlClient;
using System.Data.Linq;
using Alnelia.ServerSide.Model;
using System.Linq.Expressions;

namespace Alnelia.ServerSide.DAL
{
    public class TalentPool
    {
        /// <summary>
        /// 增加数据
        /// </summary>
        public int Add(Model.TalentPool model)
        {
            using (DataContext dataContext = new DataContext(ConnectString.Alnelia))
            {
                Table<Model.TalentPool> table = dataContext.GetTable<Model.TalentPool>();
                table.InsertOnSubmit(model);
                dataContext.SubmitChanges();
                // Read after SubmitChanges, so any key the mapping writes back on insert is the
                // value returned.
                return model.TalentPoolId;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public void update(Model.TalentPool model)
        {
            DataContext dataContext = new DataContext(ConnectString.Alnelia);
            try
            {
                Table<Model.TalentPool> table = dataContext.GetTable<Model.TalentPool>();
                // First throws InvalidOperationException when no row has this id, so updating a
                // missing record fails instead of doing nothing; rows flagged IsDel are not
                // excluded here.
                Model.TalentPool record = table.First(m => m.TalentPoolId
                    == model.TalentPoolId);
                // The record is tracked by this context, so whatever AssembleModel changes on it
                // is what SubmitChanges writes.
                record.AssembleModel(model);
                dataContext.SubmitChanges();
            }
            finally
            {
                dataContext.Dispose();
            }
        }

        /// <summary>
        /// 获取单个数据模型
        /// </summary>
        public Model.TalentPool GetModel(int talentId)
        {
            DataContext dataContext = new DataContext(ConnectString.Alnelia);
            try
            {
                Table<Model.TalentPool> table = dataContext.GetTable<Model.TalentPool>();
                var result = table.Where(m => m.TalentPoolId
                    == talentId &&m.IsDel==false);
                // Null when the id does not exist or the row is flagged deleted.
                return result.FirstOrDefault();
            }
            finally
            {
                dataContext.Dispose();
            }
        }
        /// <summary>
        /// 顾问名下人才库列表
        /// </summary>
        public BaseStandardModelItem<Model.TalentPool> GetList(int pageIndex, 
            int pageSize, int userInfoId, DateTime? startTime, DateTime? endTime)
        {
            using (DataContext dataContext = new DataContext(ConnectString.Alnelia))
            {
                var result = new BaseStandardModelItem<Model.TalentPool>();
                result.pageindex = pageIndex;
                result.pagecount = pageSize;
                Table<Model.TalentPool> table = dataContext.GetTable<Model.TalentPool>();
                
                // A null startTime or endTime turns that bound off, and a row with no CreateTime
                // always passes the start check.
                var allResult = table
                    .Where(m => m.AdvisorId == userInfoId && m.IsDel == false
                        && (m.CreateTime == null || startTime == null ||
                        m.CreateTime >= startTime) && (endTime == null ||
                        m.CreateTime <= endTime));
                // Total matches before paging, so callers can work out the number of pages.
                result.rowcount = allResult.Count();
                // Pages start at 1: pageIndex 3 with pageSize 10 skips 20 rows and returns rows 21
                // to 30.
                result.list = allResult.Skip((pageIndex - 1) * 
                    pageSize).Take(pageSize).ToList();
                return result;
            }
        }
    }
}
