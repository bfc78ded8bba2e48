/*
 * Represents an organization unit as a serializable tree node. It stores its own code, name and
 * type, its parent by Id, code and name, its owning unit, a full path string, an optional sort
 * number and audit fields. OrgType is kept as a string. OrgTypeEnum is an unmapped view that
 * converts that string to and from the OrgType enum each time it is read or written. The
 * constructor gives Id a new GUID string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.ModelConfiguration;
using NBlock.Core.ORM;

namespace P6Demo.Models
{
    [Serializable]
    public class Organization : IModel, IAuditable, ITreeModel
    {

        public Organization()
        {
            // A new node has its GUID Id at once, so child nodes can set their ParentId to it
            // before anything is saved.
            this.Id = Guid.NewGuid().ToString();
        }

        /// <summary>
        ///主键 
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        ///组织标识 
        /// </summary>
        [DisplayAttribute(Name="组织标识")]
        public string OrgCode { get; set; }
        /// <summary>
        ///组织名称 
        /// </summary>
        [DisplayAttribute(Name="组织名称")]
        public string OrgName { get; set; }

        /// <summary>
        ///组织类型 
        /// </summary>
        [DisplayAttribute(Name="组织类型")]
        public string OrgType { get; set; }

        /// <summary>
        ///父权限标识
        /// </summary>
        [DisplayAttribute(Name="父权限标识")]
        public string ParentId { get; set; }
        
        /// <summary>
        ///上级部门ID
        /// </summary>
        [DisplayAttribute(Name="上级部门ID")]
        public string ParentCode { get; set; }

        /// <summary>
        ///上级部门名称
        /// </summary>
        [DisplayAttribute(Name="上级部门")]
        public string ParentName { get; set; }
        
        ///<summary>
        ///组织机构路径
        /// </summary>
        [DisplayAttribute(Name="组织机构路径")]
        public string FullPath { get; set; }


        /// <summary>
        ///单位标识 
        /// </summary>
        [DisplayAttribute(Name="单位标识")]
        public string UnitId { get; set; }

        /// <summary>
        ///单位标识 
        /// </summary>
        [DisplayAttribute(Name="单位名称")]
        public string UnitCode { get; set; }

        /// <summary>
        ///单位名称 
        /// </summary>
        [DisplayAttribute(Name="单位名称")]
        public string UnitName { get; set; }


        /// <summary>
        ///排序 
        /// </summary>
        [DisplayAttribute(Name="排序")]
        public int? SeqNo { get; set; }
        /// <summary>
        ///描述 
        /// </summary>
        [DisplayAttribute(Name="备注")]
        public string Remark { get; set; }

       
        /// <summary>
        /// The creator's Id and name share one display name, and the saving code fills both; SeqNo
        /// above is nullable here, so an unset order is null rather than 0.
        /// </summary>
        [DisplayAttribute(Name="创建人")]
        public string CreateUserId { get; set; }
        /// <summary>
        ///创建者 
        /// </summary>
        [DisplayAttribute(Name="创建人")]
        public string CreateUser { get; set; }

        /// <summary>
        ///创建时间 
        /// </summary>
        [DisplayAttribute(Name="创建时间")]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// UpdateDate is non-nullable, so it reads DateTime.MinValue until it is assigned.
        /// </summary>
        [DisplayAttribute(Name="更新人")]
        public string UpdateUserId { get; set; }
        /// <summary>
        ///最后更新者 
        /// </summary>
        [DisplayAttribute(Name="更新人")]
        public string UpdateUser { get; set; }
        /// <summary>
        ///最后更新时间 
        /// </summary>
        [DisplayAttribute(Name="更新时间")]
        public DateTime UpdateDate { get; set; }

        /// <summary>
        /// OrgTypeEnum has no storage of its own, and NotMapped keeps it out of the table, so only
        /// the OrgType string column is read and written.
        /// </summary>
        [DisplayAttribute(Name="组织类型")]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public OrgType? OrgTypeEnum
        {
            get
            {
                // A null or empty OrgType yields null rather than letting Enum.Parse throw on an
                // empty string.
                if (!string.IsNullOrEmpty(this.OrgType))
                {
                    // Enum.Parse is case-sensitive in this overload and throws ArgumentException
                    // when the text matches no member name; a numeric string parses even if no
                    // member has that value.
                    return (OrgType)Enum.Parse(typeof(OrgType), this.OrgType);
                }
               
                return null;
            }
            // Setting null stores an empty string, because ToString on an empty Nullable returns
            // "", and the getter reads that back as null; a set value stores its member name,
            // which Enum.Parse reads back.
            set { this.OrgType = value.ToString(); }
        }

    }
}
