/*
 * Defines a role as a serializable, auditable model with a code, a name, a nullable system flag,
 * an optional sort number and a remark. The constructor sets Id to a new GUID string, and the
 * audit fields are left for the saving code to fill.
 */
using System;
using System.ComponentModel.DataAnnotations;
using NBlock.Core.ORM;

namespace P6Demo.Models
{
    [Serializable]
    public class Role : IModel, IAuditable
    {
        public Role()
        {
            this.Id = Guid.NewGuid().ToString();
        }
        /// <summary>
        ///主键 
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        ///角色编号 
        /// </summary>
        [DisplayAttribute(Name="角色编号")]
        public string RoleCode { get; set; }
        /// <summary>
        ///角色名称 
        /// </summary>
        [DisplayAttribute(Name="角色名称")]
        public string RoleName { get; set; }
        /// <summary>
        ///是否系统角色
        /// </summary>
        [DisplayAttribute(Name="系统角色")]
        public bool? IsSystem { get; set; }
        /// <summary>
        ///排序号
        /// </summary>
        [DisplayAttribute(Name="排序号")]
        public int? SeqNo { get; set; }
        /// <summary>
        ///描述 
        /// </summary>
        [DisplayAttribute(Name="备注")]
        public string Remark { get; set; }
        /// <summary>
        /// IsSystem and SeqNo above are nullable, so null means "not set", which is distinct from
        /// false or 0; the creator's Id and name share one display name.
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
        /// UpdateDate is not nullable, so it defaults to DateTime.MinValue until it is assigned.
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
