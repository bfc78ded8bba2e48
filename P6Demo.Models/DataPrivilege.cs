/*
 * Holds one data-privilege record: a master and key, a scope and scope key, and a rule expression
 * string, under a string Id. FilterRule carries a DataPrivilegeId string that can hold this Id.
 */
using NBlock.Core.ORM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration;

namespace P6Demo.Models
{
    /// <summary>
    /// 数据权限
    /// </summary>
    [Serializable]
    public class DataPrivilege : IModel
    {
        #region 内置属性
        public DataPrivilege()
        {
            // Guid.ToString() yields the 36-character hyphenated form; the setter stays public, so
            // a value assigned later replaces it.
            Id = Guid.NewGuid().ToString();
        }
        
        public string Id { get; set; }

        #endregion

        #region 实体属性

        /// <summary>
        /// 主标识
        /// </summary>
        public string Master { get; set; }
        /// <summary>
        /// 主类型值
        /// </summary>
        public string MasterKey { get; set; }
        /// <summary>
        /// 过滤器范围
        /// </summary>
        public string Scope { get; set; }

        /// <summary>
        /// 范围值
        /// </summary>
        public string ScopeKey { get; set; }

        /// <summary>
        /// SQL过滤条件
        /// </summary>
        public string RuleExpression { get; set; }
        #endregion  
    }
}
