/*
 * Plain settable property bag implementing IUserInfo. nbUserService fills it, putting the user's
 * organization Id into OrgCode and taking the unit fields from that organization.
 */
using NBlock.Core;

namespace P6Demo.Services
{
    public class nbUserInfo : IUserInfo
    {
        public string UserId
        {
            get;
            set;
        }

        public string UserName
        {
            get;
            set;
        }

        public string OrgCode
        {
            get;
            set;
        }

        public string OrgName
        {
            get;
            set;
        }

        public string UnitCode
        {
            get;
            set;
        }

        public string UnitName
        {
            get;
            set;
        }


    }
}
