/*
 * Singleton lookups of localized strings from two embedded resource sets in this assembly: the
 * base helper reads RFResource, and the ASTRO subclass passes ASTROResource through the protected
 * constructor.
 */
using System.Resources;

namespace RFResourceRepository
{
	public class RFResourceHelper
	{
		private static readonly RFResourceHelper _instance = new RFResourceHelper("RFResourceRepository.RFResource");
		private readonly ResourceManager _resourceManager;

		protected RFResourceHelper(string baseName)
		{
			_resourceManager = new ResourceManager(baseName, typeof(RFResourceHelper).Assembly);
		}

		public static RFResourceHelper Instance()
		{
			return _instance;
		}

		public string GetRFResourceValueByResourceID(string resourceID)
		{
			// ResourceManager.GetString gives null for an ID missing from the set.
			return _resourceManager.GetString(resourceID);
		}
	}

	public class ASTROResourceHelper : RFResourceHelper
	{
		private static readonly ASTROResourceHelper _instance = new ASTROResourceHelper();

		private ASTROResourceHelper() : base("RFResourceRepository.ASTROResource")
		{
		}

		/// <summary>
		/// new hides RFResourceHelper.Instance rather than overriding it, so the singleton returned
		/// depends on the class named at the call.
		/// </summary>
		public static new ASTROResourceHelper Instance()
		{
			return _instance;
		}
	}
}
