using NBlock.Core.ORM;
using System;
using System.ComponentModel.DataAnnotations;

namespace P6Demo.Models
{
    /// <summary>
    /// 权限
    /// </summary>
    [Serializable]
    public class Permission : IModel, IAuditable
    {
        #region 内置属性
        /// <summary>
        /// Each permission entry gets its own GUID key at construction.
        /// </summary>
        public Permission()
        {
            Id = Guid.NewGuid().ToString();
        }
        
        public string Id { get; set; }
        #endregion
        #region 实体属性
        /// <summary>
        /// 主类型（枚举Role Organization User）
        /// </summary>
        public string MasterType { get; set; }
        /// <summary>
        /// 主类型标识
        /// </summary>
        public string MasterValue { get; set; }
        /// <summary>
        /// 功能点Id
        /// </summary>
        public string PrivilegeId { get; set; }

        /// <summary>
        /// 功能点编码
        /// </summary>
        public string PrivilegeCode { get; set; }
        /// <summary>
        /// 功能类型（枚举Page Function Element）
        /// </summary>
        public string PrivilegeType { get; set; }
        /// <summary>
        /// 权限操作（枚举：Permit、Forbid）
        /// </summary>
        [Display(Name = "权限操作（枚举：Permit、Forbid）")]
        public string Operation { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        [Display(Name = "创建人")]
        public string CreateUserId { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        [Display(Name = "创建人")]
        public string CreateUser { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [Display(Name = "创建时间")]
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 更新人
        /// </summary>
        [Display(Name = "更新人")]
        public string UpdateUserId { get; set; }
        /// <summary>
        /// 更新人
        /// </summary>
        [Display(Name = "更新人")]
        public string UpdateUser { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        [Display(Name = "更新时间")]
        public DateTime UpdateDate { get; set; }
        #endregion
    }
}
