/*
 * Builds dropdown items and looks up text or values for a named set of enumeration codes. A key is
 * first tried as a CLR enum type; if that fails, the database supplies the items.
 * GetEnumDataSource(string) decides the source, the private overload reads enum members and their
 * Description attributes, and GetEnumText and GetEnumValue search whatever list that produces. No
 * state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Reflection;
using NBlock.Core;
using NBlock.Core.ORM;
using P6Demo.Models;

namespace P6Demo.Services
{
    public class nbEnumService : IEnumService
    {
        public IList<SelectListItem> GetEnumDataSource(string enumKey)
        {
            // Only dotted keys can resolve to a type, so a key like "gender" always comes back
            // null and goes to the database.
            Type enumType = GetEnumType(enumKey);
            if (enumType == null)
            {
                List<SelectListItem> items = new List<SelectListItem>();
                // The reserved key "dictype" lists the enumeration types themselves, with TypeCode
                // as value and TypeName as text, ordered by SeqNo.
                if (enumKey == "dictype")
                {
                    //dictype查询EnumType表
                    IP6DemoRepository<EnumType> typeRepository = DependencyResolver.Current.GetService<IP6DemoRepository<EnumType>>();
                    items = typeRepository.FindAll().OrderBy(t=>t.SeqNo).Select(type => new SelectListItem()
                    {
                        Text = type.TypeName,
                        Value = type.TypeCode
                    }).ToList();
                }
                else
                {
                    IP6DemoRepository<EnumItem> itemRepository = DependencyResolver.Current.GetService<IP6DemoRepository<EnumItem>>();
                    // Any other key is treated as a TypeCode, giving that type's items ordered by
                    // SeqNo; an unknown code yields an empty list.
                    items = itemRepository.FindAll(item => item.TypeCode == enumKey).OrderBy(t => t.SeqNo).Select(item => new SelectListItem()
                    {
                        Text = item.EnumName,
                        Value = item.EnumCode
                    }).ToList();
                }
               
                return items;
            }
            return GetEnumDataSource(enumType);
        }

        /// <summary>
        /// 获取数据源
        /// </summary>
        private IList<SelectListItem> GetEnumDataSource(Type enumType)
        {
            Array arrays = Enum.GetValues(enumType);
            List<SelectListItem> items = new List<SelectListItem>();
            foreach (var value in arrays)
            {
                string itemDescription = string.Empty;
                // The member name is looked up so that its Description attribute can be read;
                // members without one get empty Text.
                MemberInfo[] memInfo = enumType.GetMember(value.ToString());
                if (memInfo != null && memInfo.Length > 0)
                {
                    object[] arrValues = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (arrValues != null && arrValues.Length > 0)
                    {
                        itemDescription = ((DescriptionAttribute)arrValues[0]).Description;
                    }
                }
                // Value is the member name, not its number: a member F described as 女 gives Value
                // "F" and Text "女".
                items.Add(new SelectListItem() { Text = itemDescription, Value = value.ToString() });
            }
            return items;
        }

        private Type GetEnumType(string fullName)
        {
            // The part before the last dot is used as the assembly name; for example
            // "P6Demo.Models.Gender" tries "P6Demo.Models.Gender,P6Demo.Models", matched
            // case-insensitively. A failed lookup returns null rather than throwing, while a null
            // key throws.
            if (fullName.Contains('.'))
            {
                string assemblyName = fullName.Substring(0, fullName.LastIndexOf('.'));
                return Type.GetType(fullName + "," + assemblyName, false, true);
            }
            return null;
        }

        /// <summary>
        /// 根据枚举值获枚举文本(Value值='F'  Text='女')
        /// </summary>
        /// <param name="enumKey">枚举的key名:gender</param>
        /// <param name="value">枚举的值:F</param>
        /// <returns>女</returns>
        public string GetEnumText(string enumKey, string value)
        {
            // The list is rebuilt on every call, so a database-backed key queries again each time.
            // The first exact match on Value wins, and a missing value gives an empty string.
            SelectListItem item = GetEnumDataSource(enumKey).Where(_item => _item.Value == value).FirstOrDefault();
            if (item != null)
            {
                return item.Text;
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据枚举文本获枚举值(Value值='F'  Text='女')
        /// </summary>
        /// <param name="enumKey">枚举的key名:gender</param>
        /// <param name="text">枚举的文本:女</param>
        /// <returns>F</returns>
        public string GetEnumValue(string enumKey, string text)
        {
            // Text matching is exact and case-sensitive, and the first match wins, so duplicate
            // texts return the earliest value.
            SelectListItem item = GetEnumDataSource(enumKey).Where(_item => _item.Text == text).FirstOrDefault();
            if (item != null)
            {
                return item.Value;
            }
            return string.Empty;
        }
    }
}
