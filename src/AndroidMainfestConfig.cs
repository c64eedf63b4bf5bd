using UnityEngine;

/// <summary>
/// Configuration kept in mutable static fields; any code can reassign them at runtime, so later
/// reads may differ from these initial values.
/// </summary>
public class AndroidMainfestConfig
{

	public static bool islandscape = true;

	/// <summary>
	/// Company name.
	/// </summary>
	public static string companeName = "aaaaaaaaaaa";
	
	/// <summary>
	/// Product name. 英文
	/// </summary>
	public static string productName = "aaaaaaaaaaa";

	/// <summary>
	/// Package name 包名 aaaaaaaaaaa
	/// </summary>
	public static string packageName = "aaaaaaaaaaa";

	/// <summary>
	/// Umeng app Key. 友盟后台Key
	/// </summary>
	public static string umentKey = "aaaaaaaaaaa";

	/// <summary>
	/// Chinese product name. 游戏名称中文
	/// </summary>
	public static string chinese_productName = "神枪狙击手";

	/// <summary>
	/// Chinese package name.游戏包名中文 com.test.sqjjs
	/// </summary>
	public static string chinese_packageName = "com.test.sqjjs";

	/// <summary>
	/// aaaaaaaaaaa   友盟key 可以不用修改
	/// </summary>
    public static string chinese_umentKey = "aaaaaaaaaaa";
}
