/*
 * Reads privilege rows of the menu type from the repository, ordered by SeqNo, and maps each row's
 * id, code, name, parent and URL onto an nbPrivilege. It returns the result as a list of
 * IPrivilege.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using NBlock.Core;
using NBlock.Core.ORM;
using P6Demo.Models;

namespace P6Demo.Services
{
    public class nbPrivilegeService : IPrivilegeService
    {
        public IList<IPrivilege> GetMenuPrivileges()
        {
            IP6DemoRepository<Privilege> privilegeRepository = DependencyResolver.Current.GetService<IP6DemoRepository<Privilege>>();

            // Privilege types are stored as enum member names, so the filter compares against the
            // string "Menu".
            string type = PrivilegeType.Menu.ToString();
            List<nbPrivilege> list = privilegeRepository.FindAll(p => p.PrivilegeType == type).OrderBy(p => p.SeqNo)
                                                    .Select(p => new nbPrivilege()
                                                    {
                                                        Id = p.Id,
                                                        Code = p.PrivilegeCode,
                                                        Name = p.PrivilegeName,
                                                        ParentId = p.ParentId,
                                                        ParentCode = p.ParentCode,
                                                        Url = p.Url
                                                    }).ToList();
            // Produces a new list typed as IPrivilege, since a List<nbPrivilege> cannot be
            // returned as IList<IPrivilege>.
            return list.ToList<IPrivilege>();
        }
    }
}
