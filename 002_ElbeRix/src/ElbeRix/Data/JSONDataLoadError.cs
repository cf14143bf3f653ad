using System;

namespace ElbeRix.Data
{
	public class JSONDataLoadError : JSONDataError
	{
		/// <summary>
		/// Returns null like the base, so check the error's type with is instead.
		/// </summary>
		public override Type GetErrorType()
		{
			return null;
		}
	}
}
