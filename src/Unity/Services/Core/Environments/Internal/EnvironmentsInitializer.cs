using System.Threading.Tasks;
using Unity.Services.Core.Internal;

namespace Unity.Services.Core.Environments.Internal
{
    /// <summary>
    /// Registered with the core services at boot; when they are initialized it creates the
    /// Environments component with the environment name of the options ("production" when none is
    /// given) and registers it as IEnvironments.
    /// </summary>
    public class EnvironmentsInitializer : IInitializablePackage
    {
        // The option key that InitializationOptions.SetEnvironmentName writes.
        const string k_EnvironmentNameKey = "com.unity.services.core.environment-name";

        const string k_DefaultEnvironment = "production";

        public static void Register()
        {
            CoreRegistry.Instance.RegisterPackage(new EnvironmentsInitializer());
        }

        public Task Initialize(CoreRegistry registry)
        {
            string name;
            var environments = new Environments();
            environments.Current = registry.Options.TryGetOption(k_EnvironmentNameKey, out name) ? name : k_DefaultEnvironment;
            registry.RegisterServiceComponent<IEnvironments>(environments);
            return Task.CompletedTask;
        }
    }
}
