/*
 * Models a user account and its audit fields. AccountStateEnum is an unmapped typed view of the
 * AccountState string: it parses the stored name on read and writes the enum name back on set,
 * treating an unset state as Normal.
 */
using NBlock.Core.ORM;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace P6Demo.Models
{
    /// <summary>
    /// 用户信息
    /// </summary>
    [Serializable]
    public class UserInfo : IModel,IAuditable
    {
        #region 内置属性
        public UserInfo()
        {
            // Id defaults to a fresh 36-character GUID string.
            Id = Guid.NewGuid().ToString();
        }
        
        public string Id { get; set; }
        #endregion

        #region 实体属性
        /// <summary>
        /// 用户账户
        /// </summary>
        [Display(Name = "用户账号")]
        public string UserCode { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        [Display(Name = "用户姓名")]
        public string UserName { get; set; }
        /// <summary>
        /// 账户密码
        /// </summary>
        [Display(Name = "账号密码")]
        public string Password { get; set; }
        /// <summary> 
        /// 所属机构编码
        /// </summary>
        public string OrgId { get; set; }
        /// <summary>
        /// 所属机构
        /// </summary>
        [Display(Name = "所属部门")]
        public string OrgCode { get; set; }
        /// <summary>
        /// 所属机构名称
        /// </summary>
        [Display(Name = "所属部门")]
        public string OrgName { get; set; }
        /// <summary>
        /// 账户状态
        /// </summary>
        [Display(Name = "账号状态")]
        public string AccountState { get; set; }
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
        /// 账户状态枚举
        /// </summary>
        [NotMapped]
        [Display(Name = "账号状态")]
        public AccountState AccountStateEnum
        {
            get
            {
                // A null or empty state reads as Normal, but the string itself stays empty until
                // the setter runs, so queries on the AccountState column will not see Normal for
                // such rows.
                if (!string.IsNullOrEmpty(AccountState))
                {
                    // Parsing is case-sensitive by name and accepts numeric text; a stored value
                    // that names no member throws ArgumentException.
                    return (AccountState)Enum.Parse(typeof(AccountState), AccountState);
                }
                return P6Demo.Models.AccountState.Normal;
            }
            set
            {
                // The enum name, not its number, is written, which is the form the getter's
                // Enum.Parse reads back; AccountState is never null after a set because a
                // non-nullable enum's ToString() always returns text.
                this.AccountState = value.ToString();
            }
        }
        #endregion

    }
}
