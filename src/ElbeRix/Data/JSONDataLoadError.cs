/*
 * Marks a failed download or parse and reports its own type through GetErrorType.
 */
using System;

namespace ElbeRix.Data
{
	public class JSONDataLoadError : JSONDataError
	{
		public override Type GetErrorType()
		{
			return typeof(JSONDataLoadError);
		}
	}
}
