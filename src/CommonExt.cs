/*
 * Small helpers for UTF-8 text, race time formatting and task continuations.
 */
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public static class CommonExt {
	public static byte[] GetBytes(this string value) {
		return Encoding.UTF8.GetBytes(value);
	}

	public static string GetString(this byte[] value) {
		return Encoding.UTF8.GetString(value);
	}

	/// <summary>"m:ss.ff"</summary>
	public static string FormatFloatToTime(this float seconds) {
		TimeSpan time = TimeSpan.FromSeconds(seconds);
		// Minutes are counted in full, while seconds and hundredths are truncated: 75.5 s gives
		// "1:15.50" and 3600 s gives "60:00.00".
		return string.Format("{0}:{1:00}.{2:00}", (int)time.TotalMinutes, time.Seconds, time.Milliseconds / 10);
	}

	/// <summary>Completes on the main thread's context, as it was when called.</summary>
	public static Task<T> OnMainThread<T>(this Task<T> task) {
		// The context is captured now, so the returned task completes on the caller's context even
		// when the task ends on another thread. A fault passes its inner exceptions on.
		SynchronizationContext context = SynchronizationContext.Current;
		var source = new TaskCompletionSource<T>();
		task.ContinueWith(t => context.Post(_ => {
			if (t.IsFaulted)
				source.SetException(t.Exception.InnerExceptions);
			else if (t.IsCanceled)
				source.SetCanceled();
			else
				source.SetResult(t.Result);
		}, null), TaskContinuationOptions.ExecuteSynchronously);
		return source.Task;
	}

	public static Task Then<T>(this Task<T> task, Action<Task<T>> action) {
		return task.ContinueWith(action, TaskContinuationOptions.ExecuteSynchronously);
	}

	/// <summary>The task's result, or default(T) (false, null) when it failed or was cancelled.</summary>
	public static T ResultOrDefault<T>(this Task<T> task) {
		// Reads Result only on success; on a task that is still running, Result waits for it to
		// end.
		return task.IsFaulted || task.IsCanceled ? default(T) : task.Result;
	}
}
