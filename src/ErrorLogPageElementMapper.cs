/*
 * Declares a single read-only member, ErrorLogData, which returns the error log as a string.
 */
using System.Xml.XPath;

using com.hp.hpl.loggerv2;

namespace Com.HP.HPXML.Mapper
{
	public interface ErrorLogPageElementMapper
	{
		string ErrorLogData {get;}
	}
}
