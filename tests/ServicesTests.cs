/*
 * InitializeWith resets services and prefs, registers the environments initializer, waits for
 * initialization and reads the current name from the registered IEnvironments component. A null
 * options object must give production.
 */
using Unity.Services.Core;
using Unity.Services.Core.Environments;
using Unity.Services.Core.Environments.Internal;
using Unity.Services.Core.Internal;
using UnityEngine;
using Xunit;

// The environments initializer registers IEnvironments with the name given at initialization.
[Collection("Unity")]
public class ServicesTests
{
	static string InitializeWith(InitializationOptions options)
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		UnityServices.Reset();
		EnvironmentsInitializer.Register();
		// Wait blocks so the component is registered before it is read.
		UnityServices.InitializeAsync(options).Wait();
		return CoreRegistry.Instance.GetServiceComponent<IEnvironments>().Current;
	}

	[Fact]
	public void GivenNameIsTheCurrentEnvironment()
	{
		Assert.Equal("staging", InitializeWith(new InitializationOptions().SetEnvironmentName("staging")));
	}

	[Fact]
	public void NoNameGivesProduction()
	{
		Assert.Equal("production", InitializeWith(null));
	}
}
