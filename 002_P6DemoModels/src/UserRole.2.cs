using System;
using System.ComponentModel.DataAnnotations;
using NBlock.Core.ORM;

namespace P6Demo.Models
{
    /// <summary>
    /// Link between a user and a role. Both sides are stored by id and by code, and neither is
    /// enforced by a foreign key in this mapping.
    /// </summary>
    [Serializable]
    public class UserRole : IModel
    {
        public UserRole()
        {
            // The link row has its own GUID key, so the same user and role pair can be inserted
            // twice.
            this.Id = Guid.NewGuid().ToString();
        }

        /// <summary>
        ///主键
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        ///岗位标识
        /// </summary>
        [DisplayAttribute(Name="岗位标识")]
        public string RoleId { get; set; }
        ///<summary>
        ///角色编号
        /// </summary>
        [DisplayAttribute(Name="岗位编号")]
        public string RoleCode { get; set; }

        ///<summary>
        ///用户标识
        /// </summary>
        [DisplayAttribute(Name="用户编号")]
        public string UserId { get; set; }

        ///<summary>
        ///用户账号
        /// </summary>
        [DisplayAttribute(Name="用户账号")]
        public string UserCode { get; set; }

        /// <summary>
        /// The create audit pair is required by the mapping, so a null value blocks saving.
        /// </summary>
        [DisplayAttribute(Name="创建人")]
        public string CreateUserId { get; set; }
        /// <summary>
        ///创建者 
        /// </summary>
        [DisplayAttribute(Name="创建人")]
        public string CreateUser { get; set; }
        /// <summary>
        ///创建时间 
        /// </summary>
        [DisplayAttribute(Name="创建时间")]

        public DateTime CreateDate { get; set; }

        /// <summary>
        /// The update audit fields are also required, so they must be set on insert, not only on
        /// update.
        /// </summary>
        [DisplayAttribute(Name="更新人")]
        public string UpdateUserId { get; set; }
        /// <summary>
        ///最后更新者 
        /// </summary>
        [DisplayAttribute(Name="更新人")]
        public string UpdateUser { get; set; }
        /// <summary>
        ///最后更新时间 
        /// </summary>
        [DisplayAttribute(Name="更新时间")]
        public DateTime UpdateDate { get; set; }


    }
}
