/*
 * Maps the PROJECT entity onto the PROJECT table for Entity Framework, with Id as the key and
 * every other configured column optional. Only Id must be set before saving.
 */
using NBlock;
using NBlock.Core;
using NBlock.Core.ORM;
using System.Data.Entity.ModelConfiguration;

namespace P6Demo.Models
{
	/// <summary>
	/// PROJECT的映射类
	/// </summary>
	internal class PROJECT_Mapping : EntityTypeConfiguration<PROJECT>
	{
		/// <summary>
		/// PROJECT
		/// </summary>
		public PROJECT_Mapping()
		{
			// Id is a required string key of up to 50 characters. Below, proj_name allows 500
			// characters, and create_user allows 255 characters stored as non-Unicode varchar.
			this.HasKey(t => t.Id);
			this.ToTable("PROJECT");
            
			// Ordinary-Id
			this.Property(t => t.Id).HasColumnName("Id").IsRequired().HasMaxLength(50);
			// Ordinary-proj_short_name
			this.Property(t => t.proj_short_name).HasColumnName("proj_short_name").HasMaxLength(50).IsOptional();
			// Ordinary-proj_name
			this.Property(t => t.proj_name).HasColumnName("proj_name").HasMaxLength(500).IsOptional();
			// Ordinary-plan_start_date
			this.Property(t => t.plan_start_date).HasColumnName("plan_start_date").IsOptional();
			// Ordinary-plan_end_date
			this.Property(t => t.plan_end_date).HasColumnName("plan_end_date").IsOptional();
			// Ordinary-proj_id
			this.Property(t => t.proj_id).HasColumnName("proj_id").IsOptional();
			// Ordinary-create_date
			this.Property(t => t.create_date).HasColumnName("create_date").IsOptional();
			// Ordinary-create_user
			this.Property(t => t.create_user).HasColumnName("create_user").HasMaxLength(255).IsUnicode(false).IsOptional();
		}
	}
}
