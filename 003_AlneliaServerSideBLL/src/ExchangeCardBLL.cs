/*
 * Serves card exchanges over one DAL.ExchangeCard instance. Most methods call the DAL directly,
 * and only IsChangeCard runs through AspectF.Define. Inserts stamp CreateTime and both update
 * paths stamp ModifyTime on the model before saving. The list queries pass the paging, user, type
 * and status filters straight through.
 */
using System;
using System.Collections.Generic;
using Alnelia.Framework;

namespace Alnelia.ServerSide.BLL
{
    /// <summary>
    /// 交换名片服务
    /// </summary>
    public class ExchangeCardBLL
    {
        #region Sington
        private readonly DAL.ExchangeCard dal = new DAL.ExchangeCard();
        #endregion Sington

        #region 增加
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model">模型</param>
        /// <returns>交换名片标示</returns>
        public int Add(Model.ExchangeCard model)
        {
            // CreateTime is set on the caller's model here rather than left to the DAL.
            model.CreateTime = DateTime.Now;
            return dal.Add(model);
        }
        #endregion 增加

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="exchangeCardId">标示</param>
        public void Delete(int exchangeCardId)
        {
            // Deletes by id without loading or checking the row first.
            dal.Delete(exchangeCardId);
        }
        #endregion 删除

        #region 获取交换名片列表
        /// <summary>
        /// 获取交换名片列表
        /// </summary>
        /// <param name="pageIndex">第几页</param>
        /// <param name="pageSize">Page大小</param>
        /// <param name="userInfoId">用户Id</param>
        /// <param name="type">类型</param>
        /// <param name="status">查询状态</param>
        /// <returns>交换名片帮助类</returns>
        public Framework.BaseStandardModelItem<Model.ExchangeCard> GetExchangeCardList(
            int pageIndex,
            int pageSize,
            int userInfoId,
            int type,
            int status)
        {
            // pageIndex, pageSize and the three filters go to the DAL unchanged. This method and
            // GetHrContactList take identical parameters and differ only in which DAL query they
            // call.
            return dal.GetExchangeCardList(pageIndex, pageSize, userInfoId, type, status);
        }
        #endregion 获取交换名片列表

        #region 获取Hr联系
        /// <summary>
        /// 获取Hr联系
        /// </summary>
        /// <param name="pageIndex">第几页</param>
        /// <param name="pageSize">Page大小</param>
        /// <param name="userInfoId">用户Id</param>
        /// <param name="type">类型</param>
        /// <param name="status">查询状态</param>
        /// <returns>Hr联系帮助类</returns>
        public Framework.BaseStandardModelItem<Model.ExchangeCard> GetHrContactList(
            int pageIndex,
            int pageSize,
            int userInfoId,
            int type,
            int status)
        {
            return dal.GetHrContactList(pageIndex, pageSize, userInfoId, type, status);
        }
        #endregion 获取Hr联系

        #region 更新交换名片状态
        /// <summary>
        /// 更新交换名片
        /// </summary>
        /// <param name="exchangeCardId">交换名片标示</param>
        /// <param name="status">状态</param>
        public void UpdateStatus(int exchangeCardId, int status)
        {
            // Loads the row, changes Status, stamps ModifyTime and saves the whole model. The id
            // must exist, because the loaded model is used without a null check.
            var model = dal.GetModel(exchangeCardId);
            model.Status = status;
            model.ModifyTime = DateTime.Now;
            dal.Update(model);
        }
        #endregion 更新交换名片状态

        #region 判断是否交换名片
        /// <summary>
        /// 判断是否交换名片
        /// </summary>
        /// <param name="userInfoId">用户Id</param>
        /// <param name="currentUserInfoId">当前用户Id</param>
        /// <returns></returns>
        public bool IsChangeCard(int userInfoId, int currentUserInfoId)
        {
            return AspectF.Define
                .Return(() =>
                    {
                        // Passes both user ids to the DAL in the caller's order. This is the only
                        // method in this class wrapped in AspectF.
                        return dal.IsChangeCard(userInfoId, currentUserInfoId);
                    });
        }
        #endregion 判断是否交换名片

        #region 短信查询
        /// <summary>
        /// 短信查询
        /// </summary>
        /// <returns>交换名片列表</returns>
        public List<Model.ExchangeCard> GetSmsList()
        {
            // Takes no filter, so the choice of rows for SMS is made entirely in the DAL.
            return dal.GetSmsList();
        }
        #endregion 短信查询

        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model">模型</param>
        public void Update(Model.ExchangeCard model)
        {
            // Unlike UpdateStatus, this saves the caller's model as given after only refreshing
            // ModifyTime.
            model.ModifyTime = DateTime.Now;
            dal.Update(model);
        }
        #endregion 更新
    }
}
