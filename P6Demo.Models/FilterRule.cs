/*
 * Defines FilterRule, one condition of a filter (field, operator, value, or-group) tied to a data
 * privilege by the DataPrivilegeId string, and its Entity Framework mapping to the NB_FilterRule
 * table. The mapping makes Id the key and caps every string column at 50 characters.
 */
using NBlock.Core.ORM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration;

namespace P6Demo.Models
{
    /// <summary>
    /// 过滤规则-JQuery QueryBuilder
    /// </summary>
    [Serializable]
    public class FilterRule : IModel
    {
        #region 内置属性
        public FilterRule()
        {
            // Each new instance gets a 36-character GUID string, which fits the 50-character Id
            // column; a value set later through the setter replaces it.
            Id = Guid.NewGuid().ToString();
        }
        
        public string Id { get; set; }

        #endregion

        #region 实体属性
        /// <summary>
        /// 数据过滤规则分配编码
        /// </summary>
        public string DataPrivilegeId { get; set; }
        /// <summary>
        /// 字段
        /// </summary>
        public string Field { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 操作符
        /// </summary>
        public string OP { get; set; }
        /// <summary>
        /// 或分组
        /// </summary>
        public string OrGroup { get; set; }
        #endregion
    }

    internal class NB_FilterRule_Mapping : EntityTypeConfiguration<FilterRule>
    {
        public NB_FilterRule_Mapping()
        {
            // Id is the only key, and no relationship to DataPrivilege is configured, so
            // DataPrivilegeId is an ordinary column here.
            this.HasKey(t => t.Id);
            this.ToTable("NB_FilterRule");
            this.Property(t => t.Id).HasColumnName("Id").IsRequired().HasMaxLength(50);
            this.Property(t => t.DataPrivilegeId).HasColumnName("DataPrivilegeId").HasMaxLength(50);
            this.Property(t => t.Field).HasColumnName("Field").HasMaxLength(50);
            // Value is also capped at 50, so a longer filter value cannot be stored.
            this.Property(t => t.Value).HasColumnName("Value").HasMaxLength(50);
            this.Property(t => t.OP).HasColumnName("OP").HasMaxLength(50);
            this.Property(t => t.OrGroup).HasColumnName("OrGroup").HasMaxLength(50);

        }
    }
}
