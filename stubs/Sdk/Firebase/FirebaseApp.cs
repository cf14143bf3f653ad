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

	public enum LogLevel
	{
		Verbose,
		Debug,
		Info,
		Warning,
		Error,
		Assert
	}

	public partial class AppOptions
	{
		public string ApiKey { get; set; }
		public string AppId { get; set; }
		public string ProjectId { get; set; }
		public string StorageBucket { get; set; }
		public Uri DatabaseUrl { get; set; }
		public string MessageSenderId { get; set; }
	}

	public partial class FirebaseApp : IDisposable
	{
		static FirebaseApp s_Default;

		public const string DefaultName = "__FIRAPP_DEFAULT";

		public static FirebaseApp DefaultInstance => s_Default ?? (s_Default = new FirebaseApp(DefaultName, new AppOptions()));
		public static LogLevel LogLevel { get; set; } = LogLevel.Info;

		public string Name { get; }
		public AppOptions Options { get; }

		FirebaseApp(string name, AppOptions options)
		{
			Name = name;
			Options = options;
		}

		public static FirebaseApp Create() => DefaultInstance;
		public static FirebaseApp Create(AppOptions options) => s_Default = new FirebaseApp(DefaultName, options);
		public static FirebaseApp Create(AppOptions options, string name) => new FirebaseApp(name, options);

		public static Task<DependencyStatus> CheckAndFixDependenciesAsync() => Task.FromResult(DependencyStatus.Available);
		public static Task<DependencyStatus> CheckDependenciesAsync() => Task.FromResult(DependencyStatus.Available);
		public static DependencyStatus CheckDependencies() => DependencyStatus.Available;
		public static Task FixDependenciesAsync() => Task.CompletedTask;

		public void Dispose() { }
	}

	public class FirebaseException : Exception
	{
		public int ErrorCode { get; }
		public FirebaseException() { }
		public FirebaseException(int errorCode, string message) : base(message) { ErrorCode = errorCode; }
	}
}

namespace Firebase.Extensions
{
	// Continuations run synchronously on the caller's thread (the "main thread" here).
	public static class TaskExtension
	{
		public static Task ContinueWithOnMainThread(this Task task, Action<Task> continuation)
			=> task.ContinueWith(continuation, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);

		public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation)
			=> task.ContinueWith(continuation, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);

		public static Task<TResult> ContinueWithOnMainThread<TResult>(this Task task, Func<Task, TResult> continuation)
			=> task.ContinueWith(continuation, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);

		public static Task<TResult> ContinueWithOnMainThread<T, TResult>(this Task<T> task, Func<Task<T>, TResult> continuation)
			=> task.ContinueWith(continuation, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
	}
}
