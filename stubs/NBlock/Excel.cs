// Stand-in for the company framework's Excel import (NBlock.Components.Excel): reads the first
// sheet of an uploaded .xlsx, .xls or .csv under its header row, through ExcelDataReader.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Hosting;
using ExcelDataReader;

namespace NBlock.Components.Excel
{
    public interface IExcelImporter
    {
        /// <summary>The URL of the template shipped for the key (~/Content/ExcelTemplates/key.csv), or an empty string.</summary>
        string GetExcelTemplateUrl(string excelKey);

        ExcelData Import(HttpPostedFileBase file, string excelKey);
    }

    public class ExcelData
    {
        public ExcelData()
        {
            RepeatData = new ExcelRepeatData();
        }

        public ExcelRepeatData RepeatData { get; private set; }
    }

    public class ExcelRepeatData
    {
        public ExcelRepeatData()
        {
            Rows = new List<ImportRow>();
        }

        public List<ImportRow> Rows { get; private set; }
    }

    /// <summary>One row: the cells by their column's header.</summary>
    public class ImportRow
    {
        private readonly Dictionary<string, string> cells;

        public ImportRow(Dictionary<string, string> cells)
        {
            this.cells = cells;
        }

        /// <summary>Fills a new or the given entity from the cells whose header is a property's name or Display name.</summary>
        public T ToEntity<T>(T entity = null) where T : class, new()
        {
            entity = entity ?? new T();
            foreach (var property in typeof(T).GetProperties().Where(p => p.CanWrite))
            {
                var display = property.GetCustomAttributes(typeof(DisplayAttribute), true).OfType<DisplayAttribute>().FirstOrDefault();
                string text;
                if (!(cells.TryGetValue(property.Name, out text) || (display != null && cells.TryGetValue(display.Name, out text)))
                    || string.IsNullOrWhiteSpace(text)) continue;
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                object value;
                if (type.IsEnum)
                {
                    var member = Enum.GetNames(type).FirstOrDefault(n => n == text.Trim() || type.GetField(n)
                        .GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().Any(d => d.Description == text.Trim()));
                    if (member == null) continue;
                    value = Enum.Parse(type, member);
                }
                else if (type == typeof(bool))
                    value = text.Trim() == "1" || text.Trim() == "是" || string.Equals(text.Trim(), "true", StringComparison.OrdinalIgnoreCase);
                else
                    value = Convert.ChangeType(text.Trim(), type, CultureInfo.InvariantCulture);
                property.SetValue(entity, value, null);
            }
            return entity;
        }
    }

    public class ExcelImporter : IExcelImporter
    {
        public string GetExcelTemplateUrl(string excelKey)
        {
            if (string.IsNullOrEmpty(excelKey) || excelKey.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) return string.Empty;
            var url = "~/Content/ExcelTemplates/" + excelKey + ".csv";
            return File.Exists(HostingEnvironment.MapPath(url)) ? VirtualPathUtility.ToAbsolute(url) : string.Empty;
        }

        public ExcelData Import(HttpPostedFileBase file, string excelKey)
        {
            var data = new ExcelData();
            var stream = new MemoryStream();
            file.InputStream.CopyTo(stream);
            stream.Position = 0;
            var csv = string.Equals(Path.GetExtension(file.FileName), ".csv", StringComparison.OrdinalIgnoreCase);
            using (var reader = csv
                ? ExcelReaderFactory.CreateCsvReader(stream, new ExcelReaderConfiguration { FallbackEncoding = Encoding.UTF8 })
                : ExcelReaderFactory.CreateReader(stream))
            {
                if (!reader.Read()) return data;
                var headers = Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture).Trim()).ToList();
                while (reader.Read())
                {
                    var cells = new Dictionary<string, string>();
                    for (var i = 0; i < headers.Count; i++)
                    {
                        if (headers[i].Length > 0) cells[headers[i]] = Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
                    }
                    if (cells.Values.Any(v => !string.IsNullOrWhiteSpace(v))) data.RepeatData.Rows.Add(new ImportRow(cells));
                }
            }
            return data;
        }
    }
}
