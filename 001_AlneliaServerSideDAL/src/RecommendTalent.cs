/*
 * Adds and removes RecommendTalent rows through LINQ to SQL, opening a new DataContext on the
 * Alnelia connection for each call.
 */
using System.Data;
using System.Linq;
using System.Data.Linq;
using System.Data.SqlClient;
using Alnelia.ServerSide.Model;
using Alnelia.Framework;
namespace  Alnelia.ServerSide.DAL
{
	/// <summary>
	/// 数据访问类:RecommendTalent
	/// </summary>
	public class RecommendTalent
	{
        public int Add(Alnelia.ServerSide.Model.RecommendTalent model)
        {
            using (DataContext context = new DataContext(ConnectString.Alnelia))
            {
                Table<Alnelia.ServerSide.Model.RecommendTalent> talents = context.GetTable<Alnelia.ServerSide.Model.RecommendTalent>();
                talents.InsertOnSubmit(model);
                // SubmitChanges runs the insert before RecommendId is read, so the value returned
                // is whatever the entity mapping wrote back after the insert.
                context.SubmitChanges();
                return model.RecommendId;
            }
        }
        public void Delete(int talentPoolId)
		{
            using (DataContext context = new DataContext(ConnectString.Alnelia))
            {
                Table<Alnelia.ServerSide.Model.RecommendTalent> talents = context.GetTable<Alnelia.ServerSide.Model.RecommendTalent>();
                // Removes at most one row, the first one found for this TalentPoolId. If nothing
                // matches, no change is submitted.
                var talent = talents.Where(m => m.TalentPoolId == talentPoolId).FirstOrDefault();
                
                if (talent != null)
                {
                    talents.DeleteOnSubmit(talent);
                    context.SubmitChanges();
                }
            }
		}
	}
}
