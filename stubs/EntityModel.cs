// Stand-in for the host program's data model: radios, codeplugs, configurations and feature options.
using System.Collections.Generic;
using System.Xml.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
	public enum ProductFamily
	{
		ASTRO
	}
}

namespace Pritatro.CommonCPS.Server.EntityModel
{
	public class Radio
	{
		public string SerialNumber { get; set; }
		public string ModelNumber { get; set; }
		public int? ProductFamily { get; set; }
	}

	public class APXRadio : Radio
	{
	}

	public class Codeplug
	{
		public string CodeplugVersion { get; set; }
		public string FirmwareVersion { get; set; }
	}

	public class APXCodeplug : Codeplug
	{
		public string ExtendedFields { get; set; }
		public string AstroPurchasedFlashCode { get; set; }
	}

	public class Configuration
	{
		public string Original_RadioSN { get; set; }
		public string OrginalCPVersion { get; set; }
		public ProductFamily ProductFamily { get; set; }
		public string Original_FirmwareVersion { get; set; }
		public string Original_OptionsWithPCI { get; set; }
	}

	public class APXConfiguration : Configuration
	{
		public string OriginalModelNumber { get; set; }
		public string OriginalFlashCode { get; set; }
		public string Original_CFS { get; set; }
	}
}

namespace Pritatro.CommonCPS.CommonContract
{
	public class HOption
	{
		public string OptionID { get; set; }
		public string OptionTag { get; set; }
	}

	public class OptionIDDefinition
	{
		public string OptionID { get; protected set; }
	}

	public class OptionDesItem
	{
		public OptionDesItem(string optionTag, OptionIDDefinition definition, ProductFamily productFamily)
		{
			OptionTag = optionTag;
			OptionID = definition.OptionID;
		}

		public string OptionTag { get; private set; }
		public string OptionID { get; private set; }
		public bool Visible { get; set; }
		public bool IsActive { get; set; }
	}

	public class OptionsCollection
	{
		public List<OptionDesItem> OptionsList { get; private set; }

		public OptionsCollection()
		{
			OptionsList = new List<OptionDesItem>();
		}

		public string SerializeToXML()
		{
			var root = new XElement("OptionsCollection");
			foreach (OptionDesItem option in OptionsList)
			{
				root.Add(new XElement("Option", new XAttribute("OptionTag", option.OptionTag), new XAttribute("OptionID", option.OptionID), new XAttribute("Visible", option.Visible), new XAttribute("IsActive", option.IsActive)));
			}
			return root.ToString();
		}
	}
}

namespace Pritatro.CommonCPS.Server.BrowserObject
{
	public class MVOEntry
	{
		public List<Pritatro.CommonCPS.CommonContract.HOption> Options { get; set; }
	}

	public class SelectMVOArguments
	{
		public MVOEntry MvoEntry { get; set; }
	}
}

namespace Pritatro.CommonCPS.Server.EntityModel.GenericModel
{
	public class CruncherData
	{
	}

	public class CpsFeatureItem
	{
	}
}

namespace Pritatro.Common.Communication.Pba
{
	public class PbaObject
	{
	}
}

namespace Pritatro.Common.Communication.CommonUtil
{
	public class DeviceInfo
	{
	}

	public class FeaturesExchangeData
	{
	}
}
