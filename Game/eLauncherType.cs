//发射器类型
public enum eLauncherType
{
	/// <summary>
	/// main is 0 and main_super2 is 4, the last of five launcher kinds.
	/// </summary>
	main,
	main_wing,
	small,
	main_super,
    main_super2
};
