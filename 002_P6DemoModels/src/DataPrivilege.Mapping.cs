using System.ComponentModel.DataAnnotations;
using System.Data.Entity.ModelConfiguration;

namespace P6Demo.Models
{
    /// <summary>
    /// Maps DataPrivilege to NB_DataPrivilege, where every column is fixed-length with at most 10
    /// characters.
    /// </summary>
    internal class NB_DataPrivilege_Mapping : EntityTypeConfiguration<DataPrivilege>
    {
        public NB_DataPrivilege_Mapping()
        {
            this.HasKey(t => t.Id);
            this.ToTable("NB_DataPrivilege");
            // The key is fixed-length 10, so a 36-character GUID string cannot fit in this column.
            this.Property(t => t.Id).HasColumnName("Id").IsRequired()
            .IsFixedLength().HasMaxLength(10);

            this.Property(t => t.Master)
                .HasColumnName("Master")
                .IsFixedLength()
                .HasMaxLength(10);

            this.Property(t => t.MasterKey)
                .HasColumnName("MasterKey")
                .IsFixedLength()
                .HasMaxLength(10);

            this.Property(t => t.Scope)
                .HasColumnName("Scope")
                .IsFixedLength()
                .HasMaxLength(10);

            this.Property(t => t.ScopeKey)
                .HasColumnName("ScopeKey")
                .IsFixedLength()
                .HasMaxLength(10);

            // RuleExpression is also capped at 10 fixed characters, and shorter values are padded
            // by the database.
            this.Property(t => t.RuleExpression)
               .HasColumnName("RuleExpression")
               .IsFixedLength()
               .HasMaxLength(10);

        }
    }
}
