// Stand-in for the host program's common utility, version and exception libraries.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using Pritatro.Common.CommonLib;

namespace Pritatro.Common.Utility
{
	public static class Serializer
	{
		public static string Serialize_ToXMLZipString(object value)
		{
			var zipped = new MemoryStream();
			using (var zip = new GZipStream(zipped, CompressionLevel.Optimal))
			{
				new XmlSerializer(value.GetType()).Serialize(zip, value);
			}
			return Convert.ToBase64String(zipped.ToArray());
		}
	}
}

namespace Pritatro.Common.Utility.Model
{
	public class MultipleFieldsXML
	{
		private readonly XElement _fields;

		private MultipleFieldsXML(XElement fields)
		{
			_fields = fields;
		}

		public static MultipleFieldsXML DeserializeFromXML(string xml)
		{
			return new MultipleFieldsXML(XElement.Parse(xml));
		}

		public object GetValue(string fieldName)
		{
			XElement field = _fields.Element(fieldName);
			if (field == null)
			{
				return null;
			}
			return field.Value;
		}
	}
}

namespace BL.Utility
{
	public class BLVersion
	{
		private readonly string _version;

		public BLVersion(string version)
		{
			_version = version;
		}

		public override string ToString()
		{
			return _version;
		}
	}

	public class FlashcodeFormatter
	{
		public string FormatFlashcodeString(string flashCode, int length)
		{
			var formatted = new StringBuilder();
			foreach (char character in flashCode.Substring(0, length))
			{
				if (char.IsLetterOrDigit(character))
				{
					formatted.Append(char.ToUpperInvariant(character));
				}
			}
			return formatted.ToString();
		}
	}
}

namespace Pritatro.Common.CommonLib
{
	public enum CommonErrorCode
	{
		ErrorConvertOptionsCollectionToXML
	}
}

namespace Pritatro.Common.CustomException
{
	public class CommonException : Exception
	{
		public CommonException(CommonErrorCode errorCode, Exception innerException) : base(errorCode.ToString(), innerException)
		{
			ErrorCode = errorCode;
		}

		public CommonErrorCode ErrorCode { get; private set; }
	}

	public static class ExceptionHelper
	{
		public static CommonException ConvertToCommonException(CommonErrorCode errorCode, Exception exception)
		{
			return new CommonException(errorCode, exception);
		}
	}
}
