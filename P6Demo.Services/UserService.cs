/*
 * Loads, lists, saves and checks users using two repositories, one of users and one of
 * organizations. Defaults for a new user are copied from the organization found by id. Listing by
 * organization gathers every organization whose full path contains the given id, then the users in
 * any of them, sorted by sequence number. Saving turns null organization fields into empty strings
 * and MD5-hashes a newly typed password.
 */
using NBlock.Core.ORM;
using P6Demo.Models;
using System.Collections.Generic;
using System.Web.Security;
using System.Linq;
using System;

namespace P6Demo.Services
{
	public class UserService
	{
		public readonly IP6DemoRepository<UserInfo> userRepo;
		public readonly IP6DemoRepository<Organization> orgRepo;

		///<summary>
		///构造函数。
		/// </summary>
		///<param name="userRepo">类型：P6Demo.Models.IP6DemoRepository&lt;UserInfo&gt;.  </param>
		///<param name="orgRepo">类型：P6Demo.Models.IP6DemoRepository&lt;Organization&gt;.  </param>
		public UserService(IP6DemoRepository<UserInfo> userRepo, IP6DemoRepository<Organization> orgRepo)
		{
			this.userRepo = userRepo;
			this.orgRepo = orgRepo;
		}

		/// <summary>
		/// 根据编号查询用户信息，用于新建用户初始化用户信息
		/// </summary>
		/// <param name="Id"></param>
		/// <returns></returns>
		public UserInfo GetUserInfo(string Id, string orgId)
		{
			var r = userRepo.Find(Id);
			if (r == null)
			{
				// No user has this Id, so an unsaved default is built with Normal state, sequence
				// 9999, and organization fields only if orgId matches one.
				r = new UserInfo();
				r.AccountStateEnum = AccountState.Normal;
				r.SeqNo = 9999;
				var org = orgRepo.Find(orgId);
				if (org != null)
				{
					r.OrgId = org.Id;
					r.OrgName = org.OrgName;
					r.OrgCode = org.OrgCode;
				}
			}
			return r;
		}

		/// <summary>
		/// 根据取出以orgid作为所属组织的用户列表，只查询未删除的
		/// </summary>
		/// <param name="orgId"></param>
		/// <returns></returns>
		public IList<UserInfo> GetUsersByFullOrgId(string orgId)
		{
			List<UserInfo> query = new List<UserInfo>();
			if (string.IsNullOrEmpty(orgId))
			{
				// With no orgId, every user whose OrgId is not empty is returned.
				query = userRepo.FindAll(u => u.OrgId != "").OrderBy(u => u.SeqNo).ToList();
			}
			else
			{
				// Contains is a substring test on FullPath, so users of nested organizations whose
				// path includes orgId are also returned.
				string[] orgIds = orgRepo.FindAll(o => o.FullPath.Contains(orgId)).Select(o => o.Id).ToArray();
				query = userRepo.FindAll(u => orgIds.Contains(u.OrgId)).OrderBy(u => u.SeqNo).ToList();
			}
			return query;
		}

		/// <summary>
		/// 保存用户信息
		/// </summary>
		/// <param name="data"></param>
		public void SaveUser(UserInfo data)
		{
			data.OrgCode = data.OrgCode ?? string.Empty;
			data.OrgId = data.OrgId ?? string.Empty;
			data.OrgName = data.OrgName ?? string.Empty;

			// A blank password, or the stored hash itself, keeps the stored one; a typed one is hashed.
			var stored = userRepo.Find(data.Id, false);
			if (stored != null && (string.IsNullOrWhiteSpace(data.Password) || data.Password == stored.Password))
			{
				data.Password = stored.Password;
			}
			else if (!string.IsNullOrWhiteSpace(data.Password))
			{
				// A blank password on a user not yet stored is kept as given, unhashed.
				data.Password = FormsAuthentication.HashPasswordForStoringInConfigFile(data.Password, "md5");
			}

			userRepo.Save(data);
		}

		/// <summary>
		/// 判断用户登录名是否重复。
		/// </summary>
		/// <param name="UserCode">用户登录名</param>
		/// <param name="Id">当前对象的Id,主要是防止自己判断自己重复</param>
		public bool IsValidCode(string Id, string UserCode)
		{
			// Passing the user's own Id keeps that record from counting as a duplicate of itself.
			return !userRepo.IsExist(p => p.UserCode == UserCode && p.Id != Id);
		}

	}
}
