/*
 * Maps UserRole to the NB_UserRole table with Id as the key. It links a role and a user by both Id
 * and code, each capped at 50 characters, and adds required audit columns.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.ModelConfiguration;

namespace P6Demo.Models
{
    internal class NB_UserRole_Mapping : EntityTypeConfiguration<UserRole>
    {
        public NB_UserRole_Mapping()
        {
            this.HasKey(t => t.Id);
            this.ToTable("NB_UserRole");
            this.Property(t => t.Id).HasColumnName("Id").IsRequired().HasMaxLength(50);
            this.Property(t => t.RoleId).HasColumnName("RoleId").HasMaxLength(50);
            this.Property(t => t.RoleCode).HasColumnName("RoleCode").HasMaxLength(50);
            this.Property(t => t.UserId).HasColumnName("UserId").HasMaxLength(50);
            this.Property(t => t.UserCode).HasColumnName("UserCode").HasMaxLength(50);
            // The creator and updater Id and name columns are required, so a row fails validation
            // on save, including its first insert, until both pairs are filled.
            this.Property(t => t.CreateUserId).HasColumnName("CreateUserId").IsRequired().HasMaxLength(50);
            this.Property(t => t.CreateUser).HasColumnName("CreateUser").IsRequired().HasMaxLength(100);
            // CreateDate and UpdateDate get names only, so their nullability follows the UserRole
            // property types.
            this.Property(t => t.CreateDate).HasColumnName("CreateDate");
            this.Property(t => t.UpdateUserId).HasColumnName("UpdateUserId").IsRequired().HasMaxLength(50);
            this.Property(t => t.UpdateUser).HasColumnName("UpdateUser").IsRequired().HasMaxLength(100);
            this.Property(t => t.UpdateDate).HasColumnName("UpdateDate");
        }
    }
}
