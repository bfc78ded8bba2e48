/*
 * Holds one document row as a serializable model whose properties are plain columns, most of them
 * nullable; the only logic is the constructor, which gives each new instance a fresh GUID string
 * as its Id, so it has a key before it is saved.
 */
using System;
using System.ComponentModel.DataAnnotations;
using NBlock.Core.ORM;

namespace P6Demo.Models
{
    [Serializable]
    public class DOCUMENT : IModel
    {
        /// <summary>
        /// Id is assigned from Guid.NewGuid().ToString(), which gives the 36-character hyphenated
        /// form; a caller that sets Id afterwards replaces it.
        /// </summary>
        public DOCUMENT()
        {
            this.Id = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Id is the string key, while p6_doc_id below is a separate nullable integer; nothing in
        /// this class keeps the two in step.
        /// </summary>
        public string Id { get; set; }
        public Nullable<int> p6_doc_id { get; set; }
        /// <summary>
        /// The project is referenced twice, by the integer p6_proj_id and by the string proj_id,
        /// and the class does not link them.
        /// </summary>
        public Nullable<int> p6_proj_id { get; set; }
        public Nullable<int> doc_seq_num { get; set; }
        public string deliv_flag { get; set; }
        public string doc_name { get; set; }
        public Nullable<int> parent_doc_id { get; set; }
        public string proj_id { get; set; }
        public Nullable<int> doc_status_id { get; set; }
        public Nullable<int> doc_catg_id { get; set; }
        /// <summary>
        /// The dates are nullable, so an unset value stays null rather than DateTime.MinValue.
        /// </summary>
        public Nullable<System.DateTime> doc_date { get; set; }
        public string version_name { get; set; }
        public string guid { get; set; }
        public string tmpl_guid { get; set; }
        public string doc_short_name { get; set; }
        public string author_name { get; set; }
        public string private_loc { get; set; }
        public string public_loc { get; set; }
        public string doc_content { get; set; }
        public Nullable<int> rsrc_id { get; set; }
        public string doc_mgmt_type { get; set; }
        public string external_doc_key { get; set; }
        public string cr_external_doc_key { get; set; }
        public Nullable<System.DateTime> update_date { get; set; }
        public string update_user { get; set; }
        public Nullable<System.DateTime> create_date { get; set; }
        public string create_user { get; set; }
        public Nullable<int> delete_session_id { get; set; }
        public Nullable<System.DateTime> delete_date { get; set; }
    }

}
