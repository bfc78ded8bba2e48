using System.ComponentModel.DataAnnotations;
using System.Data.Entity.ModelConfiguration;

namespace P6Demo.Models
{
    /// <summary>
    /// Maps DataPrivilege to NB_DataPrivilege: the key holds a GUID string and the rule a SQL
    /// filter expression; the other columns are fixed-length with at most 10 characters.
    /// </summary>
    internal class NB_DataPrivilege_Mapping : EntityTypeConfiguration<DataPrivilege>
    {
        public NB_DataPrivilege_Mapping()
        {
            this.HasKey(t => t.Id);
            this.ToTable("NB_DataPrivilege");
            this.Property(t => t.Id).HasColumnName("Id").IsRequired()
            .HasMaxLength(50);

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

            this.Property(t => t.RuleExpression)
               .HasColumnName("RuleExpression")
               .HasMaxLength(2000);

        }
    }
}
