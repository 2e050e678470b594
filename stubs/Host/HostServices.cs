// Stand-in for the host program's Wave5 MVO handler and radio data operations.
using System;
using System.Collections.Generic;
using Autofac.Features.AttributeFilters;
using BL.Operations.Interface;
using BL.RadioDataHandler.Interface;
using BL.Utility;
using Common.CommonTypeDefine;
using Pritatro.CommonCPS.CommonContract;
using Pritatro.CommonCPS.Server.BrowserObject;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Host
{
	public class Wave5MVOHandler : IMVOHanlder
	{
		public List<HOption> GetASTROFeatureList(string modelNumber, string flashCode, ProductFamily productFamily)
		{
			var list = new List<HOption>();
			for (int position = 0; position < flashCode.Length; position++)
			{
				int digit = Convert.ToInt32(flashCode.Substring(position, 1), 16);
				for (int bit = 0; bit < 4; bit++)
				{
					if ((digit & (8 >> bit)) != 0)
					{
						int number = position * 4 + bit;
						var option = new HOption();
						option.OptionID = number.ToString();
						option.OptionTag = "F" + number;
						list.Add(option);
					}
				}
			}
			return list;
		}
	}

	public class RadioDataOperations : IRadioData_Operations
	{
		private readonly IMVOHanlder _mvoHandler;

		public RadioDataOperations([KeyFilter(PACType.Wave5)] IMVOHanlder mvoHandler)
		{
			_mvoHandler = mvoHandler;
		}

		public SelectMVOArguments GetMVOEntryFromRadio(KeyValuePair<Radio, Codeplug> radio)
		{
			string flashCode = (radio.Value as APXCodeplug).AstroPurchasedFlashCode;
			var arguments = new SelectMVOArguments();
			arguments.MvoEntry = new MVOEntry();
			arguments.MvoEntry.Options = _mvoHandler.GetASTROFeatureList(radio.Key.ModelNumber, new FlashcodeFormatter().FormatFlashcodeString(flashCode, flashCode.Length), (ProductFamily)radio.Key.ProductFamily.Value);
			return arguments;
		}
	}
}
