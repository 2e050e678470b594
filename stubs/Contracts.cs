// Stand-in for the host program's business-layer contracts that the special logic implements and calls.
using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.CommonContract;
using Pritatro.CommonCPS.Server.BrowserObject;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using BL.Utility;

namespace BL.Operations.PacSpecialLogic.Interface
{
	public interface IPacSpecialLogic
	{
		string Fill_CFSFeatureExchangeData(PbaObject TargetPba, ProductFamily productFamily, CruncherData _CruncherData, DeviceInfo devInfo);
		FeaturesExchangeData CPSFill_CFSFeatureExchangeData(PbaObject targetPba, ProductFamily productFamily, Radio radioData, DeviceInfo devInfo, List<CpsFeatureItem> featureNames);
		void FixupCFSValidationFieldsWhenImport(PbaObject targetPba, ProductFamily productFamily, CruncherData cruncherData, DeviceInfo devInfo);
		string GetVirtualPreloadField(string setType, string fieldName, IDictionary<string, string> preparedFields);
		BLVersion GetVersionForQueryFPSFields(KeyValuePair<Radio, Codeplug> radioPair);
		OptionsCollection GenerateOptionsCollection(List<HOption> HOptionList, ProductFamily productFamily);
		MVOEntry InitMvoEntry(SelectMVOArguments selectMVOArguments);
		List<HOption> ConvertToHOption(OptionsCollection optionsCollection, ProductFamily productFamily);
		void FillOriginalMVOInformationIntoConfig(Configuration configuration, KeyValuePair<Radio, Codeplug> EMRadio);
		OptionsCollection GetASTROOptionsCollection(string modelNumber, string flashCode, ProductFamily productFamily);
		void AppendAppOptionsToMVOEntry(MVOEntry mvoEntry, IList<string> appOptions);
	}
}

namespace BL.RFHooksInterfaces
{
	public interface IRFHandler
	{
		string Name { get; }
	}
}

namespace BL.Operations.Interface
{
	public interface IRadioData_Operations
	{
		SelectMVOArguments GetMVOEntryFromRadio(KeyValuePair<Radio, Codeplug> radio);
	}
}

namespace BL.RadioDataHandler.Interface
{
	public interface IMVOHanlder
	{
		List<HOption> GetASTROFeatureList(string modelNumber, string flashCode, ProductFamily productFamily);
	}
}

namespace Common.CommonTypeDefine
{
	public enum PACType
	{
		Wave5
	}
}
