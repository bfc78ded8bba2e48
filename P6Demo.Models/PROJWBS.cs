/*
 * Describes a WBS node row in the PROJWBS table and maps it with Entity Framework. PROJWBS is a
 * plain property bag whose place in the tree is held only as strings: parent_wbs_id, the full_id
 * path and the p6_ copies of the ids, and nothing in the class checks that they agree.
 * PROJWBS_Mapping names each column, sets Id as the key, and fixes the string lengths and Unicode
 * choices that bound what callers may write.
 */
using NBlock.Core.ORM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration;

namespace P6Demo.Models
{
    /// <summary>
    /// WBS结构表
    /// </summary>
    [Serializable]
    public class PROJWBS : IModel
    {
        #region 内置属性
        public PROJWBS()
        {
            // Id is set here from a new GUID, 36 characters with hyphens, not by the database; it
            // is a separate value from the guid and p6_wbs_id columns.
            Id = Guid.NewGuid().ToString();
        }
        
        public string Id { get; set; }
        #endregion

        #region 实体属性
        /// <summary>
        /// 父级WBS编码
        /// </summary>
        public string parent_wbs_id { get; set; }
        /// <summary>
        /// 子2级及以下级别，当前节点的完整路径层级编码（编码用.分割）
        /// </summary>
        public string full_id { get; set; }
        /// <summary>
        /// 对应的项目Id
        /// </summary>
        public string proj_id { get; set; }
        /// <summary>
        /// OBS对象Id
        /// </summary>
        public int? obs_id { get; set; }
        /// <summary>
        /// 相同WBS元素序号
        /// </summary>
        public int? seq_num { get; set; }
        /// <summary>
        /// WBS权重
        /// </summary>
        public decimal? est_wt { get; set; }
        /// <summary>
        /// 项目级结构属性 Y为项目级 N为非项目级
        /// </summary>
        public string proj_node_flag { get; set; }
        /// <summary>
        /// 概算数据属性 Y为概算数据 N非概算数据
        /// </summary>
        public string sum_data_flag { get; set; }
        /// <summary>
        /// WBS状态编码
        /// </summary>
        public string status_code { get; set; }
        /// <summary>
        /// WBS编码
        /// </summary>
        public string wbs_short_name { get; set; }
        /// <summary>
        /// WBS名称
        /// </summary>
        public string wbs_name { get; set; }
        /// <summary>
        /// 项目阶段选项Id
        /// </summary>
        public int? phase_id { get; set; }
        /// <summary>
        /// WBS完成百分比
        /// </summary>
        public int? ev_user_pct { get; set; }
        /// <summary>
        /// 用户自定义ETC值（挣值ACWP）
        /// </summary>
        public decimal? ev_etc_user_value { get; set; }
        /// <summary>
        /// 实施账户初始预算金额预计支出
        /// </summary>
        public decimal? orig_P6Demo { get; set; }
        /// <summary>
        /// 实施账户剩余预计支出
        /// </summary>
        public decimal? indep_remain_total_P6Demo { get; set; }
        /// <summary>
        /// 年度折现率
        /// </summary>
        public decimal? ann_dscnt_rate_pct { get; set; }
        /// <summary>
        /// Asset profile UNIFORM表示年平均支出 FRONT_LOADED先高后低递减 BACK_LOADED后高前低递增 BELL自前向后高 再后向前低
        /// </summary>
        public string dscnt_period_type { get; set; }
        /// <summary>
        /// 合同剩余工作量。
        /// </summary>
        public decimal? indep_remain_work_qty { get; set; }
        /// <summary>
        /// 非实施账户预计开始日期
        /// </summary>
        public DateTime? anticip_start_date { get; set; }
        /// <summary>
        /// 非实施账户预计结束日期
        /// </summary>
        public DateTime? anticip_end_date { get; set; }
        /// <summary>
        /// 挣值（BCWP）计算方式
        /// </summary>
        public string ev_compute_type { get; set; }
        /// <summary>
        /// 计算ETC 的方式
        /// </summary>
        public string ev_etc_compute_type { get; set; }
        /// <summary>
        /// 部门Id
        /// </summary>
        public int? resp_team_id { get; set; }
        /// <summary>
        /// 周期，迭代ID
        /// </summary>
        public int? iteration_id { get; set; }
        /// <summary>
        /// 创建的唯一表示
        /// </summary>
        public string guid { get; set; }
        /// <summary>
        /// 来源WBS的GUID（从项目创建）
        /// </summary>
        public string tmpl_guid { get; set; }
        /// <summary>
        /// 计划工作量
        /// </summary>
        public decimal? original_qty { get; set; }
        /// <summary>
        /// 工作量剩余
        /// </summary>
        public decimal? rqmt_rem_qty { get; set; }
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
        /// P6里面的,对应的WBS结构Id
        /// </summary>
        public string p6_wbs_id { get; set; }
        /// <summary>
        /// P6里面的,父级WBS
        /// </summary>
        public string p6_parent_wbs_id { get; set; }
        /// <summary>
        /// P6里面的项目Id
        /// </summary>
        public string p6_proj_id { get; set; }
        #endregion
    }

