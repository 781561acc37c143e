// Stand-in for the Facebook SDK (sign-in and sharing), a service that can't be had here: it initialises,
// logs in, shares, answers each callback, and prints what it is given. MenuBase is the base class of
// the SDK's examples.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isUnityShown);

	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public interface IResult
	{
		string RawResult { get; }
	}

	public interface ILoginResult : IResult { }

	public interface IShareResult : IResult { }

	class Result : ILoginResult, IShareResult
	{
		public string RawResult { get; set; }
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }
	}

	public static class FB
	{
		public static string AppId = "YOUR_APP_ID";

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			IsInitialized = true;
			Debug.Log("Facebook: initialised with app " + AppId);
			// Init calls onInitComplete at once, unlike the SDK, which finishes later; onHideUnity
			// is never called.
			onInitComplete();
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) => LogIn(permissions, callback);

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) => LogIn(permissions, callback);

		static void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			AccessToken.CurrentAccessToken = new AccessToken();
			Debug.Log("Facebook: logged in with " + string.Join(", ", permissions));
			// Login succeeds at once without asking the user, unlike the SDK, which shows a login
			// dialog.
			callback(new Result { RawResult = "logged in" });
		}

		public static void LogOut()
		{
			AccessToken.CurrentAccessToken = null;
			Debug.Log("Facebook: logged out");
		}

		public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
		{
			Debug.Log($"Facebook: shared {contentURL} \"{contentTitle}\" ({contentDescription}) with image {photoURL}");
			// Sharing reports success at once, with no dialog.
			callback(new Result { RawResult = "shared " + contentURL });
		}
	}
}

namespace Facebook.Unity.Example
{
	public abstract class MenuBase : MonoBehaviour
	{
		protected string Status { get; set; }

		protected string LastResponse { get; set; }

		protected void HandleResult(IResult result)
		{
			LastResponse = result.RawResult;
			Status = "Success - Check log for details";
			Debug.Log("Facebook result: " + result.RawResult);
		}

		protected virtual bool ShowBackButton() => true;

		protected abstract void GetGui();
	}
}
