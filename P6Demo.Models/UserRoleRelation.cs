using NBlock.Core.ORM;
using System;
using System.ComponentModel.DataAnnotations;

namespace P6Demo.Models
{
    /// <summary>
    /// 用户角色视图
    /// </summary>
    [Serializable]
    public class UserRoleRelation : IModel
    {
        #region 内置属性
        /// <summary>
        /// A fresh GUID is assigned even though this type carries user and role fields together;
        /// loaded rows replace it with their stored Id.
        /// </summary>
        public UserRoleRelation()
        {
            Id = Guid.NewGuid().ToString();
        }
        
        public string Id { get; set; }
        #endregion
        #region 实体属性
        /// <summary>
        /// 用户账户
        /// </summary>
        public string UserCode { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 角色Id
        /// </summary>
        public string RoleId { get; set; }

        /// <summary>
        /// 角色标识
        /// </summary>
        public string RoleCode { get; set; }
        /// <summary>
        /// 所属机构
        /// </summary>
        public string OrgName { get; set; }
        /// <summary>
        /// 账户状态
        /// </summary>
        public string AccountState { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int SeqNo { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateDate { get; set; }
        /// <summary>
        /// 更新人
        /// </summary>
        public string UpdateUser { get; set; }
        #endregion
    }
}
