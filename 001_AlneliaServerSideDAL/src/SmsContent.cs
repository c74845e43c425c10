/*
 * Stores and queries SmsContent records through LINQ to SQL, opening a new DataContext on the
 * Alnelia connection string for each call and disposing it before returning. Add inserts a model,
 * update loads the stored entity with the same SmsId and applies the given model to it before
 * submitting, and GetListByStatus fetches a capped batch filtered by status.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using Alnelia.Framework;
using Alnelia.ServerSide.Model;
using Alnelia.ServerSide;

namespace Alnelia.ServerSide.DAL
{
    public partial class SmsContent
    {
        #region 增加一条数据
        public int Add(Model.SmsContent model)
        {
            using (DataContext dbContext = new DataContext(ConnectString.Alnelia))
            {
                Table<Model.SmsContent> smsTable = dbContext.GetTable<Model.SmsContent>();
                smsTable.InsertOnSubmit(model);
                // SubmitChanges runs the insert, and SmsId is then read back from the same
                // instance that was submitted.
                dbContext.SubmitChanges();
                return model.SmsId;
            }
        }
        #endregion

        #region 更新数据
        public void update(Model.SmsContent model)
        {
            DataContext dbContext = new DataContext(ConnectString.Alnelia);

            try
            {
                Table<Model.SmsContent> smsTable = dbContext.GetTable<Model.SmsContent>();
                // First throws InvalidOperationException when no row has this SmsId, and the
                // finally block still disposes the context.
                Model.SmsContent entity = smsTable.First(m => m.SmsId == model.SmsId);
                // The changes must be made on this entity, which the context loaded and is
                // tracking, because SubmitChanges writes only changes to tracked objects.
                entity.AssembleModel(model);
                dbContext.SubmitChanges();
            }
            finally
            {
                dbContext.Dispose();
            }
        }
        #endregion

        #region 获取列表
        public List<Model.SmsContent> GetListByStatus(int status)
        {
            DataContext dbContext = new DataContext(ConnectString.Alnelia);

            try
            {
                Table<Model.SmsContent> smsTable = dbContext.GetTable<Model.SmsContent>();
                var query = smsTable.Where(t => t.Status == status).Take(500);
                // ToList runs the query before the finally block disposes the context. Returning
                // the deferred query instead would fail when it was enumerated later. Take(500)
                // caps one call at 500 rows.
                return query.ToList<Model.SmsContent>();
            }
            finally
            {
                dbContext.Dispose();
            }
        }
        #endregion
    }
}
