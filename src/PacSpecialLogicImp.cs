/*
 * Builds the text call IDs shown for list entries, and moves radio option data between lists of
 * option items, option collections and a configuration. GetVirtualPreloadField picks a builder by
 * list type. Each builder reads values from a dictionary of prepared fields through GetValue and
 * joins them with dashes. FillOriginalMVOInformationIntoConfig copies the original radio and
 * codeplug details into the configuration. It then asks the injected MVO handler for the feature
 * list, turns that list into an option collection through GenerateOptionsCollection, and stores
 * the options from the radio's MVO entry as zipped XML.
 */
using ASTRO.RadioFeatures.Consts;
using BL.Operations.Interface;
using BL.Operations.PacSpecialLogic.Interface;
using BL.RadioDataHandler.Interface;
using BL.RFHooksInterfaces;
using BL.Utility;
using Common.CommonTypeDefine;
using Pritatro.Common.CommonLib;
using Pritatro.Common.CustomException;
using Pritatro.Common.Utility;
using Pritatro.CommonCPS.CommonContract;
using Pritatro.CommonCPS.Server.BrowserObject;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using RFResourceRepository;
using System;
using System.Collections.Generic;
using Autofac.Features.AttributeFilters;
using Pritatro.Common.Utility.Model;

namespace ASTRO.Operations.PacSpecialLogic
{
	/// <summary>
	/// Holds no state of its own beyond the two injected services, so its call ID builders are
	/// static and depend only on their input dictionary.
	/// </summary>
	public class PacSpecialLogicImp: IPacSpecialLogic, IRFHandler
	{
		private readonly IRadioData_Operations _radioDataOperations;
		/// <summary>
		/// Supplies the feature list for a model number and flash code; the constructor's key
		/// filter decides which registered handler is injected.
		/// </summary>
		private readonly IMVOHanlder _mvoHandler;

		#region IPacSpecialLogic methods
		public string Fill_CFSFeatureExchangeData(Pritatro.Common.Communication.Pba.PbaObject TargetPba, Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily, CruncherData _CruncherData, Pritatro.Common.Communication.CommonUtil.DeviceInfo devInfo)
		{
			return string.Empty;
		}

		public Pritatro.Common.Communication.CommonUtil.FeaturesExchangeData CPSFill_CFSFeatureExchangeData(Pritatro.Common.Communication.Pba.PbaObject targetPba, Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily, Radio radioData, Pritatro.Common.Communication.CommonUtil.DeviceInfo devInfo, List<CpsFeatureItem> featureNames)
		{
			return null;
		}

		public void FixupCFSValidationFieldsWhenImport(Pritatro.Common.Communication.Pba.PbaObject targetPba, Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily, CruncherData cruncherData, Pritatro.Common.Communication.CommonUtil.DeviceInfo devInfo)
		{
		}

