/*
 * Defines the EnumType entity and a set of Entity Framework 6 fluent configurations that map
 * entity classes to tables, column names and column sizes. Each EntityTypeConfiguration subclass
 * does all of its work in its constructor: it picks a string Id as primary key, names the table,
 * then sets each property's column name, required flag, maximum length and, in the DOCUMENT and
 * TASKDOC mappings, non-Unicode storage. ModelConfig.ModelCreating is where the configurations are
 * created and added to a DbModelBuilder, so a mapping class has no effect until it is registered
 * there. Changing a length, name or required flag here changes the schema the context expects the
 * database to have.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using NBlock.Core.ORM;
using System.Web;
namespace P6Demo.Models
{
    #region EnumType
    /// <summary>
    /// EnumType  Model
    /// </summary>
    [Serializable]
    public class EnumType : IModel, IAuditable
    {
        /// <summary>
        /// Assigns a fresh GUID string as the key, so a new EnumType has its Id before it is saved.
        /// By EF6 convention a string key is not generated by the store, so this is where the value
        /// comes from.
        /// </summary>
        public EnumType()
        {
			// Guid.ToString() uses the hyphenated format of 32 hex digits plus 4 hyphens, which is
			// 36 characters and fits the 50-character limit the mapping puts on Id.
			this.Id=Guid.NewGuid().ToString();		
        }

        /// <summary>
        /// [ PrimaryKey ]
        /// </summary>
        public string Id
        {
            // The setter stays public because EF sets properties on a constructed object when
            // loading rows, so a loaded entity's stored Id replaces the GUID the constructor made.
            get;
            set;
        }
		
        /// <summary>
        /// 类型标识
        /// </summary>
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "类型标识")]
        public string TypeCode
        {
            // Required in the mapping and limited to 50 characters; EnumItem also has a TypeCode
            // column with the same limit.
            get;
            set;
        }

        /// <summary>
        /// 类型名称
        /// </summary>
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "类型名称")]
        public string TypeName
        {
            // Required, up to 100 characters.
            get;
            set;
        }

        /// <summary>
        /// 系统类型
        /// </summary>
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "系统类型")]
        public bool? IsSystem
        {
            // Nullable, and the mapping does not call IsRequired, so the column accepts null as
            // well as true and false.
            get;
            set;
        }

        /// <summary>
        /// 排序号
        /// </summary>
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "排序号")]
        public int? SeqNo
        {
            // The column is nullable, so rows may have no sequence number and any ordering by it
            // has to allow for null.
            get;
            set;
        }

        /// <summary>
        /// 备注
        /// </summary>
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "备注")]
        public string Remark
        {
            // Optional, up to 1000 characters.
            get;
            set;
        }

        /// <summary>
        /// 创建人
        /// </summary>
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "创建人")]
        public string CreateUserId
        {
            // Required with a 50-character limit, while CreateUser holds up to 100; both carry the
            // same display label.
            get;
            set;
        }

        /// <summary>
        /// 创建人
        /// </summary>
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "创建人")]
        public string CreateUser
        {
            get;
            set;
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "创建时间")]
        public DateTime CreateDate
        {
            // A non-nullable DateTime, so the column is required and an unset value is
            // DateTime.MinValue rather than null.
            get;
            set;
        }

        /// <summary>
        /// 更新人
        /// </summary>
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "更新人")]
        public string UpdateUserId
        {
            // The mapping also makes the update fields required, so an insert has to fill
            // UpdateUserId and UpdateUser as well as the create fields.
            get;
            set;
        }

        /// <summary>
        /// 更新人
        /// </summary>
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "更新人")]
        public string UpdateUser
        {
            get;
            set;
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "更新时间")]
        public DateTime UpdateDate
        {
            // Non-nullable like CreateDate, so it is never null and defaults to DateTime.MinValue
            // when not set.
            get;
            set;
        }

     }
    #endregion

    #region NB_EnumType_Mapping
    /// <summary> 
    /// EnumType_Mapping Fluent API Mapping 
    /// </summary>
    internal class NB_EnumType_Mapping : EntityTypeConfiguration<EnumType>                  
    {
        /// <summary> 
        /// EnumType_Mapping 
        /// </summary>
        public NB_EnumType_Mapping()
        {
            // Primary Key
            this.HasKey(t => t.Id);

            // Table & Column Mappings
            this.ToTable("NB_EnumType");
            // 50 characters is enough for the 36-character GUID string the constructor assigns.
            this.Property(t => t.Id).HasColumnName("Id").IsRequired().HasMaxLength(50);
            this.Property(t => t.TypeCode).HasColumnName("TypeCode").IsRequired().HasMaxLength(50);
            this.Property(t => t.TypeName).HasColumnName("TypeName").IsRequired().HasMaxLength(100);
            // No IsRequired here; nullability follows from the bool? property type.
            this.Property(t => t.IsSystem).HasColumnName("IsSystem");
            this.Property(t => t.SeqNo).HasColumnName("SeqNo");
            this.Property(t => t.Remark).HasColumnName("Remark").HasMaxLength(1000);
            // These four audit strings are the only required columns besides Id, TypeCode and
            // TypeName.
            this.Property(t => t.CreateUserId).HasColumnName("CreateUserId").IsRequired().HasMaxLength(50);
            this.Property(t => t.CreateUser).HasColumnName("CreateUser").IsRequired().HasMaxLength(100);
            // No facet is set; the column is required only because DateTime is a non-nullable
            // type.
            this.Property(t => t.CreateDate).HasColumnName("CreateDate");
            this.Property(t => t.UpdateUserId).HasColumnName("UpdateUserId").IsRequired().HasMaxLength(50);
            this.Property(t => t.UpdateUser).HasColumnName("UpdateUser").IsRequired().HasMaxLength(100);
            this.Property(t => t.UpdateDate).HasColumnName("UpdateDate");
        }
    }

    #endregion
/// <summary>
/// Static holder for the registration step; it keeps no state.
/// </summary>
internal class ModelConfig
{
	/// <summary>
	/// Adds one configuration instance per entity to modelBuilder.Configurations. The builder reads
	/// them when it builds the model, so this has to run on the builder before the model is built.
	/// </summary>
	public static void ModelCreating(DbModelBuilder modelBuilder)
	{
			 modelBuilder.Configurations.Add(new DOCUMENT_Mapping());
			 modelBuilder.Configurations.Add(new NB_DataPrivilege_Mapping());
			 modelBuilder.Configurations.Add(new NB_EnumItem_Mapping());
			 // The EnumType mapping defined at the top of this file.
			 modelBuilder.Configurations.Add(new NB_EnumType_Mapping());
			 modelBuilder.Configurations.Add(new NB_ExcelInfo_Mapping());
			 modelBuilder.Configurations.Add(new NB_FilterRule_Mapping());
			 modelBuilder.Configurations.Add(new NB_Organization_Mapping());
			 modelBuilder.Configurations.Add(new NB_Permission_Mapping());
			 modelBuilder.Configurations.Add(new NB_Privilege_Mapping());
			 modelBuilder.Configurations.Add(new NB_Role_Mapping());
			 modelBuilder.Configurations.Add(new NB_UserInfo_Mapping());
			 modelBuilder.Configurations.Add(new NB_UserRole_Mapping());
			 modelBuilder.Configurations.Add(new NB_UserRoleRelation_Mapping());
			 modelBuilder.Configurations.Add(new PROJECT_Mapping());
			 modelBuilder.Configurations.Add(new PROJWBS_Mapping());
			 modelBuilder.Configurations.Add(new TASK_Mapping());
			 modelBuilder.Configurations.Add(new TASKDOC_Mapping());
	}

}
#region DOCUMENT_Mapping
/// <summary> 
/// DOCUMENT_Mapping Fluent API Model Mapping 
/// </summary>
    internal class DOCUMENT_Mapping : EntityTypeConfiguration<DOCUMENT>                  
    {
         /// <summary> 
        /// DOCUMENT_Mapping 
        /// </summary>
        public DOCUMENT_Mapping()
        {
            // Primary Key
            this.HasKey(t => t.Id);
            // Table & Column Mappings
             this.ToTable("DOCUMENT");
              // Same 50-character required string key as the other mappings in this file.
              this.Property(t => t.Id).HasColumnName("Id").IsRequired().HasMaxLength(50);              
              // The p6_* columns get only a name; their nullability and type follow from the
              // property types, and no relationship is configured for them.
              this.Property(t => t.p6_doc_id).HasColumnName("p6_doc_id");              
              this.Property(t => t.p6_proj_id).HasColumnName("p6_proj_id");              
              this.Property(t => t.doc_seq_num).HasColumnName("doc_seq_num");              
              // A one-character non-Unicode column, which is varchar(1) on SQL Server.
              this.Property(t => t.deliv_flag).HasColumnName("deliv_flag").IsUnicode(false).HasMaxLength(1);              
              this.Property(t => t.doc_name).HasColumnName("doc_name").IsUnicode(false).HasMaxLength(120);              
              this.Property(t => t.parent_doc_id).HasColumnName("parent_doc_id");              
              // Unlike the columns around it, proj_id stays Unicode, with the same 50-character
              // limit as the Id keys.
              this.Property(t => t.proj_id).HasColumnName("proj_id").HasMaxLength(50);              
              this.Property(t => t.doc_status_id).HasColumnName("doc_status_id");              
              this.Property(t => t.doc_catg_id).HasColumnName("doc_catg_id");              
              // Only named; the column is required only if the property type is non-nullable.
              this.Property(t => t.doc_date).HasColumnName("doc_date");              
              this.Property(t => t.version_name).HasColumnName("version_name").IsUnicode(false).HasMaxLength(20);              
              // guid and tmpl_guid are capped at 22 non-Unicode characters, so the 36-character
              // string that Guid.ToString() produces would not fit.
              this.Property(t => t.guid).HasColumnName("guid").IsUnicode(false).HasMaxLength(22);              
              this.Property(t => t.tmpl_guid).HasColumnName("tmpl_guid").IsUnicode(false).HasMaxLength(22);              
              // Short name up to 32 characters, against 120 for doc_name.
              this.Property(t => t.doc_short_name).HasColumnName("doc_short_name").IsUnicode(false).HasMaxLength(32);              
              this.Property(t => t.author_name).HasColumnName("author_name").IsUnicode(false).HasMaxLength(100);              
              // Both location paths are limited to 255 non-Unicode characters.
              this.Property(t => t.private_loc).HasColumnName("private_loc").IsUnicode(false).HasMaxLength(255);              
              this.Property(t => t.public_loc).HasColumnName("public_loc").IsUnicode(false).HasMaxLength(255);              
              // Without HasMaxLength the column has no size limit, which EF maps to varchar(max)
              // on SQL Server.
              this.Property(t => t.doc_content).HasColumnName("doc_content").IsUnicode(false);              
              this.Property(t => t.rsrc_id).HasColumnName("rsrc_id");              
              this.Property(t => t.doc_mgmt_type).HasColumnName("doc_mgmt_type").IsUnicode(false).HasMaxLength(10);              
              // The two external keys allow up to 4000 non-Unicode characters each.
              this.Property(t => t.external_doc_key).HasColumnName("external_doc_key").IsUnicode(false).HasMaxLength(4000);              
              this.Property(t => t.cr_external_doc_key).HasColumnName("cr_external_doc_key").IsUnicode(false).HasMaxLength(4000);              
              this.Property(t => t.update_date).HasColumnName("update_date");              
              // The audit columns in this table use lowercase names and are not marked required,
              // unlike the NB_ tables.
              this.Property(t => t.update_user).HasColumnName("update_user").IsUnicode(false).HasMaxLength(255);              
              this.Property(t => t.create_date).HasColumnName("create_date");              
              this.Property(t => t.create_user).HasColumnName("create_user").IsUnicode(false).HasMaxLength(255);              
              // The delete columns are only named; none of them is marked required.
              this.Property(t => t.delete_session_id).HasColumnName("delete_session_id");              
              this.Property(t => t.delete_date).HasColumnName("delete_date");                     
        }
    }

#endregion

#region NB_EnumItem_Mapping
/// <summary> 
/// EnumItem_Mapping Fluent API Mapping 
/// </summary>
    internal class NB_EnumItem_Mapping : EntityTypeConfiguration<EnumItem>                  
    {
        /// <summary> 
        /// EnumItem_Mapping 
        /// </summary>
        public NB_EnumItem_Mapping()
        {
            // Primary Key
            this.HasKey(t => t.Id);

            // Table & Column Mappings
            this.ToTable("NB_EnumItem");
            // EnumItem has three required business columns, Id, EnumCode and EnumName, plus the
            // audit strings further down.
            this.Property(t => t.Id).HasColumnName("Id").IsRequired().HasMaxLength(50);
            this.Property(t => t.EnumCode).HasColumnName("EnumCode").IsRequired().HasMaxLength(50);
            this.Property(t => t.EnumName).HasColumnName("EnumName").IsRequired().HasMaxLength(100);
            // Optional, up to 50 characters.
            this.Property(t => t.FirstChar).HasColumnName("FirstChar").HasMaxLength(50);
            // TypeId and TypeCode match the lengths of EnumType's Id and TypeCode, but no
            // relationship between the two tables is configured here.
            this.Property(t => t.TypeId).HasColumnName("TypeId").HasMaxLength(50);
            this.Property(t => t.TypeCode).HasColumnName("TypeCode").HasMaxLength(50);
            // ParentId and ParentCode are optional, so an item may have no parent.
            this.Property(t => t.ParentId).HasColumnName("ParentId").HasMaxLength(50);
            this.Property(t => t.ParentCode).HasColumnName("ParentCode").HasMaxLength(50);
            // Nullable or required only according to the property type.
            this.Property(t => t.SeqNo).HasColumnName("SeqNo");
            this.Property(t => t.Remark).HasColumnName("Remark").HasMaxLength(1000);
            // The same required audit columns as in the EnumType mapping.
            this.Property(t => t.CreateUserId).HasColumnName("CreateUserId").IsRequired().HasMaxLength(50);
            this.Property(t => t.CreateUser).HasColumnName("CreateUser").IsRequired().HasMaxLength(100);
            this.Property(t => t.CreateDate).HasColumnName("CreateDate");
            this.Property(t => t.UpdateUserId).HasColumnName("UpdateUserId").IsRequired().HasMaxLength(50);
            this.Property(t => t.UpdateUser).HasColumnName("UpdateUser").IsRequired().HasMaxLength(100);
            this.Property(t => t.UpdateDate).HasColumnName("UpdateDate");
        }
    }

    #endregion
#region NB_Privilege_Mapping
/// <summary> 
/// Privilege_Mapping Fluent API Mapping 
/// </summary>
    internal class NB_Privilege_Mapping : EntityTypeConfiguration<Privilege>                  
    {
        /// <summary> 
        /// Privilege_Mapping 
        /// </summary>
        public NB_Privilege_Mapping()
        {
            // Primary Key
            this.HasKey(t => t.Id);

            // Table & Column Mappings
            this.ToTable("NB_Privilege");
            // Privilege adds three required columns: PrivilegeCode, PrivilegeName and
            // PrivilegeType.
            this.Property(t => t.Id).HasColumnName("Id").IsRequired().HasMaxLength(50);
            this.Property(t => t.PrivilegeCode).HasColumnName("PrivilegeCode").IsRequired().HasMaxLength(50);
            this.Property(t => t.PrivilegeName).HasColumnName("PrivilegeName").IsRequired().HasMaxLength(100);
            this.Property(t => t.PrivilegeType).HasColumnName("PrivilegeType").IsRequired().HasMaxLength(50);
            // ParentId and ParentCode are optional 50-character columns.
            this.Property(t => t.ParentId).HasColumnName("ParentId").HasMaxLength(50);
            this.Property(t => t.ParentCode).HasColumnName("ParentCode").HasMaxLength(50);
            // FullPath and Url allow up to 2000 characters.
            this.Property(t => t.FullPath).HasColumnName("FullPath").HasMaxLength(2000);
            this.Property(t => t.Url).HasColumnName("Url").HasMaxLength(2000);
            // ControllerName allows 500 characters, but ActionName only 50.
            this.Property(t => t.ControllerName).HasColumnName("ControllerName").HasMaxLength(500);
            this.Property(t => t.ActionName).HasColumnName("ActionName").HasMaxLength(50);
            this.Property(t => t.SeqNo).HasColumnName("SeqNo");
            // Optional, up to 1000 characters, as in the other NB_ mappings.
            this.Property(t => t.Remark).HasColumnName("Remark").HasMaxLength(1000);
            // Required audit columns, the same as in the other NB_ mappings.
            this.Property(t => t.CreateUserId).HasColumnName("CreateUserId").IsRequired().HasMaxLength(50);
            this.Property(t => t.CreateUser).HasColumnName("CreateUser").IsRequired().HasMaxLength(100);
            this.Property(t => t.CreateDate).HasColumnName("CreateDate");
            this.Property(t => t.UpdateUserId).HasColumnName("UpdateUserId").IsRequired().HasMaxLength(50);
            this.Property(t => t.UpdateUser).HasColumnName("UpdateUser").IsRequired().HasMaxLength(100);
            this.Property(t => t.UpdateDate).HasColumnName("UpdateDate");
        }
    }

    #endregion

#region NB_Permission_Mapping
/// <summary> 
/// Permission_Mapping Fluent API Mapping 
/// </summary>
    internal class NB_Permission_Mapping : EntityTypeConfiguration<Permission>                  
    {
        /// <summary> 
        /// Permission_Mapping 
        /// </summary>
        public NB_Permission_Mapping()
        {
            // Primary Key
            this.HasKey(t => t.Id);

            // Table & Column Mappings
            this.ToTable("NB_Permission");
            // In Permission, only Id and the audit columns are required; every descriptive column
            // can be null.
            this.Property(t => t.Id).HasColumnName("Id").IsRequired().HasMaxLength(50);
            // MasterType and MasterValue are optional 50-character strings.
            this.Property(t => t.MasterType).HasColumnName("MasterType").HasMaxLength(50);
            this.Property(t => t.MasterValue).HasColumnName("MasterValue").HasMaxLength(50);
            // PrivilegeId and PrivilegeCode have the same 50-character limits as Privilege's Id
            // and PrivilegeCode, but no relationship is configured here.
            this.Property(t => t.PrivilegeId).HasColumnName("PrivilegeId").HasMaxLength(50);
            this.Property(t => t.PrivilegeCode).HasColumnName("PrivilegeCode").HasMaxLength(50);
            this.Property(t => t.PrivilegeType).HasColumnName("PrivilegeType").HasMaxLength(50);
            // Optional, up to 50 characters.
            this.Property(t => t.Operation).HasColumnName("Operation").HasMaxLength(50);
            // Required audit columns, as in the other NB_ mappings.
            this.Property(t => t.CreateUserId).HasColumnName("CreateUserId").IsRequired().HasMaxLength(50);
            this.Property(t => t.CreateUser).HasColumnName("CreateUser").IsRequired().HasMaxLength(100);
            this.Property(t => t.CreateDate).HasColumnName("CreateDate");
            this.Property(t => t.UpdateUserId).HasColumnName("UpdateUserId").IsRequired().HasMaxLength(50);
            this.Property(t => t.UpdateUser).HasColumnName("UpdateUser").IsRequired().HasMaxLength(100);
            this.Property(t => t.UpdateDate).HasColumnName("UpdateDate");
        }
    }

#endregion 
#region TASKDOC_Mapping
/// <summary> 
/// TASKDOC_Mapping Fluent API Model Mapping 
/// </summary>
    internal class TASKDOC_Mapping : EntityTypeConfiguration<TASKDOC>                  
    {
         /// <summary> 
        /// TASKDOC_Mapping 
        /// </summary>
        public TASKDOC_Mapping()
        {
            // Primary Key
            this.HasKey(t => t.Id);
            // Table & Column Mappings
             this.ToTable("TASKDOC");
              // Same key setup as DOCUMENT: a required 50-character string Id.
              this.Property(t => t.Id).HasColumnName("Id").IsRequired().HasMaxLength(50);              
              // The p6_* columns are only named; their type and nullability come from the property
              // types.
              this.Property(t => t.p6_taskdoc_id).HasColumnName("p6_taskdoc_id");              
              this.Property(t => t.p6_doc_id).HasColumnName("p6_doc_id");              
              this.Property(t => t.p6_proj_id).HasColumnName("p6_proj_id");              
              this.Property(t => t.p6_wbs_id).HasColumnName("p6_wbs_id");              
              // A single non-Unicode character, varchar(1) on SQL Server, the same as deliv_flag
              // in DOCUMENT.
              this.Property(t => t.wp_flag).HasColumnName("wp_flag").IsUnicode(false).HasMaxLength(1);              
              this.Property(t => t.p6_task_id).HasColumnName("p6_task_id");              
              // The audit columns follow the DOCUMENT layout: lowercase names, 255-character
              // non-Unicode users, and none marked required.
              this.Property(t => t.update_date).HasColumnName("update_date");              
              this.Property(t => t.update_user).HasColumnName("update_user").IsUnicode(false).HasMaxLength(255);              
              this.Property(t => t.create_date).HasColumnName("create_date");              
              this.Property(t => t.create_user).HasColumnName("create_user").IsUnicode(false).HasMaxLength(255);              
              // The delete columns are only named, as in DOCUMENT.
              this.Property(t => t.delete_session_id).HasColumnName("delete_session_id");              
              this.Property(t => t.delete_date).HasColumnName("delete_date");              
              // doc_id, proj_id, wbs_id and task_id are Unicode with the same 50-character limit
              // as the Id keys, and sit alongside the p6_* columns without any relationship
              // configured.
              this.Property(t => t.doc_id).HasColumnName("doc_id").HasMaxLength(50);              
              this.Property(t => t.proj_id).HasColumnName("proj_id").HasMaxLength(50);              
              this.Property(t => t.wbs_id).HasColumnName("wbs_id").HasMaxLength(50);              
              this.Property(t => t.task_id).HasColumnName("task_id").HasMaxLength(50);                     
        }
    }

#endregion 
}
