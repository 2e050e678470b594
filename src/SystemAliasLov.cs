/*
 * Shared list-of-values keys for system aliases; the four per-list subclasses add nothing, so each
 * one's ID_UNASSIGNED and ID_CUSTOMIZED are the same two static objects.
 */
namespace ASTRO.RadioFeatures.Consts
{
	public class LovItem
	{
		public LovItem(string key)
		{
			Key = key;
		}

		public string Key { get; private set; }
	}

	public class SystemAliasLov
	{
		public static readonly LovItem ID_UNASSIGNED = new LovItem("ID_UNASSIGNED");
		public static readonly LovItem ID_CUSTOMIZED = new LovItem("ID_CUSTOMIZED");
	}

	public class UclAstro25Trk_SystemAlias_A00010_Lov : SystemAliasLov
	{
	}

	public class UclT2Trk_SystemAlias_A00017_Lov : SystemAliasLov
	{
	}

	public class UclAstroCnv_SystemAlias_A00022_Lov : SystemAliasLov
	{
	}

	public class UclMDCCnv_SystemAlias_A00028_Lov : SystemAliasLov
	{
	}
}
