// Stand-in for Unity Gaming Services Core (Unity.Services.Core): options, a registry of packages and components, no network.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Unity.Services.Core.Internal;

namespace Unity.Services.Core
{
	public partial class InitializationOptions
	{
		internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

		public InitializationOptions SetOption(string key, object value) { Values[key] = value; return this; }

		public bool TryGetOption<T>(string key, out T option)
		{
			bool found = Values.TryGetValue(key, out var value) && value is T;
			option = found ? (T)value : default;
			return found;
		}
	}

	public static partial class UnityServices
	{
		static Task s_Initialization;

		public static Task InitializeAsync(InitializationOptions options = null)
		{
			if (s_Initialization != null) return s_Initialization;
			CoreRegistry.Instance.Options = new InitializationOptions();
			if (options != null) foreach (var kv in options.Values) CoreRegistry.Instance.Options.Values[kv.Key] = kv.Value;
			return s_Initialization = Run();
		}

		/// <summary>
		/// Packages start one after another in the order they were registered, unlike the real
		/// core, which orders them by their declared dependencies.
		/// </summary>
		static async Task Run() { foreach (var package in CoreRegistry.Instance.Packages.ToArray()) await package.Initialize(CoreRegistry.Instance); }

		public static void Reset()
		{
			s_Initialization = null;
			CoreRegistry.Instance = new CoreRegistry();
		}
	}
}

namespace Unity.Services.Core.Internal
{
	public interface IServiceComponent { }

	public interface IInitializablePackage
	{
		Task Initialize(CoreRegistry registry);
	}

	public partial class CoreRegistry
	{
		public static CoreRegistry Instance { get; internal set; } = new CoreRegistry();

		readonly Dictionary<Type, IServiceComponent> m_Components = new Dictionary<Type, IServiceComponent>();
		internal readonly List<IInitializablePackage> Packages = new List<IInitializablePackage>();

		public InitializationOptions Options { get; internal set; } = new InitializationOptions();
		public void RegisterPackage<T>(T package) where T : IInitializablePackage => Packages.Add(package);
		public void RegisterServiceComponent<T>(T component) where T : IServiceComponent => m_Components[typeof(T)] = component;
		public T GetServiceComponent<T>() where T : IServiceComponent => (T)m_Components[typeof(T)];
	}
}

namespace Unity.Services.Core.Environments
{
	public static class EnvironmentsOptionsExtensions
	{
		public static InitializationOptions SetEnvironmentName(this InitializationOptions self, string environmentName) => self.SetOption("com.unity.services.core.environment-name", environmentName);
	}
}

namespace Unity.Services.Core.Environments.Internal
{
	public interface IEnvironments : Unity.Services.Core.Internal.IServiceComponent
	{
		string Current { get; }
	}
}
