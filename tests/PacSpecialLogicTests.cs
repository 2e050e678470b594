/*
 * xUnit tests for the special-logic contract, resolved through Host.Program.BuildContainer so the
 * logic runs against the same Autofac registrations as the host sample. Each test checks one job
 * by its visible output: joined call-ID strings, option tags, wrapped exceptions, the MVO entry
 * type and the original values copied into a configuration. Option tags are compared as
 * comma-joined strings, so their order matters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;
using ASTRO.Operations.PacSpecialLogic;
using Autofac;
using BL.Operations.PacSpecialLogic.Interface;
using Pritatro.Common.CommonLib;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.CommonContract;
using Pritatro.CommonCPS.Server.BrowserObject;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Xunit;

namespace Tests
{
	public class PacSpecialLogicTests
	{
		/// <summary>
		/// xUnit creates a new class instance for each test, so each test resolves from its own
		/// container.
		/// </summary>
		private readonly IPacSpecialLogic _logic = Host.Program.BuildContainer().Resolve<IPacSpecialLogic>();

		/// <summary>
		/// Joins tags in list order, e.g. tags F0 and F2 give "F0,F2".
		/// </summary>
		private static string Tags(List<HOption> options)
		{
			return string.Join(",", options.ConvertAll(option => option.OptionTag));
		}

		/// <summary>
		/// Cases: a customized alias takes the customized WACN and system IDs; another alias falls
		/// back to the general IDs; a missing or zero ID reads Unassigned; MDC IDs print in hex
		/// (255 as FF); a phone number without a category gets an empty label; other field names or
		/// set types give an empty string.
		/// </summary>
		[Theory]
		[InlineData("ASTRO25TrunkingIDList", "ID_CALLID", "UclAstro25Trk_SystemAlias_A00010=ID_CUSTOMIZED;UclAstro25Trk_CustomizedWACNID_A00015=WACN;UclAstro25Trk_CustomizedHomeSystemID_A00016=SYSTEM;UclAstro25Trk_IndividualID_A00013=INDIVIDUAL;TrkSysGeneralSystemID_A9239=GS", "WACN-SYSTEM-INDIVIDUAL")]
		[InlineData("ASTRO25TrunkingIDList", "ID_CALLID", "UclAstro25Trk_SystemAlias_A00010=ID_SYS1;UclAstro25Trk_CustomizedWACNID_A00015=WACN;TrkSysGeneralHomeWACNID_A8205=GW;TrkSysGeneralSystemID_A9239=GS", "GW-GS-Unassigned")]
		[InlineData("ASTRO25TrunkingIDList", "ID_CALLID", "UclAstro25Trk_CustomizedWACNID_A00015=WACN;UclAstro25Trk_IndividualID_A00013=0", "Unassigned-Unassigned-Unassigned")]
		[InlineData("TypeIITrunkingIDList", "ID_CALLID", "UclT2Trk_SystemAlias_A00017=ID_SYS1;UclT2Trk_CustomizedSystemID_A00021=S;TrkSysGeneralSystemID_A9239=GS;UclT2Trk_IndividualID_A00019=9", "GS-9")]
		[InlineData("ASTROConventionalIDList", "ID_CALLID", "UclAstroCnv_SystemAlias_A00022=ID_CUSTOMIZED;UclAstroCnv_CustomizedSysGrpNumber_A00027=3;UclAstroCnv_IndividualID_A00024=7;UclAstroCnv_ListinfoCallType_A00025=ID_GROUP_CALL", "3-7-Group Call")]
		[InlineData("MDCConventionalIDList", "ID_CALLID", "UclMDCCnv_SystemAlias_A00028=ID_SYS1;CnvSysGeneralSystemGroupNumber_A21960=2;UclMDCCnv_PrimaryID_A00030=255", "2-FF")]
		[InlineData("PhoneNumberList", "ID_CALLID", "UclPhone_PhoneNumber_A00033=0", ": 0")]
		[InlineData("PhoneNumberList", "ID_CALLID", "UclPhone_ListinfoPhoneCategory_A00034=ID_HOME;UclPhone_PhoneNumber_A00033=5551234", "Home: 5551234")]
		[InlineData("PhoneNumberList", "ID_NAME", "UclPhone_PhoneNumber_A00033=5551234", "")]
		[InlineData("ZoneList", "ID_CALLID", "UclPhone_PhoneNumber_A00033=5551234", "")]
		public void CallIDJoinsThePreparedFields(string setType, string fieldName, string fields, string expected)
		{
			// Pairs are split at every ';' and '=', so test values must contain neither; a
			// repeated name keeps its last value.
			var preparedFields = new Dictionary<string, string>();
			foreach (string field in fields.Split(';'))
			{
				string[] parts = field.Split('=');
				preparedFields[parts[0]] = parts[1];
			}
			Assert.Equal(expected, _logic.GetVirtualPreloadField(setType, fieldName, preparedFields));
		}

		/// <summary>
		/// The expected value is the one stored in the sample codeplug's ExtendedFields XML.
		/// </summary>
		[Fact]
		public void SecurePartitionVersionComesFromTheExtendedFields()
		{
			Assert.Equal("R02.01.00", _logic.GetVersionForQueryFPSFields(Host.Program.CreateSampleRadio("1")).ToString());
		}

		/// <summary>
		/// Tags follow Wave5MVOHandler's numbering, where each hex digit gives four bits, most
		/// significant first, numbered position*4+bit; e.g. in "0A1", A=1010 at position 1 gives 4
		/// and 6, and 1=0001 at position 2 gives 11.
		/// </summary>
		[Theory]
		[InlineData("8", "F0")]
		[InlineData("0A1", "F4,F6,F11")]
		public void OptionsOfAFlashCodeAreItsSetBits(string flashCode, string expectedTags)
		{
			var options = _logic.GetASTROOptionsCollection("H51KDF9PW6AN", flashCode, ProductFamily.ASTRO);
			Assert.Equal(expectedTags, string.Join(",", options.OptionsList.ConvertAll(option => option.OptionTag)));
		}

		/// <summary>
		/// An empty model number, an empty flash code and a non-hex digit (G) must each surface as
		/// a CommonException with the options-to-XML code and the cause kept as InnerException.
		/// </summary>
		[Theory]
		[InlineData("", "8")]
		[InlineData("H51KDF9PW6AN", "")]
		[InlineData("H51KDF9PW6AN", "8G")]
		public void OptionsLookupFailuresBecomeCommonExceptions(string modelNumber, string flashCode)
		{
			var exception = Assert.Throws<CommonException>(() => _logic.GetASTROOptionsCollection(modelNumber, flashCode, ProductFamily.ASTRO));
			Assert.Equal(CommonErrorCode.ErrorConvertOptionsCollectionToXML, exception.ErrorCode);
			Assert.NotNull(exception.InnerException);
		}

		[Fact]
		public void GeneratedOptionsAreVisibleAndTakeTheTagAsMissingID()
		{
			var withID = new HOption();
			withID.OptionID = "7";
			withID.OptionTag = "F7";
			var withoutID = new HOption();
			withoutID.OptionTag = "F9";
			var options = _logic.GenerateOptionsCollection(new List<HOption> { withID, withoutID }, ProductFamily.ASTRO);
			Assert.Equal("7", options.OptionsList[0].OptionID);
			Assert.Equal("F9", options.OptionsList[1].OptionID);
			Assert.True(options.OptionsList[0].Visible && options.OptionsList[1].Visible);
		}

		/// <summary>
		/// C is 1100, giving F0 and F1; only the second is marked active, and the converted option
		/// carries its tag but no ID.
		/// </summary>
		[Fact]
		public void OnlyActiveOptionsBecomeHOptionsWithTheirTag()
		{
			var options = _logic.GetASTROOptionsCollection("H51KDF9PW6AN", "C", ProductFamily.ASTRO);
			options.OptionsList[1].IsActive = true;
			var hoptions = _logic.ConvertToHOption(options, ProductFamily.ASTRO);
			Assert.Equal("F1", Tags(hoptions));
			Assert.Null(hoptions[0].OptionID);
		}

		[Fact]
		public void NewMvoEntryIsAnASTROEntry()
		{
			Assert.IsType<ASTROMVOEntry>(_logic.InitMvoEntry(new SelectMVOArguments()));
		}

		/// <summary>
		/// The sample flash code a0-03 is stored raw, while the CFS XML must match the options of
		/// A003, its letters and digits upper-cased; A003 sets bits 0, 2, 14 and 15.
		/// </summary>
		[Fact]
		public void OriginalMVOInformationIsFilledFromTheRadio()
		{
			var radio = Host.Program.CreateSampleRadio("a0-03");
			var configuration = new APXConfiguration();
			_logic.FillOriginalMVOInformationIntoConfig(configuration, radio);
			Assert.Equal(radio.Key.SerialNumber, configuration.Original_RadioSN);
			Assert.Equal(radio.Value.CodeplugVersion, configuration.OrginalCPVersion);
			Assert.Equal(radio.Value.FirmwareVersion, configuration.Original_FirmwareVersion);
			Assert.Equal(ProductFamily.ASTRO, configuration.ProductFamily);
			Assert.Equal(radio.Key.ModelNumber, configuration.OriginalModelNumber);
			Assert.Equal("a0-03", configuration.OriginalFlashCode);
			Assert.Equal(_logic.GetASTROOptionsCollection(radio.Key.ModelNumber, "A003", ProductFamily.ASTRO).SerializeToXML(), configuration.Original_CFS);
			// Reverses Serializer.Serialize_ToXMLZipString: Base64 decoding, then GZip, then
			// XmlSerializer over List<HOption>.
			var zip = new GZipStream(new MemoryStream(Convert.FromBase64String(configuration.Original_OptionsWithPCI)), CompressionMode.Decompress);
			var radioOptions = (List<HOption>)new XmlSerializer(typeof(List<HOption>)).Deserialize(zip);
			Assert.Equal("F0,F2,F14,F15", Tags(radioOptions));
		}

		/// <summary>
		/// An empty flash code must also fail as a CommonException here, as it does in the options
		/// lookup.
		/// </summary>
		[Fact]
		public void EmptyFlashCodeFailsAsCommonException()
		{
			Assert.Throws<CommonException>(() => _logic.FillOriginalMVOInformationIntoConfig(new APXConfiguration(), Host.Program.CreateSampleRadio("")));
		}
	}
}
