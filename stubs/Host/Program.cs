// Stand-in for the host program: builds its container the way the host does and calls each job of the special logic.
using System;
using System.Collections.Generic;
using ASTRO.Operations.PacSpecialLogic;
using Autofac;
using Autofac.Features.AttributeFilters;
using BL.Operations.PacSpecialLogic.Interface;
using BL.RadioDataHandler.Interface;
using Common.CommonTypeDefine;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Host
{
	public static class Program
	{
		public static IContainer BuildContainer()
		{
			var builder = new ContainerBuilder();
			builder.RegisterType<Wave5MVOHandler>().Keyed<IMVOHanlder>(PACType.Wave5);
			builder.RegisterType<RadioDataOperations>().AsImplementedInterfaces().WithAttributeFiltering();
			builder.RegisterType<PacSpecialLogicImp>().AsImplementedInterfaces().WithAttributeFiltering();
			return builder.Build();
		}

		public static KeyValuePair<Radio, Codeplug> CreateSampleRadio(string flashCode)
		{
			var radio = new APXRadio();
			radio.SerialNumber = "426CTA1234";
			radio.ModelNumber = "H51KDF9PW6AN";
			radio.ProductFamily = (int)ProductFamily.ASTRO;
			var codeplug = new APXCodeplug();
			codeplug.CodeplugVersion = "R25.00.00";
			codeplug.FirmwareVersion = "R23.10.05";
			codeplug.AstroPurchasedFlashCode = flashCode;
			codeplug.ExtendedFields = "<Fields><RadInfoLabtoolSecurePartitionVersionNumber_A9076>R02.01.00</RadInfoLabtoolSecurePartitionVersionNumber_A9076></Fields>";
			return new KeyValuePair<Radio, Codeplug>(radio, codeplug);
		}

		public static void Main()
		{
			var logic = BuildContainer().Resolve<IPacSpecialLogic>();
			var radio = CreateSampleRadio("a0-03");
			var fields = new Dictionary<string, string>();
			fields["UclAstro25Trk_SystemAlias_A00010"] = "ID_CUSTOMIZED";
			fields["UclAstro25Trk_CustomizedWACNID_A00015"] = "BEE00";
			fields["UclAstro25Trk_IndividualID_A00013"] = "1001";
			Console.WriteLine("Call ID: " + logic.GetVirtualPreloadField("ASTRO25TrunkingIDList", "ID_CALLID", fields));
			Console.WriteLine("Secure partition version: " + logic.GetVersionForQueryFPSFields(radio));
			var options = logic.GetASTROOptionsCollection(radio.Key.ModelNumber, "C", ProductFamily.ASTRO);
			options.OptionsList[1].IsActive = true;
			Console.WriteLine("Options of flash code C: " + options.OptionsList.Count + ", active: " + logic.ConvertToHOption(options, ProductFamily.ASTRO)[0].OptionTag);
			Console.WriteLine("New MVO entry: " + logic.InitMvoEntry(null).GetType().Name);
			var configuration = new APXConfiguration();
			logic.FillOriginalMVOInformationIntoConfig(configuration, radio);
			Console.WriteLine("Original flash code: " + configuration.OriginalFlashCode + ", model: " + configuration.OriginalModelNumber + ", firmware: " + configuration.Original_FirmwareVersion);
			Console.WriteLine("Original CFS: " + configuration.Original_CFS);
			Console.WriteLine("Original options with PCI: " + configuration.Original_OptionsWithPCI);
		}
	}
}
