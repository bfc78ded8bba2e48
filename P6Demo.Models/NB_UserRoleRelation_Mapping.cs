/*
 * Maps the UserRoleRelation entity onto the NB_UserRoleRelation table, configuring the key, the
 * user and role columns, AccountState, SeqNo and the update fields. Any entity properties not
 * configured here fall back to Entity Framework's conventions. SeqNo is marked as not generated by
 * the database, so the application must assign it before inserting.
 */
using System.Data.Entity.ModelConfiguration;

namespace P6Demo.Models
{
	/// <summary>
	/// UserRoleRelation的映射类
	/// </summary>
	internal class NB_UserRoleRelation_Mapping : EntityTypeConfiguration<UserRoleRelation>
	{
		/// <summary>
		/// NB_UserRoleRelation
		/// </summary>
		public NB_UserRoleRelation_Mapping()
		{
			// Id alone is the key, so this mapping does not prevent two rows from having the same
			// UserCode and RoleId.
			this.HasKey(t => t.Id);
			this.ToTable("NB_UserRoleRelation");
			// User-Id
			this.Property(t => t.Id).HasColumnName("Id").IsRequired().HasMaxLength(50);
			// User-UserCode
			this.Property(t => t.UserCode).HasColumnName("UserCode").IsRequired().HasMaxLength(50);
			// User-UserName
			this.Property(t => t.UserName).HasColumnName("UserName").IsRequired().HasMaxLength(100);
			// Role-Id
			this.Property(t => t.RoleId).HasColumnName("RoleId").HasMaxLength(50);
			// Role-RoleCode
			this.Property(t => t.RoleCode).HasColumnName("RoleCode").HasMaxLength(50);
			// Org-Name
			this.Property(t => t.OrgName).HasColumnName("OrgName").HasMaxLength(100);
			// ORG-AccountState
			this.Property(t => t.AccountState).HasColumnName("AccountState").HasMaxLength(50).IsRequired();
			// Ordinary-SeqNo
			this.Property(t => t.SeqNo).HasColumnName("SeqNo").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
			// Ordinary-UpdateDate
			this.Property(t => t.UpdateDate).HasColumnName("UpdateDate");
			// Ordinary-UpdateUser
			this.Property(t => t.UpdateUser).HasColumnName("UpdateUser").IsRequired().HasMaxLength(100);
		}
	}
}
