/*
 * Maps the UserInfo entity onto the NB_UserInfo table for Entity Framework, with Id as the key and
 * each column given its name, maximum length and nullability. Required string columns such as
 * UserCode, Password and the create and update user fields must be set before saving, or
 * validation fails. OrgId, OrgCode, OrgName and Remark may stay null.
 */
using System.Data.Entity.ModelConfiguration;

namespace P6Demo.Models
{
	/// <summary>
	/// UserInfo的映射类
	/// </summary>
	internal class NB_UserInfo_Mapping : EntityTypeConfiguration<UserInfo>
	{
		/// <summary>
		/// NB_UserInfo
		/// </summary>
		public NB_UserInfo_Mapping()
		{
			// Id is the key, a variable-length string of up to 50 characters, unlike the
			// fixed-length key in the ExcelInfo mapping.
			this.HasKey(t => t.Id);
			// The explicit table name overrides Entity Framework's default of deriving the name
			// from the class, so all queries and saves for UserInfo go to NB_UserInfo.
			this.ToTable("NB_UserInfo");
			// Ordinary-Id
			this.Property(t => t.Id).HasColumnName("Id").IsRequired().HasMaxLength(50);
			// Ordinary-UserCode
			this.Property(t => t.UserCode).HasColumnName("UserCode").IsRequired().HasMaxLength(50);
			// Ordinary-UserName
			this.Property(t => t.UserName).HasColumnName("UserName").IsRequired().HasMaxLength(100);
			// Ordinary-Password
			this.Property(t => t.Password).HasColumnName("Password").HasMaxLength(100).IsRequired();
			// Ordinary-OrgId
			this.Property(t => t.OrgId).HasColumnName("OrgId").HasMaxLength(50).IsOptional();
			// Ordinary-OrgCode
			this.Property(t => t.OrgCode).HasColumnName("OrgCode").HasMaxLength(50).IsOptional();
			// Ordinary-OrgName
			this.Property(t => t.OrgName).HasColumnName("OrgName").HasMaxLength(100).IsOptional();
			// ORG-AccountState
			this.Property(t => t.AccountState).HasColumnName("AccountState").HasMaxLength(50).IsRequired();
			// Ordinary-SeqNo
			this.Property(t => t.SeqNo).HasColumnName("SeqNo").IsRequired(); 
			// Ordinary-Remark
			this.Property(t => t.Remark).HasColumnName("Remark").HasMaxLength(2000).IsOptional();
			// Ordinary-CreateUserId
			this.Property(t => t.CreateUserId).HasColumnName("CreateUserId").HasMaxLength(50).IsRequired();
			// Ordinary-CreateUser
			this.Property(t => t.CreateUser).HasColumnName("CreateUser").HasMaxLength(100).IsRequired();
			// Ordinary-CreateDate
			this.Property(t => t.CreateDate).HasColumnName("CreateDate");
			// Ordinary-UpdateUserId
			this.Property(t => t.UpdateUserId).HasColumnName("UpdateUserId").HasMaxLength(50).IsRequired();
			// Ordinary-UpdateUser
			this.Property(t => t.UpdateUser).HasColumnName("UpdateUser").HasMaxLength(100).IsRequired();
			// Ordinary-UpdateDate
			this.Property(t => t.UpdateDate).HasColumnName("UpdateDate");
		}
	}
}
