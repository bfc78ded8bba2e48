/*
 * Records an Excel file entry as a serializable model with a key, a file name, a sort number and a
 * remark, plus the same creator and updater audit fields that EnumItem carries. A new instance
 * gets a GUID string Id in its constructor.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.ModelConfiguration;
using NBlock.Core.ORM;

namespace P6Demo.Models
{
    [Serializable]
    public class ExcelInfo : IModel, IAuditable
    {
        public ExcelInfo()
        {
            // Id is set only here, and SeqNo stays 0 until a caller assigns it, because it is a
            // non-nullable int.
            this.Id = Guid.NewGuid().ToString();
        }
        /// <summary>
        ///主键 
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        ///标识 
        /// </summary>
        [DisplayAttribute(Name="标识")]
        public string ExcelKey { get; set; }
        /// <summary>
        ///文件名称 
        /// </summary>
        [DisplayAttribute(Name="文件名称")]
        public string ExcelFileName { get; set; }

        /// <summary>
        ///排序号 
        /// </summary>
        [DisplayAttribute(Name="排序号")]
        public int SeqNo { get; set; }
        /// <summary>
        ///描述 
        /// </summary>
        [DisplayAttribute(Name="备注")]
        public string Remark { get; set; }

        /// <summary>
        /// The creator's Id and name are separate fields under one display name, and the code that
        /// saves the record fills both.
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
        /// UpdateDate is a non-nullable DateTime, so an untouched instance reports
        /// DateTime.MinValue as its last change.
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

    }
}
