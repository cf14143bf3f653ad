// Stand-in for Unity Gaming Services Core (Unity.Services.Core): options, a registry of packages and components, no network.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Unity.Services.Core.Internal;

namespace Unity.Services.Core
{
	public enum ServicesInitializationState
	{
		Uninitialized,
		Initializing,
		Initialized
	}

	public partial class InitializationOptions
	{
		internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

		public InitializationOptions() { }

		public InitializationOptions(InitializationOptions source)
		{
			if (source != null) foreach (var kv in source.Values) Values[kv.Key] = kv.Value;
		}

		public InitializationOptions SetOption(string key, object value)
		{
			Values[key] = value;
			return this;
		}

		public bool TryGetOption<T>(string key, out T option)
		{
			if (Values.TryGetValue(key, out var value) && value is T typed)
			{
				option = typed;
				return true;
			}
			option = default(T);
			return false;
		}
	}

	public class ServicesInitializationException : Exception
	{
		public ServicesInitializationException() { }
		public ServicesInitializationException(string message, Exception inner) : base(message, inner) { }
	}

	public static partial class UnityServices
	{
		static Task s_Initialization;

		public static ServicesInitializationState State { get; private set; }
		public static event Action Initialized;
		public static event Action<Exception> InitializeFailed;

		public static Task InitializeAsync() => InitializeAsync(null);

		public static Task InitializeAsync(InitializationOptions options)
		{
			if (s_Initialization != null && State != ServicesInitializationState.Uninitialized)
				return s_Initialization;
			State = ServicesInitializationState.Initializing;
			CoreRegistry.Instance.Options = new InitializationOptions(options);
			s_Initialization = Run();
			return s_Initialization;
		}

		static async Task Run()
		{
			try
			{
				foreach (var package in CoreRegistry.Instance.Packages.ToArray())
					await package.Initialize(CoreRegistry.Instance);
			}
			catch (Exception e)
			{
				State = ServicesInitializationState.Uninitialized;
				var failure = new ServicesInitializationException("Unity Services initialization failed: " + e.Message, e);
				InitializeFailed?.Invoke(failure);
				throw failure;
			}
			State = ServicesInitializationState.Initialized;
			Initialized?.Invoke();
		}

		public static void Reset()
		{
			s_Initialization = null;
			State = ServicesInitializationState.Uninitialized;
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

		public void RegisterPackage<T>(T package) where T : IInitializablePackage
		{
			if (package == null) throw new ArgumentNullException(nameof(package));
			Packages.Add(package);
		}

		public void RegisterServiceComponent<T>(T component) where T : IServiceComponent
		{
			if (component == null) throw new ArgumentNullException(nameof(component));
			m_Components[typeof(T)] = component;
		}

		public T GetServiceComponent<T>() where T : IServiceComponent
		{
			if (m_Components.TryGetValue(typeof(T), out var component)) return (T)component;
			throw new KeyNotFoundException("No service component registered for " + typeof(T).FullName);
		}
	}
}

namespace Unity.Services.Core.Environments
{
	public static class EnvironmentsOptionsExtensions
	{
		internal const string EnvironmentNameKey = "com.unity.services.core.environment-name";

		public static InitializationOptions SetEnvironmentName(this InitializationOptions self, string environmentName)
		{
			return self.SetOption(EnvironmentNameKey, environmentName);
		}
	}
}

namespace Unity.Services.Core.Environments.Internal
{
	public interface IEnvironments : Unity.Services.Core.Internal.IServiceComponent
	{
		string Current { get; }
	}
}
