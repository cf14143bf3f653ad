// Stand-in for Firebase core (Firebase, Firebase.Extensions): dependencies are always available; tasks complete at once;
// a main-thread continuation runs at the host's next frame.
using System;
using System.Threading.Tasks;

namespace Firebase
{
	public enum DependencyStatus { Available, UnavailableOther }

	public partial class FirebaseApp
	{
		public static Task<DependencyStatus> CheckAndFixDependenciesAsync() => Task.FromResult(DependencyStatus.Available);
	}
}

namespace Firebase.Extensions
{
	public static class TaskExtension
	{
		public static Task ContinueWithOnMainThread(this Task task, Action<Task> continuation)
			=> task.ContinueWith(t => UnityEngine.Frames.Post(() => continuation(t)));
	}
}
