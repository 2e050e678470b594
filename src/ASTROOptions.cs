/*
 * ASTRO subclasses of the option ID definition, whose constructor sets OptionID, and of MVOEntry,
 * which adds no members.
 */
using Pritatro.CommonCPS.CommonContract;
using Pritatro.CommonCPS.Server.BrowserObject;

namespace ASTRO.Operations.PacSpecialLogic
{
	public class ASTRO_OptionIDDefinition : OptionIDDefinition
	{
		public ASTRO_OptionIDDefinition(string optionID)
		{
			OptionID = optionID;
		}
	}

	public class ASTROMVOEntry : MVOEntry
	{
	}
}
