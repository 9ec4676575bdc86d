/// <summary>
/// 第六关Boss: the yellow plane's code with the sixth boss's phases.
/// </summary>
public class BossPurplePlane : BossYellowPlane
{
	protected override System.Type[] getBattle1PathTypes()
	{
		return new System.Type[] { typeof(Boss6PathBattle1Center), typeof(Boss6PathBattle1SuperSector), typeof(Boss6PathBattle1Blast) };
	}

	protected override System.Type[] getBattle2PathTypes()
	{
		return new System.Type[] { typeof(Boss6PathBattle2Center), typeof(Boss6PathBattle2Cross), typeof(Boss6PathBattle2LockHero), typeof(Boss6PathBattle2Rotate) };
	}
}
