/*
 * Holds a project row as a serializable model with short and full names, planned start and end
 * dates, a nullable integer project id and creation audit data; the constructor gives it a GUID
 * string Id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.ModelConfiguration;
using NBlock.Core.ORM;

namespace P6Demo.Models
{
    [Serializable]
    public class PROJECT : IModel
    {
        public PROJECT()
        {
            this.Id = Guid.NewGuid().ToString();
        }

        public string Id { get; set; }
        public string proj_short_name { get; set; }
        public string proj_name { get; set; }
        public Nullable<System.DateTime> plan_start_date { get; set; }
        public Nullable<System.DateTime> plan_end_date { get; set; }
        public Nullable<int> proj_id { get; set; }
        public Nullable<System.DateTime> create_date { get; set; }
        public string create_user { get; set; }
    }

}
