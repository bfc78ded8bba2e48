/*
 * Plain settable property bag that carries a privilege's id, code, name, parent id, parent code
 * and URL through the IPrivilege interface, with no logic of its own.
 */
using NBlock.Core;

namespace P6Demo.Services
{
    public class nbPrivilege : IPrivilege
    {
        public string Id
        {
            get;
            set;
        }

        public string Code
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string ParentId
        {
            get;
            set;
        }

        public string ParentCode
        {
            get;
            set;
        }


        public string Url
        {
            get;
            set;
        }
    }
}
