/*
 * Loads, saves and arranges privilege records as a tree, optionally marking each node's check
 * state from a set of permissions. GetPrivilege supplies either a stored record with a refreshed
 * parent name or a prefilled new Menu entry. SavePrivilege stores it with null parent fields
 * turned into empty strings. GetSubPrivilegeTree recurses from the empty-string root through
 * ParentId links and asks GetCheckState for each node when permissions are given.
 */
using NBlock.Core.ORM;
using P6Demo.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using NBlock.MVCControl;

namespace P6Demo.Services
{
    public class PrivilegeService
    {
        IP6DemoRepository<Privilege> _Repo;

        public PrivilegeService(IP6DemoRepository<Privilege> repo)
        {
            _Repo = repo;
        }


        public void SavePrivilege(Privilege data)
        {
            data.ParentId = data.ParentId ?? string.Empty;
            data.ParentCode = data.ParentCode ?? string.Empty;
            data.ParentName = data.ParentName ?? string.Empty;

            _Repo.Save(data);
        }

        public Privilege GetPrivilege(string Id,string parentId=null)
        {
            Privilege data = _Repo.Find(Id, false);
            if (data == null)
            {
                data = new Privilege();
                data.SeqNo = 9999;
                data.PrivilegeTypeEnum = PrivilegeType.Menu;
                var parent = _Repo.Find(parentId, false);
                if (parent != null)
                {
                    data.ParentCode = parent.PrivilegeCode;
                    data.ParentId = parent.Id;
                    data.ParentName = parent.PrivilegeName;
                }
            }
            else
            {
                // For an existing record only ParentName is refreshed from the current parent, so
                // a renamed parent shows its new name. ParentId and ParentCode are kept as stored.
                var parent = _Repo.Find(data.ParentId, false);
                if (parent != null)
                {
                    data.ParentName = parent.PrivilegeName;
                }
            }
            return data;
        }

        public IList<Privilege> GetPrivilegesByParentId(string parentId)
        {
            if (string.IsNullOrEmpty(parentId))
            {
                return _Repo.FindAll(tracking: true).OrderBy(p => p.SeqNo).ToList();
            }
            return _Repo.FindAll(p => p.FullPath.Contains(parentId), tracking: true).OrderBy(p => p.SeqNo).ToList();
        }


        public List<JsonTreeNode> GetSubPrivilegeTree(string parentId, IList<Privilege> privileges , IList<Permission> permissions = null)
        {
            parentId = parentId ?? string.Empty;
            List<JsonTreeNode> result = new List<JsonTreeNode>();

            foreach (var item in privileges.Where(o => o.ParentId == parentId))
            {
                JsonTreeNode node = new JsonTreeNode();
                node.id = item.Id;
                node.text = item.PrivilegeName;
                // Unlike the organization tree, the node value here is the Id rather than a code.
                node.value = item.Id;
                node.isexpand = true;
                node.complete = true;
                // Without permissions the nodes get no checkbox and no check state.
                if (permissions != null)
                {
                    node.showcheck = true;
                    node.checkstate = GetCheckState(item.Id, privileges, permissions);
                }
               
                node.ChildNodes = GetSubPrivilegeTree(item.Id, privileges, permissions);
                result.Add(node);
            }
            return result;
        }

        /// <summary>
        /// Returns 1 when a permission names this privilege itself. Returns 2 when none does but
        /// some permission names a privilege whose FullPath contains this Id, and 0 otherwise.
        /// Example: with a permission only on privilege B whose FullPath is "A.B", A gets 2 and B
        /// gets 1.
        /// </summary>
        private byte GetCheckState(string privilegeId, IList<Privilege> privileges, IList<Permission> permissions)
        {
            if (permissions != null)
            {
                if (permissions.Count(a => a.PrivilegeId == privilegeId) > 0)
                {
                    return 1;
                }

                if (permissions.Count(p => privileges.FirstOrDefault(b => b.Id == p.PrivilegeId) != null && privileges.FirstOrDefault(b => b.Id == p.PrivilegeId).FullPath.Contains(privilegeId))>0)
                {
                    return 2;
                }
                
            }

            return 0;
        }

    }
}
