/*
 * Inserts and deletes Model.Appraise rows with LINQ to SQL. Each call opens a new DataContext on
 * ConnectString.Alnelia and disposes it before returning. Unlike the soft deletes in the SQL-text
 * classes, Delete removes the row from the table.
 */
using System.Data;
using Alnelia.Framework;
using System.Data.SqlClient;
using Alnelia.ServerSide.Model;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Linq;
namespace Alnelia.ServerSide.DAL
{
	/// <summary>
	/// 数据访问类:Appraise
	/// </summary>
	public class Appraise
	{
		public Appraise()
		{}
        #region  BasicMethod

  

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.Appraise model)
        {
            using (DataContext dbContext = new DataContext(ConnectString.Alnelia))
            {
                Table<Model.Appraise> table = dbContext.GetTable<Model.Appraise>();
                table.InsertOnSubmit(model);
                dbContext.SubmitChanges();
            }
            // Read after SubmitChanges has run the insert, so it holds whatever key the LINQ to
            // SQL mapping copied back onto the model.
            return model.AppraiseId; ;
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AppraiseId)
        {
            using (DataContext dbContext = new DataContext(ConnectString.Alnelia))
            {
                Table<Alnelia.ServerSide.Model.Appraise> table = dbContext.GetTable<Alnelia.ServerSide.Model.Appraise>();
                // The lookup has no IsDel condition, so any row with this id is found.
                Alnelia.ServerSide.Model.Appraise model = table.Where (m => m.AppraiseId == AppraiseId).FirstOrDefault();
                // An unknown id returns false without calling SubmitChanges.
                if (model == null)
                {
                    return false;
                }
                table.DeleteOnSubmit(model);
                dbContext.SubmitChanges();
            }
            return true;

        }
        #endregion

          
	}
}
