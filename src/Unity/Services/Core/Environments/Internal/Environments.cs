/*
 * Holds the current environment name as a string, exposed through IEnvironments and registered as
 * a service component.
 */
using Il2CppDummyDll;
using Unity.Services.Core.Internal;

namespace Unity.Services.Core.Environments.Internal
{
    [Token(Token = "0x2000002")]
    internal class Environments : IEnvironments, IServiceComponent
    {
        [Token(Token = "0x17000001")]
        public string Current
        {
            [Token(Token = "0x6000001")]
            [Address(RVA = "0x14DA7B4", Offset = "0x14DA7B4", Slot = "4", VA = "0x14DA7B4")]
            get;

            // Only code in this assembly can assign Current; until then it reads null.
            [Token(Token = "0x6000002")]
            [Address(RVA = "0x14DA7BC", Offset = "0x14DA7BC", VA = "0x14DA7BC")]
            internal set;
        }
    }
}
