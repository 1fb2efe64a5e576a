using System.Runtime.InteropServices;
using TELREVIK.Core;
using UnityEngine;

/// <summary>
/// The tests' side of the iOS stand-in: the events from outside the device, and the engine
/// running CoreXT on the test's thread.
/// </summary>
static class Device
{
	[DllImport ("__Internal")]
	public static extern string Stub_fire (string handle, string selector, string argsJson);
	[DllImport ("__Internal")]
	public static extern void Stub_seed (string kind, string json);
	[DllImport ("__Internal")]
	public static extern void Stub_setPaid (int paid);
	[DllImport ("__Internal")]
	public static extern string UP_NSObject_alloc_init (string className);

	/// <summary>
	/// CoreXT is started, and this thread is the main thread that its Start records.
	/// </summary>
	public static void Start ()
	{
		CoreXT._Init ();
		GameObject host = new GameObject ();
		host.AddComponent<CoreXT> ();
		Engine.Frame ();
		Object.Destroy (host);
	}

	/// <summary>
	/// Raises a device event, then runs a frame so that main-thread handlers run.
	/// </summary>
	public static string Fire (string handle, string selector, string argsJson)
	{
		string answer = Stub_fire (handle, selector, argsJson);
		Engine.Frame ();
		return answer;
	}
}
