/*
 * Maps the ExcelInfo entity onto the NB_ExcelInfo table for Entity Framework, setting its key, its
 * table name and each column's name, length and nullability. It takes effect only when added to a
 * model builder's configurations within this assembly.
 */
using System.Data.Entity.ModelConfiguration;

namespace P6Demo.Models
{
	/// <summary>
	/// ExcelInfo的映射类
	/// </summary>
	internal class NB_ExcelInfo_Mapping : EntityTypeConfiguration<ExcelInfo>
	{
		/// <summary>
		/// NB_ExcelInfo
		/// </summary>
		public NB_ExcelInfo_Mapping()
		{
			// Id is the primary key. The fixed length of 10 set below makes it a padded
			// 10-character column, so a longer Id value fails Entity Framework's length validation
			// on save.
			this.HasKey(t => t.Id);
			this.ToTable("NB_ExcelInfo");
            
			// Ordinary-Id
			this.Property(t => t.Id).HasColumnName("Id").IsRequired().IsFixedLength().HasMaxLength(10);
			// Ordinary-ExcelKey
			this.Property(t => t.ExcelKey).HasColumnName("ExcelKey").IsFixedLength().HasMaxLength(10);
			// Ordinary-ExcelFileName
			this.Property(t => t.ExcelFileName).HasColumnName("ExcelFileName").IsFixedLength().HasMaxLength(10);
			// Ordinary-SeqNo
			this.Property(t => t.SeqNo).HasColumnName("SeqNo");
			// Ordinary-Remark
			this.Property(t => t.Remark).HasColumnName("Remark").HasMaxLength(2000).IsOptional();
			// Ordinary-CreateUserId
			this.Property(t => t.CreateUserId).HasColumnName("CreateUserId").IsRequired().HasMaxLength(50);
			// Ordinary-CreateUser
			this.Property(t => t.CreateUser).HasColumnName("CreateUser").IsRequired().HasMaxLength(100);
			// Ordinary-CreateDate
			this.Property(t => t.CreateDate).HasColumnName("CreateDate");
			// Ordinary-UpdateUserId
			this.Property(t => t.UpdateUserId).HasColumnName("UpdateUserId").IsRequired().HasMaxLength(50);
			// Ordinary-UpdateUser
			this.Property(t => t.UpdateUser).HasColumnName("UpdateUser").IsRequired().HasMaxLength(100);
			// Ordinary-UpdateDate
			this.Property(t => t.UpdateDate).HasColumnName("UpdateDate");
		}
	}
}
