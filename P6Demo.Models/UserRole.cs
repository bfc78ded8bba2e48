/*
 * Declares UserRole, which ties a user to a role by both Id and code strings and carries audit
 * fields, and holds Entity Framework mappings for the Role and Organization types to the NB_Role
 * and NB_Organization tables. Both mappings set Id as the key, pin each column name, cap string
 * lengths and make the four audit user columns required.
 */
using NBlock.Core.ORM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration;

namespace P6Demo.Models
{
    /// <summary>
    /// 用户角色关系
    /// </summary>
    [Serializable]
    public class UserRole : IModel,IAuditable
    {
        #region 内置属性
        public UserRole()
        {
            // Id gets a new GUID string; RoleId with RoleCode and UserId with UserCode are
            // independent strings, so nothing here keeps each pair in step.
            Id = Guid.NewGuid().ToString();
        }
        
        public string Id { get; set; }
        #endregion

        #region 实体属性
        /// <summary>
        /// 角色Id
        /// </summary>
        [DisplayAttribute(Name="岗位标识")]
        public string RoleId { get; set; }

        /// <summary>
        /// 角色标识
        /// </summary>
        [DisplayAttribute(Name="岗位编号")]
        public string RoleCode { get; set; }


        /// <summary>
        /// 用户Id
        /// </summary>
        [DisplayAttribute(Name="用户编号")]
        public string UserId { get; set; }
        /// <summary>
        /// 用户账号
        /// </summary>
        [DisplayAttribute(Name="用户账号")]
        public string UserCode { get; set; }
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

    internal class NB_Role_Mapping : EntityTypeConfiguration<Role>
    {
        /// <summary>
        /// Column names are given explicitly, so renaming a property on Role leaves its column name
        /// unchanged.
        /// </summary>
        public NB_Role_Mapping()
        {
            // Role is keyed only by Id; RoleCode has no uniqueness setting in this mapping.
            this.HasKey(t => t.Id);
            this.ToTable("NB_Role");
            this.Property(t => t.Id).HasColumnName("Id").IsRequired().HasMaxLength(50);
            this.Property(t => t.RoleCode).HasColumnName("RoleCode").HasMaxLength(50);
            this.Property(t => t.RoleName).HasColumnName("RoleName").HasMaxLength(100);
            this.Property(t => t.IsSystem).HasColumnName("IsSystem");
            this.Property(t => t.SeqNo).HasColumnName("SeqNo");
            // Remark allows 1000 characters here, half the 2000 allowed for the Organization
            // remark below.
            this.Property(t => t.Remark).HasColumnName("Remark").HasMaxLength(1000);
            // The four audit user columns are required, so saving a Role with any of them null
            // fails Entity Framework validation or the NOT NULL column constraint.
            this.Property(t => t.CreateUserId).HasColumnName("CreateUserId").IsRequired().HasMaxLength(50);
            this.Property(t => t.CreateUser).HasColumnName("CreateUser").IsRequired().HasMaxLength(100);
            this.Property(t => t.CreateDate).HasColumnName("CreateDate");
            this.Property(t => t.UpdateUserId).HasColumnName("UpdateUserId").IsRequired().HasMaxLength(50);
            this.Property(t => t.UpdateUser).HasColumnName("UpdateUser").IsRequired().HasMaxLength(100);
            this.Property(t => t.UpdateDate).HasColumnName("UpdateDate");

        }
    }

    internal class NB_Organization_Mapping : EntityTypeConfiguration<Organization>
    {
        public NB_Organization_Mapping()
        {
            // Organization is likewise keyed by Id alone; ParentId and ParentCode are plain
            // columns, and no self-relationship is declared.
            this.HasKey(t => t.Id);
            this.ToTable("NB_Organization");
            this.Property(t => t.Id).HasColumnName("Id").IsRequired().HasMaxLength(50);
            this.Property(t => t.OrgCode).HasColumnName("OrgCode").HasMaxLength(50);
            this.Property(t => t.OrgName).HasColumnName("OrgName").HasMaxLength(100);
            this.Property(t => t.OrgType).HasColumnName("OrgType").HasMaxLength(50);
            this.Property(t => t.ParentId).HasColumnName("ParentId").HasMaxLength(50);
            this.Property(t => t.ParentCode).HasColumnName("ParentCode").HasMaxLength(50);
            // ParentName is stored with each row, and this mapping does nothing to keep it
            // matching the parent's OrgName.
            this.Property(t => t.ParentName).HasColumnName("ParentName").HasMaxLength(100);
            // FullPath can hold up to 2000 characters, which bounds how long a path can grow.
            this.Property(t => t.FullPath).HasColumnName("FullPath").HasMaxLength(2000);
            // UnitId, UnitCode and UnitName are further stored copies beside the parent fields,
            // each with its own length cap.
            this.Property(t => t.UnitId).HasColumnName("UnitId").HasMaxLength(50);
            this.Property(t => t.UnitCode).HasColumnName("UnitCode").HasMaxLength(50);
            this.Property(t => t.UnitName).HasColumnName("UnitName").HasMaxLength(100);
            this.Property(t => t.SeqNo).HasColumnName("SeqNo");
            this.Property(t => t.Remark).HasColumnName("Remark").HasMaxLength(2000);
            // As in the Role mapping, the four audit user columns are required.
            this.Property(t => t.CreateUserId).HasColumnName("CreateUserId").IsRequired().HasMaxLength(50);
            this.Property(t => t.CreateUser).HasColumnName("CreateUser").IsRequired().HasMaxLength(100);
            this.Property(t => t.CreateDate).HasColumnName("CreateDate");
            this.Property(t => t.UpdateUserId).HasColumnName("UpdateUserId").IsRequired().HasMaxLength(50);
            this.Property(t => t.UpdateUser).HasColumnName("UpdateUser").IsRequired().HasMaxLength(100);
            this.Property(t => t.UpdateDate).HasColumnName("UpdateDate");

        }
    }
}
