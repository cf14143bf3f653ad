/*
 * Error base class; GetErrorType yields null until a subclass overrides it.
 */
using System;

namespace ElbeRix.Data
{
	public class JSONDataError
	{
		public virtual Type GetErrorType()
		{
			return null;
		}
	}
}