    /// <summary>
    /// Every property is listed with HasColumnName equal to its own name, which pins the column
    /// names, so renaming a C# property does not rename its column.
    /// </summary>
    internal class PROJWBS_Mapping : EntityTypeConfiguration<PROJWBS>
    {
        public PROJWBS_Mapping()
        {
            // Id is the sole key and no relationships are declared, so parent_wbs_id and proj_id
            // get no referential constraint from this mapping.
            this.HasKey(t => t.Id);
            this.ToTable("PROJWBS");
            // Id is required and capped at 50 characters, leaving room for the 36-character GUID
            // text the constructor creates.
            this.Property(t => t.Id).HasColumnName("Id").IsRequired().HasMaxLength(50);
            // parent_wbs_id and proj_id share the 50-character limit of Id, so any Id string
            // written into them fits.
            this.Property(t => t.parent_wbs_id).HasColumnName("parent_wbs_id").HasMaxLength(50);
            // full_id allows up to 1000 characters, the widest column in this mapping; a deep path
            // has to stay within that.
            this.Property(t => t.full_id).HasColumnName("full_id").HasMaxLength(1000);
            this.Property(t => t.proj_id).HasColumnName("proj_id").HasMaxLength(50);
            // The nullable ints, decimals and dates get no further settings, so their SQL types
            // and decimal precision come from the provider's defaults.
            this.Property(t => t.obs_id).HasColumnName("obs_id");
            this.Property(t => t.seq_num).HasColumnName("seq_num");
            this.Property(t => t.est_wt).HasColumnName("est_wt");
            // The two flag columns are single non-Unicode characters, so only one-character values
            // such as Y or N fit.
            this.Property(t => t.proj_node_flag).HasColumnName("proj_node_flag").IsUnicode(false).HasMaxLength(1);
            this.Property(t => t.sum_data_flag).HasColumnName("sum_data_flag").IsUnicode(false).HasMaxLength(1);
            // IsUnicode(false) makes this and the other code and name columns non-Unicode, so
            // stored text is limited to what the database code page can represent.
            this.Property(t => t.status_code).HasColumnName("status_code").IsUnicode(false).HasMaxLength(20);
            this.Property(t => t.wbs_short_name).HasColumnName("wbs_short_name").IsUnicode(false).HasMaxLength(40);
            // wbs_name is non-Unicode as well, with room for 100 characters; names must use
            // characters the code page can represent.
            this.Property(t => t.wbs_name).HasColumnName("wbs_name").IsUnicode(false).HasMaxLength(100);
            this.Property(t => t.phase_id).HasColumnName("phase_id");
            // ev_user_pct is an int, so a percentage can only be stored as a whole number.
            this.Property(t => t.ev_user_pct).HasColumnName("ev_user_pct");
            this.Property(t => t.ev_etc_user_value).HasColumnName("ev_etc_user_value");
            this.Property(t => t.orig_P6Demo).HasColumnName("orig_P6Demo");
            this.Property(t => t.indep_remain_total_P6Demo).HasColumnName("indep_remain_total_P6Demo");
            this.Property(t => t.ann_dscnt_rate_pct).HasColumnName("ann_dscnt_rate_pct");
            this.Property(t => t.dscnt_period_type).HasColumnName("dscnt_period_type").IsUnicode(false).HasMaxLength(20);
            this.Property(t => t.indep_remain_work_qty).HasColumnName("indep_remain_work_qty");
            this.Property(t => t.anticip_start_date).HasColumnName("anticip_start_date");
            this.Property(t => t.anticip_end_date).HasColumnName("anticip_end_date");
            this.Property(t => t.ev_compute_type).HasColumnName("ev_compute_type").IsUnicode(false).HasMaxLength(20);
            this.Property(t => t.ev_etc_compute_type).HasColumnName("ev_etc_compute_type").IsUnicode(false).HasMaxLength(20);
            this.Property(t => t.resp_team_id).HasColumnName("resp_team_id");
            this.Property(t => t.iteration_id).HasColumnName("iteration_id");
            // guid and tmpl_guid hold at most 22 non-Unicode characters, so a 36-character
            // Guid.ToString() value like the one used for Id would not fit.
            this.Property(t => t.guid).HasColumnName("guid").IsUnicode(false).HasMaxLength(22);
            this.Property(t => t.tmpl_guid).HasColumnName("tmpl_guid").IsUnicode(false).HasMaxLength(22);
            this.Property(t => t.original_qty).HasColumnName("original_qty");
            this.Property(t => t.rqmt_rem_qty).HasColumnName("rqmt_rem_qty");
            this.Property(t => t.update_date).HasColumnName("update_date");
            // update_user and create_user allow 255 non-Unicode characters; the date and session
            // columns around them are nullable and unconstrained.
            this.Property(t => t.update_user).HasColumnName("update_user").IsUnicode(false).HasMaxLength(255);
            this.Property(t => t.create_date).HasColumnName("create_date");
            this.Property(t => t.create_user).HasColumnName("create_user").IsUnicode(false).HasMaxLength(255);
            this.Property(t => t.delete_session_id).HasColumnName("delete_session_id");
            this.Property(t => t.delete_date).HasColumnName("delete_date");
            // The p6_ id columns omit IsUnicode(false), so unlike the code columns above they stay
            // Unicode, at up to 50 characters each.
            this.Property(t => t.p6_wbs_id).HasColumnName("p6_wbs_id").HasMaxLength(50);
            this.Property(t => t.p6_parent_wbs_id).HasColumnName("p6_parent_wbs_id").HasMaxLength(50);
            this.Property(t => t.p6_proj_id).HasColumnName("p6_proj_id").HasMaxLength(50);

        }
    }
}