		/// <summary>
		/// Only the ID_CALLID field of the five known list types is computed; any other set type or
		/// field name falls through to string.Empty.
		/// </summary>
		public string GetVirtualPreloadField(string setType, string fieldName, IDictionary<string, string> preparedFields)
		{
			switch (setType)
			{
				case "ASTRO25TrunkingIDList":
				{
					if (fieldName == "ID_CALLID")
					{
						return CallID_ASTROTrunkingID(preparedFields);
					}
					break;
				}
				case "TypeIITrunkingIDList":
				{
					if (fieldName == "ID_CALLID")
					{
						return CallID_TypeIITrunkingID(preparedFields);
					}
					break;
				}
				case "ASTROConventionalIDList":
				{
					if (fieldName == "ID_CALLID")
					{
						return CallID_ASTROConventionalID(preparedFields);
					}
					break;
				}
				case "MDCConventionalIDList":
				{
					if (fieldName == "ID_CALLID")
					{
						return CallID_MDCConventionalID(preparedFields);
					}
					break;
				}
				case "PhoneNumberList":
				{
					if (fieldName == "ID_CALLID")
					{
						return CallID_PhoneNumber(preparedFields);
					}
					break;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Treats a missing key, a null value and the literal "0" all as absent. For example, with
		/// {"X":"0"}, GetValue(fields, "X", "d") returns "d".
		/// </summary>
		private static string GetValue(IDictionary<string, string> preparedFields, string fieldName, string defaultValue)
		{
			if (preparedFields.ContainsKey(fieldName) && preparedFields[fieldName] != null && preparedFields[fieldName] != "0")
			{
				return preparedFields[fieldName];
			}
			return defaultValue;
		}

		private static string CallID_ASTROTrunkingID(IDictionary<string, string> preparedFields)
		{
			// The unassigned text is the starting value of every part, so any part the dictionary
			// cannot supply shows as unassigned.
			string value = RFResourceHelper.Instance().GetRFResourceValueByResourceID(UclAstro25Trk_SystemAlias_A00010_Lov.ID_UNASSIGNED.Key);
			string wacnKey = value;
			string systemIDKey = value;
			string individualKey = value;

			individualKey = GetValue(preparedFields, "UclAstro25Trk_IndividualID_A00013", individualKey);

			// A customized alias takes the entry's own WACN and system IDs, and any other non-null
			// alias takes the general system values. The alias is read directly rather than
			// through GetValue, so an alias of "0" still takes the general branch.
			if (preparedFields.ContainsKey("UclAstro25Trk_SystemAlias_A00010") && preparedFields["UclAstro25Trk_SystemAlias_A00010"] != null && preparedFields["UclAstro25Trk_SystemAlias_A00010"] == UclAstro25Trk_SystemAlias_A00010_Lov.ID_CUSTOMIZED.Key)
			{
				wacnKey = GetValue(preparedFields, "UclAstro25Trk_CustomizedWACNID_A00015", wacnKey);
				systemIDKey = GetValue(preparedFields, "UclAstro25Trk_CustomizedHomeSystemID_A00016", systemIDKey);
			}
			else if (preparedFields.ContainsKey("UclAstro25Trk_SystemAlias_A00010") && preparedFields["UclAstro25Trk_SystemAlias_A00010"] != null)
			{
				wacnKey = GetValue(preparedFields, "TrkSysGeneralHomeWACNID_A8205", wacnKey);
				systemIDKey = GetValue(preparedFields, "TrkSysGeneralSystemID_A9239", systemIDKey);
			}
			// With WACN "A", system "B" and individual "C", the result is "A-B-C".
			return wacnKey + "-" + systemIDKey + "-" + individualKey;
		}

		private static string CallID_TypeIITrunkingID(IDictionary<string, string> preparedFields)
		{
			string systemIDKey = RFResourceHelper.Instance().GetRFResourceValueByResourceID(UclT2Trk_SystemAlias_A00017_Lov.ID_UNASSIGNED.Key);
			string individualKey = systemIDKey;

			individualKey = GetValue(preparedFields, "UclT2Trk_IndividualID_A00019", individualKey);

			// Read through GetValue, so a missing alias or an alias of "0" becomes null, and the
			// system ID stays at the unassigned text.
			string systemAliasKey = GetValue(preparedFields, "UclT2Trk_SystemAlias_A00017", null);
			if (systemAliasKey != null && systemAliasKey == UclT2Trk_SystemAlias_A00017_Lov.ID_CUSTOMIZED.Key)
			{
				systemIDKey = GetValue(preparedFields, "UclT2Trk_CustomizedSystemID_A00021", systemIDKey);
			}
			else if (systemAliasKey != null)
			{
				systemIDKey = GetValue(preparedFields, "TrkSysGeneralSystemID_A9239", systemIDKey);
			}
			// With system "12" and individual "34", the result is "12-34".
			return systemIDKey + "-" + individualKey;
		}

		private static string CallID_ASTROConventionalID(IDictionary<string, string> preparedFields)
		{
			string value = RFResourceHelper.Instance().GetRFResourceValueByResourceID(UclAstroCnv_SystemAlias_A00022_Lov.ID_UNASSIGNED.Key);
			string systemGroupNumberKey = value;
			string individualAliasKey = value;
			string callTypeKey = value;
			individualAliasKey = GetValue(preparedFields, "UclAstroCnv_IndividualID_A00024", individualAliasKey);
			// Call types stored as resource IDs (prefix "ID_") are replaced by their display text.
			// A value without that prefix, including the unassigned fallback, is used as it
			// stands.
			callTypeKey = GetValue(preparedFields, "UclAstroCnv_ListinfoCallType_A00025", callTypeKey);
			if (callTypeKey.StartsWith("ID_", StringComparison.Ordinal))
			{
				callTypeKey = ASTROResourceHelper.Instance().GetRFResourceValueByResourceID(callTypeKey);
			}

			string systemAliasKey = GetValue(preparedFields, "UclAstroCnv_SystemAlias_A00022", null);
			if (systemAliasKey != null && systemAliasKey == UclAstroCnv_SystemAlias_A00022_Lov.ID_CUSTOMIZED.Key)
			{
				systemGroupNumberKey = GetValue(preparedFields, "UclAstroCnv_CustomizedSysGrpNumber_A00027", systemGroupNumberKey);
			}
			else if (systemAliasKey != null)
			{
				systemGroupNumberKey = GetValue(preparedFields, "CnvSysGeneralSystemGroupNumber_A21960", systemGroupNumberKey);
			}
			// The order is system group, individual, then call type, for example "G-I-T".
			return systemGroupNumberKey + "-" + individualAliasKey + "-" + callTypeKey;
		}

		private static string CallID_MDCConventionalID(IDictionary<string, string> preparedFields)
		{
			string value = RFResourceHelper.Instance().GetRFResourceValueByResourceID(UclMDCCnv_SystemAlias_A00028_Lov.ID_UNASSIGNED.Key);
			string systemGroupNumberKey = value;
			string individualAliasKey = value;
			individualAliasKey = GetValue(preparedFields, "UclMDCCnv_PrimaryID_A00030", individualAliasKey);
			int id = 0;
			// A decimal ID is shown in uppercase hex, so "255" becomes "FF". Text that does not
			// parse, such as the unassigned fallback, is left unchanged, and a negative number
			// gives its 32-bit two's complement digits, so "-1" becomes "FFFFFFFF".
			if (Int32.TryParse(individualAliasKey, out id))
			{
				individualAliasKey = Convert.ToString(id, 16).ToUpperInvariant();
			}

			string systemAliasKey = GetValue(preparedFields, "UclMDCCnv_SystemAlias_A00028", null);
			if (systemAliasKey != null && systemAliasKey == UclMDCCnv_SystemAlias_A00028_Lov.ID_CUSTOMIZED.Key)
			{
				systemGroupNumberKey = GetValue(preparedFields, "UclMDCCnv_CustomizedSysGrpNumber_A00032", systemGroupNumberKey);
			}
			else if (systemAliasKey != null)
			{
				systemGroupNumberKey = GetValue(preparedFields, "CnvSysGeneralSystemGroupNumber_A21960", systemGroupNumberKey);
			}
			// Unlike the ASTRO conventional ID, there is no call type part, only the group number
			// and the hex ID.
			return systemGroupNumberKey + "-" + individualAliasKey;
		}

		private static string CallID_PhoneNumber(IDictionary<string, string> preparedFields)
		{
			// The default is empty, so a missing category still gives a leading ": ".
			string phoneCategory = GetValue(preparedFields, "UclPhone_ListinfoPhoneCategory_A00034", string.Empty);
			if (phoneCategory.StartsWith("ID_", StringComparison.Ordinal))
			{
				phoneCategory = ASTROResourceHelper.Instance().GetRFResourceValueByResourceID(phoneCategory);
			}

			// Read without GetValue, so a number of "0" is kept. A missing category with number
			// "123" gives ": 123".
			string phoneNumber = preparedFields.ContainsKey("UclPhone_PhoneNumber_A00033") && preparedFields["UclPhone_PhoneNumber_A00033"] != null ? preparedFields["UclPhone_PhoneNumber_A00033"] : string.Empty;

			return phoneCategory + ": " + phoneNumber;
		}
		#endregion
		
		/// <summary>
		/// Autofac's KeyFilter attribute injects the MVO handler registered under the PACType.Wave5
		/// key.
		/// </summary>
		public PacSpecialLogicImp(IRadioData_Operations radioDataOperations, [KeyFilter(PACType.Wave5)] IMVOHanlder mvoHandler)
		{
			_radioDataOperations = radioDataOperations;
			_mvoHandler = mvoHandler;
		}

		public BLVersion GetVersionForQueryFPSFields(KeyValuePair<Radio, Codeplug> radioPair)
		{
			// The codeplug in the pair must be an APXCodeplug, since its ExtendedFields XML is
			// what gets parsed.
			var extendedFields = MultipleFieldsXML.DeserializeFromXML((radioPair.Value as APXCodeplug).ExtendedFields);
			// The version comes from the secure partition version field stored among the extended
			// fields.
			return new BLVersion(extendedFields.GetValue("RadInfoLabtoolSecurePartitionVersionNumber_A9076") as string);
		}

		/// <summary>
		/// Each incoming option yields one visible item, in input order.
		/// </summary>
		public OptionsCollection GenerateOptionsCollection(List<HOption> HOptionList, ProductFamily productFamily)
		{
			OptionsCollection oc = new OptionsCollection();
			foreach (HOption option in HOptionList)
			{
				// Writes the tag into the caller's own option object when the ID is missing, so
				// the input list is changed as well as read.
				if (option.OptionID == null)
				{
					option.OptionID = option.OptionTag;
				}
				var optionIDDefinition = new ASTRO_OptionIDDefinition(option.OptionID);
				var optionItem = new OptionDesItem(option.OptionTag, optionIDDefinition, productFamily);
				optionItem.Visible = true;
				oc.OptionsList.Add(optionItem);
			}
			return oc;
		}


		public MVOEntry InitMvoEntry(SelectMVOArguments selectMVOArguments)
		{
			return new ASTROMVOEntry();
		}

		/// <summary>
		/// Keeps only active items and copies only the tag. Passing the result back through
		/// GenerateOptionsCollection gets the ID from the tag again.
		/// </summary>
		public List<HOption> ConvertToHOption(OptionsCollection optionsCollection, ProductFamily productFamily)
		{
			var list = new List<HOption>();
			foreach (OptionDesItem option in optionsCollection.OptionsList)
			{
				if (option.IsActive)
				{
					var hoption = new HOption();
					hoption.OptionTag = option.OptionTag;
					list.Add(hoption);
				}
			}
			return list;
		}

		/// <summary>
		/// The radio must be an APXRadio, the codeplug an APXCodeplug and the configuration an
		/// APXConfiguration, because their APX-only members are read and written below.
		/// </summary>
		public void FillOriginalMVOInformationIntoConfig(Configuration configuration, KeyValuePair<Radio, Codeplug> EMRadio)
		{
			configuration.Original_RadioSN = EMRadio.Key.SerialNumber;
			configuration.OrginalCPVersion = EMRadio.Value.CodeplugVersion;
			configuration.ProductFamily = (ProductFamily)EMRadio.Key.ProductFamily.Value;
			configuration.Original_FirmwareVersion = EMRadio.Value.FirmwareVersion;

			var apxRadio = EMRadio.Key as APXRadio;
			var apxCP = EMRadio.Value as APXCodeplug;
			var apxConfiguration = configuration as APXConfiguration;

			apxConfiguration.OriginalModelNumber = apxRadio.ModelNumber;
			apxConfiguration.OriginalFlashCode = apxCP.AstroPurchasedFlashCode;
			
			// The flash code's own length is passed as the format length.
			var formattedOriginalFlashCode = new FlashcodeFormatter().FormatFlashcodeString(apxConfiguration.OriginalFlashCode, apxConfiguration.OriginalFlashCode.Length);

			// The lookup always uses ProductFamily.ASTRO, whatever family was copied into the
			// configuration above.
			var optionsCollection = GetASTROOptionsCollection(apxConfiguration.OriginalModelNumber, formattedOriginalFlashCode, ProductFamily.ASTRO);
			apxConfiguration.Original_CFS = optionsCollection.SerializeToXML();

			// The MVO entry is read from the radio through the radio data service, and its options
			// are stored as a zipped XML string, apart from the CFS XML built above.
			var mvoEntry = _radioDataOperations.GetMVOEntryFromRadio(EMRadio).MvoEntry;
			configuration.Original_OptionsWithPCI = Serializer.Serialize_ToXMLZipString(mvoEntry.Options);
		}

		public OptionsCollection GetASTROOptionsCollection(string modelNumber, string flashCode, ProductFamily productFamily)
		{
			try
			{
				// An empty model number or flash code is turned away before the handler is called.
				// Because the throw sits inside the try, callers still get the converted common
				// exception, not ArgumentNullException.
				if (string.IsNullOrEmpty(modelNumber) || string.IsNullOrEmpty(flashCode))
				{
					throw new ArgumentNullException();
				}
				var astroFeatures = _mvoHandler.GetASTROFeatureList(modelNumber, flashCode, productFamily);
				return GenerateOptionsCollection(astroFeatures, productFamily);
			}
			catch (Exception exception)
			{
				// Every failure in the lookup or the conversion reaches callers as a common
				// exception with the ErrorConvertOptionsCollectionToXML code, wrapping the
				// original.
				throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.ErrorConvertOptionsCollectionToXML, exception);
			}
		}
		
		public void AppendAppOptionsToMVOEntry(MVOEntry mvoEntry, IList<string> appOptions)
		{
		}

		/// <summary>
		/// Returns the fixed text "PacSpecialLogic" as this handler's name.
		/// </summary>
		public string Name
		{
			get { return "PacSpecialLogic"; }
		}
	}
}
