// Stand-in for Il2CppDummyDll: the marker attributes Il2CppDumper puts on restored code (no effect).
using System;

namespace Il2CppDummyDll
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
	public class TokenAttribute : Attribute
	{
		public string Token;
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
	public class AddressAttribute : Attribute
	{
		public string RVA;
		public string Offset;
		public string VA;
		public string Slot;
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
	public class FieldOffsetAttribute : Attribute
	{
		public string Offset;
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
	public class AttributeAttribute : Attribute
	{
		public string Name;
		public string RVA;
		public string Offset;
	}
}
