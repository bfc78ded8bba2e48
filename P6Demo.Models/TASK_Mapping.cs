/*
 * Maps the TASK entity to the TASK table for an Entity Framework code-first model. It sets the
 * string Id as key, gives each listed property a column named the same as the property, and fixes
 * lengths and Unicode settings for the string columns. Numeric and date properties get only a
 * column name, so their SQL types and nullability follow the entity's CLR types. The configuration
 * takes effect only once it is added to a DbModelBuilder.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.ModelConfiguration;

namespace P6Demo.Models
{
    internal class TASK_Mapping : EntityTypeConfiguration<TASK>
    {
        public TASK_Mapping()
        {
            // EF does not generate string keys, so the Id value must come from the entity or the
            // caller.
            this.HasKey(t => t.Id);
            this.ToTable("TASK");
            // Id is required and at most 50 characters long; a longer value fails validation on
            // save.
            this.Property(t => t.Id).HasColumnName("Id").IsRequired().HasMaxLength(50);
            // p6_task_id, p6_proj_id and p6_wbs_id carry only a column name, so their nullability
            // comes from the property types.
            this.Property(t => t.p6_task_id).HasColumnName("p6_task_id");
            this.Property(t => t.p6_proj_id).HasColumnName("p6_proj_id");
            this.Property(t => t.p6_wbs_id).HasColumnName("p6_wbs_id");
            // proj_id, wbs_id and clndr_id are strings capped at 50 characters, and without
            // IsUnicode(false) they map to Unicode columns.
            this.Property(t => t.proj_id).HasColumnName("proj_id").HasMaxLength(50);
            this.Property(t => t.wbs_id).HasColumnName("wbs_id").HasMaxLength(50);
            this.Property(t => t.clndr_id).HasColumnName("clndr_id").HasMaxLength(50);
            this.Property(t => t.est_wt).HasColumnName("est_wt");
            this.Property(t => t.phys_complete_pct).HasColumnName("phys_complete_pct");
            // The one-character flags are non-Unicode with a length of 1, so on SQL Server they
            // map to varchar(1), and a longer value fails validation.
            this.Property(t => t.rev_fdbk_flag).HasColumnName("rev_fdbk_flag").IsUnicode(false).HasMaxLength(1);
            this.Property(t => t.lock_plan_flag).HasColumnName("lock_plan_flag").IsUnicode(false).HasMaxLength(1);
            this.Property(t => t.auto_compute_act_flag).HasColumnName("auto_compute_act_flag").IsUnicode(false).HasMaxLength(1);
            // The type and status codes use non-Unicode columns capped at 10 or 12 characters.
            this.Property(t => t.complete_pct_type).HasColumnName("complete_pct_type").IsUnicode(false).HasMaxLength(10);
            this.Property(t => t.task_type).HasColumnName("task_type").IsUnicode(false).HasMaxLength(10);
            this.Property(t => t.duration_type).HasColumnName("duration_type").IsUnicode(false).HasMaxLength(12);
            this.Property(t => t.review_type).HasColumnName("review_type").IsUnicode(false).HasMaxLength(12);
            this.Property(t => t.status_code).HasColumnName("status_code").IsUnicode(false).HasMaxLength(12);
            // task_code (40) and task_name (120) are non-Unicode, so the text they store is
            // limited to the column's code page.
            this.Property(t => t.task_code).HasColumnName("task_code").IsUnicode(false).HasMaxLength(40);
            this.Property(t => t.task_name).HasColumnName("task_name").IsUnicode(false).HasMaxLength(120);
            this.Property(t => t.rsrc_id).HasColumnName("rsrc_id");
            // The float, duration and quantity columns take their SQL types from the property
            // types.
            this.Property(t => t.total_float_hr_cnt).HasColumnName("total_float_hr_cnt");
            this.Property(t => t.free_float_hr_cnt).HasColumnName("free_float_hr_cnt");
            this.Property(t => t.remain_drtn_hr_cnt).HasColumnName("remain_drtn_hr_cnt");
            this.Property(t => t.act_work_qty).HasColumnName("act_work_qty");
            this.Property(t => t.remain_work_qty).HasColumnName("remain_work_qty");
            this.Property(t => t.target_work_qty).HasColumnName("target_work_qty");
            this.Property(t => t.target_drtn_hr_cnt).HasColumnName("target_drtn_hr_cnt");
            this.Property(t => t.target_equip_qty).HasColumnName("target_equip_qty");
            this.Property(t => t.act_equip_qty).HasColumnName("act_equip_qty");
            this.Property(t => t.remain_equip_qty).HasColumnName("remain_equip_qty");
            // The date columns get only names, and their nullability follows whether each property
            // is a nullable DateTime.
            this.Property(t => t.cstr_date).HasColumnName("cstr_date");
            this.Property(t => t.act_start_date).HasColumnName("act_start_date");
            this.Property(t => t.act_end_date).HasColumnName("act_end_date");
            this.Property(t => t.late_start_date).HasColumnName("late_start_date");
            this.Property(t => t.late_end_date).HasColumnName("late_end_date");
            this.Property(t => t.expect_end_date).HasColumnName("expect_end_date");
            this.Property(t => t.early_start_date).HasColumnName("early_start_date");
            this.Property(t => t.early_end_date).HasColumnName("early_end_date");
            this.Property(t => t.restart_date).HasColumnName("restart_date");
            this.Property(t => t.reend_date).HasColumnName("reend_date");
            this.Property(t => t.target_start_date).HasColumnName("target_start_date");
            this.Property(t => t.target_end_date).HasColumnName("target_end_date");
            this.Property(t => t.review_end_date).HasColumnName("review_end_date");
            this.Property(t => t.rem_late_start_date).HasColumnName("rem_late_start_date");
            this.Property(t => t.rem_late_end_date).HasColumnName("rem_late_end_date");
            this.Property(t => t.cstr_type).HasColumnName("cstr_type").IsUnicode(false).HasMaxLength(12);
            this.Property(t => t.priority_type).HasColumnName("priority_type").IsUnicode(false).HasMaxLength(12);
            // guid and tmpl_guid are capped at 22 non-Unicode characters, so a 36-character
            // Guid.ToString() value does not fit.
            this.Property(t => t.guid).HasColumnName("guid").IsUnicode(false).HasMaxLength(22);
            this.Property(t => t.tmpl_guid).HasColumnName("tmpl_guid").IsUnicode(false).HasMaxLength(22);
            // cstr_date2 and cstr_type2 mirror the first constraint pair, with the same
            // 12-character cap on the type.
            this.Property(t => t.cstr_date2).HasColumnName("cstr_date2");
            this.Property(t => t.cstr_type2).HasColumnName("cstr_type2").IsUnicode(false).HasMaxLength(12);
            this.Property(t => t.float_path).HasColumnName("float_path");
            this.Property(t => t.float_path_order).HasColumnName("float_path_order");
            this.Property(t => t.act_this_per_work_qty).HasColumnName("act_this_per_work_qty");
            this.Property(t => t.act_this_per_equip_qty).HasColumnName("act_this_per_equip_qty");
            // driving_path_flag is the only flag marked required, so its column is NOT NULL and a
            // null value fails validation, while the other flags may be null.
            this.Property(t => t.driving_path_flag).HasColumnName("driving_path_flag").IsRequired().IsUnicode(false).HasMaxLength(1);
            this.Property(t => t.suspend_date).HasColumnName("suspend_date");
            this.Property(t => t.resume_date).HasColumnName("resume_date");
            this.Property(t => t.external_early_start_date).HasColumnName("external_early_start_date");
            this.Property(t => t.external_late_end_date).HasColumnName("external_late_end_date");
            this.Property(t => t.update_date).HasColumnName("update_date");
            // update_user and create_user allow up to 255 non-Unicode characters, and the audit
            // dates are mapped by name only.
            this.Property(t => t.update_user).HasColumnName("update_user").IsUnicode(false).HasMaxLength(255);
            this.Property(t => t.create_date).HasColumnName("create_date");
            this.Property(t => t.create_user).HasColumnName("create_user").IsUnicode(false).HasMaxLength(255);
            // delete_session_id and delete_date are plain columns, and nothing in this mapping
            // filters rows on them.
            this.Property(t => t.delete_session_id).HasColumnName("delete_session_id");
            this.Property(t => t.delete_date).HasColumnName("delete_date");
        }
    }

}
