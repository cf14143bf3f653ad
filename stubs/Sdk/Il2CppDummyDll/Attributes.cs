// Stand-in for Il2CppDummyDll: the marker attributes Il2CppDumper puts on restored code (no effect).
using System;

namespace Il2CppDummyDll
{
	public class TokenAttribute : Attribute { public string Token; }
	public class AddressAttribute : Attribute { public string RVA, Offset, VA, Slot; }
	public class FieldOffsetAttribute : Attribute { public string Offset; }
	public class AttributeAttribute : Attribute { public string Name, RVA, Offset; }
}
