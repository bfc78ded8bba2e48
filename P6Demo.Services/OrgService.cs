/*
 * Serves organization records for editing, saving, code checks and tree display. GetOrg returns
 * the stored record or a prefilled blank one for a new child, and SaveOrg writes it back with null
 * parent fields turned into empty strings. The tree builders walk a flat list recursively by
 * ParentId, starting from an empty-string root; GetOrgsByParentId can supply that list, ordered by
 * SeqNo.
 */
using NBlock.Core.ORM;
using P6Demo.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using NBlock.MVCControl;
using System.Linq.Expressions;
using System.Web.Mvc;

namespace P6Demo.Services
{
    public class OrgService
    {
        readonly IP6DemoRepository<Organization> _Repo;

        readonly UserService userService;

        public OrgService(IP6DemoRepository<Organization> repo, UserService userService)
        {
            _Repo = repo;
            this.userService = userService;
        }

        public Organization GetOrg(string Id,string parentId)
        {

            Organization org = _Repo.Find(Id, false);
            if (org == null)
            {
                org = new Organization();
                org.SeqNo = 9999;
                // The type depends only on whether parentId is empty. A non-empty parentId that
                // matches no record still gives Dept, just with the parent fields left unset.
                org.OrgType = string.IsNullOrEmpty(parentId) ? OrgType.Unit.ToString() : OrgType.Dept.ToString();
                var parent = _Repo.Find(parentId, false);
                if (parent != null)
                {
                    org.ParentCode = parent.OrgCode;
                    org.ParentId = parent.Id;
                    org.ParentName = parent.OrgName;
                }
            }

            return org;
        }

        public IList<Organization> GetOrgsByParentId(string parentId)
        {
            if (string.IsNullOrEmpty(parentId))
            {
                return _Repo.FindAll(tracking:true).OrderBy(o=>o.SeqNo).ToList();
            }

            // This is a plain substring test on FullPath, so any record whose path text contains
            // parentId is returned.
            return _Repo.FindAll(p => p.FullPath.Contains(parentId), tracking: true).OrderBy(o => o.SeqNo).ToList();
        }

        public List<JsonTreeNode> GetSubOrgTree(string parentId, IList<Organization> orgs)
        {
            // Null becomes the empty string to match SaveOrg, which stores top-level records with
            // ParentId set to the empty string. Records whose ParentId is null never appear in the
            // tree.
            parentId = parentId ?? string.Empty;
            List<JsonTreeNode> result = new List<JsonTreeNode>();


            foreach (var item in orgs.Where(o=>o.ParentId==parentId))
            {
                JsonTreeNode node = new JsonTreeNode();
                node.id = item.Id;
                node.text = item.OrgName;
                node.value = item.OrgCode;
                // Only nodes whose FullPath has no dot start expanded: "A" splits into one part
                // and opens, while "A.B" splits into two and stays closed. FullPath must not be
                // null here.
                node.isexpand = item.FullPath.Split(".".ToCharArray()).Length <= 1;
                node.showcheck = false;
                node.complete = true;
                node.ChildNodes = GetSubOrgTree(item.Id, orgs);
                result.Add(node);
            }
            return result;

        }


        public void SaveOrg(Organization data)
        {
            data.ParentId = data.ParentId ?? string.Empty;
            data.ParentCode = data.ParentCode ?? string.Empty;
            data.ParentName = data.ParentName ?? string.Empty;
            _Repo.Save(data);
        }


        public bool IsValidCode(string Id, string orgCode)
        {
            // Excluding the record's own Id lets an edit keep its current code. For a new record
            // with Id X, any other organization already using orgCode makes this false.
            return !_Repo.IsExist(o => o.OrgCode == orgCode && o.Id != Id);
        }

        public List<JsonTreeNode> GetSubOrgAndUserTree(string parentId, IList<Organization> orgs, IList<UserInfo> users)
        {
            parentId = parentId ?? string.Empty;
            List<JsonTreeNode> result = new List<JsonTreeNode>();

            foreach (var item in orgs.Where(o => o.ParentId == parentId))
            {
                JsonTreeNode node = new JsonTreeNode();
                node.id = item.Id;
                node.text = item.OrgName;
                node.value = item.OrgCode;
                node.isexpand = item.FullPath.Split(".".ToCharArray()).Length <= 1;
                node.showcheck = false;
                node.complete = true;
                node.ChildNodes = GetSubOrgAndUserTree(item.Id, orgs, users);
                result.Add(node);
            }

            // Users whose OrgId equals this level's parent are added after the sub-organizations,
            // as checkable leaves with no ChildNodes.
            foreach (var user in users.Where(u => u.OrgId == parentId))
            {
                JsonTreeNode node = new JsonTreeNode();
                node.id = user.Id;
                node.text = user.UserName;
                node.value = user.UserCode;
                node.showcheck = true;
                node.classes = "user";
                result.Add(node);
            }


            return result;
        }
    }
}
