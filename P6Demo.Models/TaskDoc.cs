using NBlock.Core.ORM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration;

namespace P6Demo.Models
{
    /// <summary>
    /// 任务和文档关系
    /// </summary>
    [Serializable]
    public class TASKDOC : IModel
    {
        #region 内置属性
        /// <summary>
        /// The local key is a GUID string; the P6-side ids are kept as nullable ints in the p6_
        /// properties.
        /// </summary>
        public TASKDOC()
        {
            Id = Guid.NewGuid().ToString();
        }
        
        public string Id { get; set; }
        #endregion
        #region 实体属性
        /// <summary>
        /// 挣值记录Id
        /// </summary>
        public int? p6_taskdoc_id { get; set; }
        /// <summary>
        /// P6文档Id
        /// </summary>
        public int? p6_doc_id { get; set; }
        /// <summary>
        /// P6项目Id
        /// </summary>
        public int? p6_proj_id { get; set; }
        /// <summary>
        /// P5WBS编码
        /// </summary>
        public int? p6_wbs_id { get; set; }
        /// <summary>
        /// 任务和文档标志Task(任务挣值）或Doc（文档挣值）
        /// </summary>
        public string wp_flag { get; set; }
        /// <summary>
        /// P&任务Id
        /// </summary>
        public int? p6_task_id { get; set; }
        /// <summary>
        /// 记录修改日期
        /// </summary>
        public DateTime? update_date { get; set; }
        /// <summary>
        /// 修改记录人
        /// </summary>
        public string update_user { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? create_date { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string create_user { get; set; }
        /// <summary>
        /// 记录删除SessionId
        /// </summary>
        public int? delete_session_id { get; set; }
        /// <summary>
        /// 记录删除时间
        /// </summary>
        public DateTime? delete_date { get; set; }
        /// <summary>
        /// 文档Id
        /// </summary>
        public string doc_id { get; set; }
        /// <summary>
        /// 项目Id
        /// </summary>
        public string proj_id { get; set; }
        /// <summary>
        /// WBS结构Id
        /// </summary>
        public string wbs_id { get; set; }
        /// <summary>
        /// 任务Id
        /// </summary>
        public string task_id { get; set; }
        #endregion
    }
}
