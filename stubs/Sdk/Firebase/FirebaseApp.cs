// Stand-in for Firebase core (Firebase, Firebase.Extensions): dependencies are always available; tasks complete at once.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Firebase
{
	public enum DependencyStatus
	{
		Available,
		UnavailableDisabled,
		UnavailableInvalid,
		UnavailableMissing,
		UnavailablePermission,
		UnavailableUpdating,
		UnavailableUpdaterequired,
		UnavailableOther
	}

	public partial class FirebaseApp : IDisposable
	{

		public static Task<DependencyStatus> CheckAndFixDependenciesAsync() => Task.FromResult(DependencyStatus.Available);

		public void Dispose() { }
	}
}
