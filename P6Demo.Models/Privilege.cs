/*
 * Models a node in a privilege tree, linked to its parent by the ParentId and ParentCode strings,
 * with URL, controller and action fields and audit fields. PrivilegeTypeEnum is a typed view of
 * the PrivilegeType string that parses the stored name on read and writes the enum name on set.
 * ParentName is marked NotMapped, so it is never read from or written to a column.
 */
using NBlock.Core.ORM;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace P6Demo.Models
{
    /// <summary>
    /// 权限点
    /// </summary>
    [Serializable]
    public class Privilege : IAuditable, ITreeModel
    {
        #region 内置属性
        public Privilege()
        {
            // A new GUID string becomes the default Id; assigning Id later replaces it.
            Id = Guid.NewGuid().ToString();
        }
        
        public string Id { get; set; }
        #endregion

        #region 实体属性
        /// <summary>
        /// 权限点标识
        /// </summary>
        [Display(Name = "权限标识")]
        public string PrivilegeCode { get; set; }
        /// <summary>
        /// 权限点名称
        /// </summary>
        [Display(Name = "权限名称")]
        public string PrivilegeName { get; set; }
        /// <summary>
        /// 权限点类型
        /// </summary>
        [Display(Name = "权限类型")]
        public string PrivilegeType { get; set; }
        /// <summary>
        /// 父权限点标识
        /// </summary>
        [Display(Name = "父权限标识")]
        public string ParentId { get; set; }
        /// <summary>
        /// 父权限点标识
        /// </summary>
        public string ParentCode { get; set; }
        /// <summary>
        /// 全路径
        /// </summary>
        [Display(Name = "全路径")]
        public string FullPath { get; set; }
        /// <summary>
        /// 权限点资源地址,若选择菜单类型则为菜单地址,若为操作,则为对应操作的地址,看是URL实际地址,而非控制器地址
        /// </summary>
        [Display(Name = "资源地址")]
        public string Url { get; set; }
        /// <summary>
        /// 控制器名称
        /// </summary>
        public string ControllerName { get; set; }
        /// <summary>
        /// Action名称
        /// </summary>
        public string ActionName { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        [Display(Name = "排序号")]
        public int SeqNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [Display(Name = "备注")]
        public string Remark { get; set; }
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

        #region 枚举属性
        /// <summary>
        /// 权限点类型——枚举
        /// </summary>
        [NotMapped]
        [Display(Name = "权限类型")]
        public PrivilegeType? PrivilegeTypeEnum
        {
            // The getter parses on every read and caches nothing, so it always reflects the
            // current PrivilegeType string.
            get
            {
                // A null or empty PrivilegeType reads as null instead of being parsed, so an unset
                // type never throws.
                if (!string.IsNullOrEmpty(PrivilegeType))
                {
                    // Enum.Parse matches member names case-sensitively and also accepts numeric
                    // text; any other stored string throws ArgumentException on read.
                    return (PrivilegeType)Enum.Parse(typeof(PrivilegeType), PrivilegeType);
                }
                return null;
            }
            // Setting null stores an empty string, because ToString() on a nullable without a
            // value returns empty text, and the getter then reads it back as null.
            set { this.PrivilegeType = value.ToString(); }
        }
        #endregion

        #region 扩展属性
        /// <summary>
        /// 父权限点名称
        /// </summary>
        [NotMapped]
        [Display(Name = "父权限名称")]
        public string ParentName { get; set; }
        #endregion
    }
}
