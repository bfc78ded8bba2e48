using System.ComponentModel;

namespace P6Demo.Models
{
	/// <summary>
	/// 组织类型
	/// </summary>
	public enum OrgType
	{
		/// <summary>
		/// 单位
		/// </summary>
		[Description("单位")]
		Unit = 0,
		/// <summary>
		/// 部门
		/// </summary>
		[Description("部门")]
		Dept = 1
	}

	/// <summary>
	/// 菜单权限
	/// </summary>
	public enum PrivilegeType
	{
		/// <summary>
		/// 按钮
		/// </summary>
		[Description("按钮")]
		Button = 0,
		/// <summary>
		/// 菜单
		/// </summary>
		[Description("菜单")]
		Menu = 1
    }
    
    /// <summary>
    /// 账户状态
    /// </summary>
    public enum AccountState
    {
        /// <summary>
        /// 正常
        /// </summary>
        [Description("正常")]
        Normal = 0,
        /// <summary>
        /// 停用
        /// </summary>
        [Description("停用")]
        Disabled = 1
    }
}
