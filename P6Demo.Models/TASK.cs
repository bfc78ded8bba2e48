using NBlock;
using NBlock.Core;
using NBlock.Core.ORM;
using System;
namespace P6Demo.Models
{
	
	/// <summary>
	/// Task row as held in the model. The nullable int fields keep the source tool's numeric keys,
	/// while proj_id and wbs_id are string links inside this model.
	/// </summary>
	[Serializable]
	public class TASK:NBlock.Core.ORM.IModel
	{
		/// <summary>
		/// Every new TASK gets its own key here, so callers need not set Id before saving. An
		/// object filled from a stored row has Id overwritten by the stored value.
		/// </summary>
		public TASK ()
		{
			// Guid.ToString() with no format gives 36 characters, such as
			// "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx", hyphens included.
			Id = System.Guid.NewGuid ().ToString ();
		}
		/// <summary>
		/// Id
		/// </summary>
		public string Id {
			get;
			set;
		}
		/// <summary>
		/// task_id
		/// </summary>
		public System.Nullable<int> p6_task_id {
			// Nullable, so a task created in this model can exist without a numeric key from the
			// source tool.
			get;
			set;
		}
		/// <summary>
		/// proj_id
		/// </summary>
		public System.Nullable<int> p6_proj_id {
			get;
			set;
		}
		/// <summary>
		/// wbs_id
		/// </summary>
		public System.Nullable<int> p6_wbs_id {
			get;
			set;
		}
		/// <summary>
		/// 项目Id
		/// </summary>
		public string proj_id {
			// String key, kept apart from p6_proj_id. The two need not match and are never checked
			// against each other here.
			get;
			set;
		}
		/// <summary>
		/// WBSId
		/// </summary>
		public string wbs_id {
			get;
			set;
		}
		/// <summary>
		/// 任务日历ID
		/// </summary>
		public string clndr_id {
			get;
			set;
		}
		/// <summary>
		/// 权重
		/// </summary>
		public System.Nullable<decimal> est_wt {
			get;
			set;
		}
		/// <summary>
		/// 已完成物理百分比
		/// </summary>
		public System.Nullable<decimal> phys_complete_pct {
			get;
			set;
		}
		/// <summary>
		/// 修改意见
		/// </summary>
		public string rev_fdbk_flag {
			get;
			set;
		}
		/// <summary>
		/// 锁定
		/// </summary>
		public string lock_plan_flag {
			get;
			set;
		}
		/// <summary>
		/// 挣值方式
		/// </summary>
		public string auto_compute_act_flag {
			get;
			set;
		}
		/// <summary>
		/// 挣值方法
		/// </summary>
		public string complete_pct_type {
			get;
			set;
		}
		/// <summary>
		/// 任务类型
		/// </summary>
		public string task_type {
			get;
			set;
		}
		/// <summary>
		/// 持续时间类型
		/// </summary>
		public string duration_type {
			get;
			set;
		}
		/// <summary>
		/// 月度计划里程碑属性
		/// </summary>
		public string review_type {
			get;
			set;
		}
		/// <summary>
		/// 任务状态
		/// </summary>
		public string status_code {
			get;
			set;
		}
		/// <summary>
		/// 任务代码
		/// </summary>
		public string task_code {
			get;
			set;
		}
		/// <summary>
		/// 任务名称
		/// </summary>
		public string task_name {
			get;
			set;
		}
		/// <summary>
		/// rsrc_id
		/// </summary>
		public System.Nullable<int> rsrc_id {
			get;
			set;
		}
		/// <summary>
		/// 总浮动时间
		/// </summary>
		public System.Nullable<decimal> total_float_hr_cnt {
			// Float and duration fields are nullable decimals. Null means no value, which is not
			// the same as zero float.
			get;
			set;
		}
		/// <summary>
		/// 自由浮动时间
		/// </summary>
		public System.Nullable<decimal> free_float_hr_cnt {
			get;
			set;
		}
		/// <summary>
		/// 剩余持续时间
		/// </summary>
		public System.Nullable<decimal> remain_drtn_hr_cnt {
			get;
			set;
		}
		/// <summary>
		/// 已完成工作量
		/// </summary>
		public System.Nullable<decimal> act_work_qty {
			// The actual, remaining and target work amounts are stored separately. Nothing here
			// keeps actual plus remaining equal to target.
			get;
			set;
		}
		/// <summary>
		/// 剩余工作量
		/// </summary>
		public System.Nullable<decimal> remain_work_qty {
			get;
			set;
		}
		/// <summary>
		/// 计划工作量
		/// </summary>
		public System.Nullable<decimal> target_work_qty {
			get;
			set;
		}
		/// <summary>
		/// 计划周期
		/// </summary>
		public System.Nullable<decimal> target_drtn_hr_cnt {
			get;
			set;
		}
		/// <summary>
		/// 计划机械台数
		/// </summary>
		public System.Nullable<decimal> target_equip_qty {
			get;
			set;
		}
		/// <summary>
		/// 已完成机械台数
		/// </summary>
		public System.Nullable<decimal> act_equip_qty {
			get;
			set;
		}
		/// <summary>
		/// 剩余机械台数
		/// </summary>
		public System.Nullable<decimal> remain_equip_qty {
			get;
			set;
		}
		/// <summary>
		/// 约束日期
		/// </summary>
		public System.Nullable<System.DateTime> cstr_date {
			get;
			set;
		}
		/// <summary>
		/// 实际开始日期
		/// </summary>
		public System.Nullable<System.DateTime> act_start_date {
			// All dates are nullable. An unstarted task can leave the actual dates empty. No order
			// between start and end dates is enforced here.
			get;
			set;
		}
		/// <summary>
		/// 实际完成日期
		/// </summary>
		public System.Nullable<System.DateTime> act_end_date {
			get;
			set;
		}
		/// <summary>
		/// 最晚开始时间
		/// </summary>
		public System.Nullable<System.DateTime> late_start_date {
			get;
			set;
		}
		/// <summary>
		/// 最晚完成时间
		/// </summary>
		public System.Nullable<System.DateTime> late_end_date {
			get;
			set;
		}
		/// <summary>
		/// 预期完成时间
		/// </summary>
		public System.Nullable<System.DateTime> expect_end_date {
			get;
			set;
		}
		/// <summary>
		/// 最早开始时间
		/// </summary>
		public System.Nullable<System.DateTime> early_start_date {
			get;
			set;
		}
		/// <summary>
		/// 最早完成时间
		/// </summary>
		public System.Nullable<System.DateTime> early_end_date {
			get;
			set;
		}
		/// <summary>
		/// 重新启动时间
		/// </summary>
		public System.Nullable<System.DateTime> restart_date {
			get;
			set;
		}
		/// <summary>
		/// 重新完成时间
		/// </summary>
		public System.Nullable<System.DateTime> reend_date {
			get;
			set;
		}
		/// <summary>
		/// 计划开始时间
		/// </summary>
		public System.Nullable<System.DateTime> target_start_date {
			get;
			set;
		}
		/// <summary>
		/// 计划完成时间
		/// </summary>
		public System.Nullable<System.DateTime> target_end_date {
			get;
			set;
		}
		/// <summary>
		/// 可复查时间
		/// </summary>
		public System.Nullable<System.DateTime> review_end_date {
			get;
			set;
		}
		/// <summary>
		/// rem_late_start_date
		/// </summary>
		public System.Nullable<System.DateTime> rem_late_start_date {
			get;
			set;
		}
		/// <summary>
		/// rem_late_end_date
		/// </summary>
		public System.Nullable<System.DateTime> rem_late_end_date {
			get;
			set;
		}
		/// <summary>
		/// 任务约束类型
		/// </summary>
		public string cstr_type {
			get;
			set;
		}
		/// <summary>
		/// 优先级
		/// </summary>
		public string priority_type {
			get;
			set;
		}
		/// <summary>
		/// GUID
		/// </summary>
		public string guid {
			get;
			set;
		}
		/// <summary>
		/// tmpl_guid
		/// </summary>
		public string tmpl_guid {
			get;
			set;
		}
		/// <summary>
		/// 任务约束日期2
		/// </summary>
		public System.Nullable<System.DateTime> cstr_date2 {
			get;
			set;
		}
		/// <summary>
		/// 任务约束类型2
		/// </summary>
		public string cstr_type2 {
			get;
			set;
		}
		/// <summary>
		/// 总浮动路径ID
		/// </summary>
		public System.Nullable<int> float_path {
			get;
			set;
		}
		/// <summary>
		/// 总浮动路径顺序号
		/// </summary>
		public System.Nullable<int> float_path_order {
			get;
			set;
		}
		/// <summary>
		/// 已完成工时数
		/// </summary>
		public System.Nullable<decimal> act_this_per_work_qty {
			get;
			set;
		}
		/// <summary>
		/// 已完成机械台
		/// </summary>
		public System.Nullable<decimal> act_this_per_equip_qty {
			get;
			set;
		}
		/// <summary>
		/// 关键路径标记
		/// </summary>
		public string driving_path_flag {
			get;
			set;
		}
		/// <summary>
		/// 停工日期
		/// </summary>
		public System.Nullable<System.DateTime> suspend_date {
			get;
			set;
		}
		/// <summary>
		/// 复工日期
		/// </summary>
		public System.Nullable<System.DateTime> resume_date {
			get;
			set;
		}
		/// <summary>
		/// 延长最早开始日期
		/// </summary>
		public System.Nullable<System.DateTime> external_early_start_date {
			get;
			set;
		}
		/// <summary>
		/// 延长最晚完成日期
		/// </summary>
		public System.Nullable<System.DateTime> external_late_end_date {
			get;
			set;
		}
		/// <summary>
		/// 更新时间
		/// </summary>
		public System.Nullable<System.DateTime> update_date {
			get;
			set;
		}
		/// <summary>
		/// 更新人
		/// </summary>
		public string update_user {
			get;
			set;
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public System.Nullable<System.DateTime> create_date {
			get;
			set;
		}
		/// <summary>
		/// 创建人
		/// </summary>
		public string create_user {
			get;
			set;
		}
		/// <summary>
		/// 删除会话ID
		/// </summary>
		public System.Nullable<int> delete_session_id {
			// The delete fields are plain values. No code shown filters out rows where they are
			// set.
			get;
			set;
		}
		/// <summary>
		/// 删除时间
		/// </summary>
		public System.Nullable<System.DateTime> delete_date {
			get;
			set;
		}
	}
}
