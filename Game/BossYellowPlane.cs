/// <summary>
/// 第五关Boss, and through BossPurplePlane the sixth: a plane running its phases, with no weapons of
/// its own beyond its launchers.
/// </summary>
public class BossYellowPlane : BossPathsBase
{
	protected override System.Type[] getBattle1PathTypes()
	{
		return new System.Type[] { typeof(Boss5PathBattle1Center), typeof(Boss5PathBattle1SuperSector), typeof(Boss5PathBattle1Blast) };
	}

	protected override System.Type[] getBattle2PathTypes()
	{
		return new System.Type[] { typeof(Boss5PathBattle2Center), typeof(Boss5PathBattle2Cross), typeof(Boss5PathBattle2LockHero), typeof(Boss5PathBattle2Rotate) };
	}
}
