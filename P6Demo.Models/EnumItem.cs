/*
 * Describes an enumeration item as a serializable model with a code, a name, a pinyin initials
 * field, a type reference, a parent reference, a sort number and a remark, plus audit fields for
 * who created it and who last changed it, and when. The constructor fills Id with a new GUID
 * string, and callers set every other value. Each labelled property carries a DisplayAttribute
 * name that label-driven UI or export code can read.
 */
using System;
using System.ComponentModel.DataAnnotations;
using NBlock.Core.ORM;

namespace P6Demo.Models
{
    [Serializable]
    public class EnumItem : IModel, IAuditable
    {
        public EnumItem()
        {
            // Guid.NewGuid().ToString() yields a 36-character hyphenated string, so a new item has
            // a unique key before it is stored.
            this.Id = Guid.NewGuid().ToString();
        }
        /// <summary>
        ///主键 
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        ///枚举编号 
        /// </summary>
        [DisplayAttribute(Name="枚举编号")]
        public string EnumCode { get; set; }
        /// <summary>
        ///枚举名称 
        /// </summary>
        [DisplayAttribute(Name="枚举名称")]
        public string EnumName { get; set; }
        /// <summary>
        ///拼首码
        /// </summary>
        [DisplayAttribute(Name="拼首码")]
        public string FirstChar { get; set; }
        /// <summary>
        ///枚举类型ID
        /// </summary>
        [DisplayAttribute(Name="枚举类型ID")]
        public string TypeId { get; set; }
        /// <summary>
        ///枚举类型
        /// </summary>
        [DisplayAttribute(Name="枚举类型")]
        public string TypeCode { get; set; }
        /// <summary>
        ///父枚举ID
        /// </summary>
        [DisplayAttribute(Name="父枚举ID")]
        public string ParentId { get; set; }
        /// <summary>
        ///父枚举标识
        /// </summary>
        [DisplayAttribute(Name="父枚举标识")]
        public string ParentCode { get; set; }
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
        /// CreateUserId and CreateUser share one display name, so code that keys on display names
        /// cannot tell them apart; CreateDate and UpdateDate are non-nullable and hold
        /// DateTime.MinValue until they are set.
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
        /// Like the creator pair, UpdateUserId and UpdateUser share one display name, and this
        /// class does not fill either of them.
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
