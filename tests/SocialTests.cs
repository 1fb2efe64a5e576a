/*
 * Drives the account, mail, text, activity-sheet and social-post wrappers against a seeded device
 * stub. Request and Perform turn callback APIs into tuples that the tests can assert on.
 * Delegate-based controllers are driven by Device.Fire, aimed either at the built-in adapter's
 * handle, which raises C# events, or at a user delegate's Uuid, which calls its override. Block
 * properties are driven by firing "completionHandler" at the controller's own Uuid.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TELREVIK.iOS.Native.Accounts;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.MessageUI;
using TELREVIK.iOS.Native.Social;
using TELREVIK.iOS.Native.UIKit;
using Xunit;

public class SocialTests
{
	/// <summary>
	/// These are selectors for the delegate callbacks. Their argument names match the JSON keys
	/// passed to Fire.
	/// </summary>
	const string Mail = "mailComposeController:didFinishWithResult:error:";
	const string Text = "messageComposeViewController:didFinishWithResult:";

	public SocialTests ()
	{
		Device.Start ();
		// Three account types are seeded: one granted with a single account, one denied that still
		// has an account, and one granted with no accounts. Mail and text are switched on.
		Device.Stub_seed ("accounts", "{\"com.apple.twitter\":{\"granted\":true,\"accounts\":[{\"username\":\"jo\",\"oauthToken\":\"tok-1\"}]},"
			+ "\"com.apple.facebook\":{\"granted\":false,\"accounts\":[{\"username\":\"fb\",\"oauthToken\":\"tok-2\"}]},"
			+ "\"com.apple.sinaweibo\":{\"granted\":true,\"accounts\":[]}}");
		Device.Stub_seed ("messaging", "{\"mail\":true,\"text\":true}");
	}

	/// <summary>
	/// answer is read as soon as RequestAccessToAccounts returns. It therefore stays (false, null)
	/// unless the callback ran before that call returned. FindAccounts then lists the accounts of
	/// the type.
	/// </summary>
	static (bool, NSError, object[]) Request (string typeId)
	{
		ACAccountStore store = new ACAccountStore ();
		ACAccountType type = store.FindAccountType (typeId);
		(bool granted, NSError error) answer = (false, null);
		store.RequestAccessToAccounts (type, null, (g, e) => answer = (g, e));
		return (answer.granted, answer.error, store.FindAccounts (type));
	}

	[Fact]
	public void AccountsOfATypeAfterAccessIsGranted ()
	{
		(bool granted, NSError error, object[] accounts) = Request ("com.apple.twitter");
		Assert.True (granted);
		Assert.Null (error);
		ACAccount account = (ACAccount)Assert.Single (accounts);
		Assert.Equal ("jo", account.username);
		Assert.Equal ("tok-1", account.credential.oauthToken);
		Assert.Equal ("Twitter", new ACAccountStore ().FindAccountType ("com.apple.twitter").accountTypeDescription);
		// A second request for the same type returns the identical ACAccount instance, not a fresh
		// wrapper.
		Assert.Same (account, Request ("com.apple.twitter").Item3 [0]);
	}

	[Fact]
	public void DeniedAccessGivesAnErrorAndNoAccounts ()
	{
		(bool granted, NSError error, object[] accounts) = Request ("com.apple.facebook");
		Assert.False (granted);
		// Denial reports domain "com.apple.accounts" with code 7. Even though an account is seeded
		// for this type, none is returned.
		Assert.Equal (("com.apple.accounts", 7), (error.Domain (), error.Code ()));
		Assert.Empty (accounts);
		// An identifier that was never seeded gives a null account type.
		Assert.Null (new ACAccountStore ().FindAccountType ("com.example.none"));
	}

	class MailDelegate : MFMailComposeViewControllerDelegate
	{
		/// <summary>
		/// Keeps the last DidFinish arguments so the test can compare all three at once.
		/// </summary>
		public (MFMailComposeViewController, MFMailComposeResult, NSError) finished;

		public override void DidFinish (MFMailComposeViewController controller, MFMailComposeResult result, NSError error)
		{
			finished = (controller, result, error);
		}
	}

	[Fact]
	public void ComposeMailAndGetTheResultBothWays ()
	{
		Assert.True (MFMailComposeViewController.CanSendMail ());
		MFMailComposeViewController mail = new MFMailComposeViewController ();
		// Two bytes are enough, because the data is later checked only by identity.
		NSData png = NSData.FromByteArray (new byte[] { 137, 80 });
		mail.SetSubject ("Score");
		mail.SetToRecipients (new object[] { "a@example.com", "b@example.com" });
		mail.SetMessageBody ("<b>42</b>", true);
		mail.AddAttachmentData (png, "image/png", "shot.png");
		// An attachment with null data is dropped, so "attachments" ends up with exactly one
		// entry.
		mail.AddAttachmentData (null, "image/png", "none.png");
		// State is read back through key-value names. "isHTML" holds the bool passed to
		// SetMessageBody.
		Assert.Equal (("Score", "<b>42</b>", true), (mail.ValueForKey ("subject"), mail.ValueForKey ("messageBody"), mail.ValueForKey ("isHTML")));
		Assert.Equal (new object[] { "a@example.com", "b@example.com" }, mail.ValueForKey ("toRecipients"));
		Dictionary<object, object> attachment = (Dictionary<object, object>)Assert.Single ((object[])mail.ValueForKey ("attachments"));
		// The attachment dictionary holds the same NSData instance that was added, not a copy of
		// its bytes.
		Assert.Same (png, attachment ["data"]);
		Assert.Equal (("image/png", "shot.png"), (attachment ["mimeType"], attachment ["fileName"]));

		MFMailComposeViewController.DidFinishEventArgs seen = null;
		mail.DidFinish += (s, e) => { Assert.Same (mail, s); seen = e; };
		// With no user delegate, "mailComposeDelegate" holds the handle of an internal adapter.
		// Firing at that handle raises DidFinish with the controller as sender. Result 2 maps to
		// Sent.
		Device.Fire ((string)mail.ValueForKey ("mailComposeDelegate"), Mail, "{\"controller\":\"" + mail.Uuid + "\",\"result\":2,\"error\":null}");
		Assert.Equal (MFMailComposeResult.Sent, seen.result);
		Assert.Null (seen.error);

		MailDelegate own = new MailDelegate ();
		// Assigning a user delegate replaces the adapter, so the key now holds that delegate's
		// Uuid.
		mail.mailComposeDelegate = own;
		Assert.Equal (own.Uuid, mail.ValueForKey ("mailComposeDelegate"));
		NSError failed = new NSError ();
		// The controller and error handles in the JSON resolve back to the same wrappers. Result 3
		// maps to Failed.
		Device.Fire (own.Uuid, Mail, "{\"controller\":\"" + mail.Uuid + "\",\"result\":3,\"error\":\"" + failed.Uuid + "\"}");
		Assert.Equal ((mail, MFMailComposeResult.Failed, failed), own.finished);
	}

	class TextDelegate : MFMessageComposeViewControllerDelegate
	{
		/// <summary>
		/// Same pattern as MailDelegate, except the callback has no error argument.
		/// </summary>
		public (MFMessageComposeViewController, MessageComposeResult) finished;

		public override void DidFinish (MFMessageComposeViewController controller, MessageComposeResult result)
		{
			finished = (controller, result);
		}
	}

	[Fact]
	public void ComposeTextAndGetTheResultBothWays ()
	{
		Assert.True (MFMessageComposeViewController.CanSendText ());
		MFMessageComposeViewController sms = new MFMessageComposeViewController ();
		sms.body = "Beat 42";
		sms.recipients = new object[] { "+15550100" };
		Assert.Equal ("Beat 42", sms.ValueForKey ("body"));
		Assert.Equal (new object[] { "+15550100" }, sms.ValueForKey ("recipients"));

		// seen starts as Failed, so the Cancelled check proves the handler ran. Result 0 maps to
		// Cancelled and 1 to Sent.
		MessageComposeResult seen = MessageComposeResult.Failed;
		sms.DidFinish += (s, e) => seen = e.result;
		Device.Fire ((string)sms.ValueForKey ("messageComposeDelegate"), Text, "{\"controller\":\"" + sms.Uuid + "\",\"result\":0}");
		Assert.Equal (MessageComposeResult.Cancelled, seen);

		TextDelegate own = new TextDelegate ();
		sms.messageComposeDelegate = own;
		Device.Fire (own.Uuid, Text, "{\"controller\":\"" + sms.Uuid + "\",\"result\":1}");
		Assert.Equal ((sms, MessageComposeResult.Sent), own.finished);
	}

	[Fact]
	public void DidFinishTakesTheDelegateBackFromTheUsersOne ()
	{
		MFMessageComposeViewController sms = new MFMessageComposeViewController ();
		sms.DidFinish += (s, e) => { };
		// This is the adapter handle installed by the first DidFinish subscription.
		string adapter = (string)sms.ValueForKey ("messageComposeDelegate");
		sms.messageComposeDelegate = new TextDelegate ();
		sms.DidFinish += (s, e) => { };
		// Subscribing again after a user delegate was set puts back the same adapter handle, not a
		// new one.
		Assert.Equal (adapter, sms.ValueForKey ("messageComposeDelegate"));
	}

	[Fact]
	public void ShareThroughTheActivitySheet ()
	{
		NSURL link = new NSURL ("https://example.com/score");
		// The items list mixes a string and an NSURL. The second constructor argument is null.
		UIActivityViewController sheet = new UIActivityViewController (new object[] { "My score", link }, null);
		sheet.excludedActivityTypes = new object[] { "com.apple.UIKit.activity.Print" };
		(string, bool) done = (null, false);
		sheet.completionHandler = (type, completed) => done = (type, completed);
		Assert.Equal (new object[] { "My score", link }, sheet.ValueForKey ("activityItems"));
		Assert.Equal (new object[] { "com.apple.UIKit.activity.Print" }, sheet.ValueForKey ("excludedActivityTypes"));
		// The block property is called by firing "completionHandler" at the sheet itself. Its JSON
		// gives the activity type and the completed flag.
		Device.Fire (sheet.Uuid, "completionHandler", "{\"activityType\":\"com.apple.UIKit.activity.Mail\",\"completed\":true}");
		Assert.Equal (("com.apple.UIKit.activity.Mail", true), done);
		Device.Fire (sheet.Uuid, "completionHandler", "{\"activityType\":null,\"completed\":false}");
		// A null activity type reaches the handler as a null string.
		Assert.Equal ((null, false), done);
	}

	[Fact]
	public void PostToASocialService ()
	{
		// The first seeded type is granted and has an account, so its service reports available.
		Assert.True (SLComposeViewController.IsAvailable ("com.apple.social.twitter"));
		SLComposeViewController post = SLComposeViewController.ComposeViewController ("com.apple.social.twitter");
		// The UIImage wrapper is made by allocating a device handle and wrapping it through the
		// cache.
		UIImage image = (UIImage)_ObjectCache._Create (typeof(UIImage), Device.UP_NSObject_alloc_init ("UIImage"));
		NSURL link = new NSURL ("https://example.com/score");
		Assert.True (post.SetInitialText ("New record!"));
		Assert.True (post.AddImage (image));
		Assert.True (post.AddURL (link));
		// Each setter returns true when accepted. A null image returns false and adds nothing, so
		// "images" keeps one entry.
		Assert.False (post.AddImage (null));
		Assert.Equal ("New record!", post.ValueForKey ("initialText"));
		Assert.Equal (new object[] { image }, post.ValueForKey ("images"));
		Assert.Equal (new object[] { link }, post.ValueForKey ("urls"));
		SLComposeViewControllerResult result = SLComposeViewControllerResult.Cancelled;
		post.completionHandler = r => result = r;
		// Result 1 maps to Done.
		Device.Fire (post.Uuid, "completionHandler", "{\"result\":1}");
		Assert.Equal (SLComposeViewControllerResult.Done, result);
	}

	[Fact]
	public void AServiceWithoutAccountsIsUnavailableButComposesAndAnUnknownOneDoesNot ()
	{
		// A granted type with no accounts is unavailable, yet still composes. An unknown service
		// gives null for both the compose controller and SLRequest.
		Assert.False (SLComposeViewController.IsAvailable ("com.apple.social.sinaweibo"));
		Assert.NotNull (SLComposeViewController.ComposeViewController ("com.apple.social.sinaweibo"));
		Assert.False (SLComposeViewController.IsAvailable ("com.example.social"));
		Assert.Null (SLComposeViewController.ComposeViewController ("com.example.social"));
		Assert.Null (SLRequest.Request ("com.example.social", SLRequestMethod.GET, new NSURL ("https://example.com"), null));
	}

	/// <summary>
	/// Like Request, this reads the answer right after PerformRequest returns. The body is decoded
	/// as UTF-8, and null data stays a null string.
	/// </summary>
	static (string, NSHTTPURLResponse, NSError) Perform (SLRequest request)
	{
		(NSData data, NSHTTPURLResponse response, NSError error) answer = (null, null, null);
		request.PerformRequest ((d, r, e) => answer = (d, r, e));
		return (answer.data == null ? null : Encoding.UTF8.GetString (answer.data.ToByteArray ()), answer.response, answer.error);
	}

	[Fact]
	public void SendARequestWithAnAccount ()
	{
		NSURL url = new NSURL ("https://api.twitter.com/1.1/statuses/update.json");
		SLRequest request = SLRequest.Request ("com.apple.social.twitter", SLRequestMethod.POST, url,
			new Dictionary<object, object> { { "status", "42" } });
		request.account = (ACAccount)Request ("com.apple.twitter").Item3 [0];
		(string body, NSHTTPURLResponse response, NSError error) = Perform (request);
		// The stub returns a JSON echo of the method, URL, parameters and the attached account's
		// username.
		Assert.Equal ("{\"method\":\"POST\",\"url\":\"https://api.twitter.com/1.1/statuses/update.json\",\"parameters\":{\"status\":\"42\"},\"user\":\"jo\"}", body);
		// The status code is read through key-value coding and comes back as a long.
		Assert.Equal (200L, response.ValueForKey ("statusCode"));
		Assert.Null (error);
	}

	[Fact]
	public void RequestWithoutItsAccountIsUnauthorizedAndWithoutURLFails ()
	{
		SLRequest request = SLRequest.Request ("com.apple.social.facebook", SLRequestMethod.GET, new NSURL ("https://graph.facebook.com/me"), null);
		// The attached account belongs to a different type than the request's service. The echo
		// then shows user null and the status is 401.
		request.account = (ACAccount)Request ("com.apple.twitter").Item3 [0];
		(string body, NSHTTPURLResponse response, NSError error) = Perform (request);
		Assert.Contains ("\"user\":null", body);
		Assert.Equal (401L, response.ValueForKey ("statusCode"));
		(body, response, error) = Perform (SLRequest.Request ("com.apple.social.facebook", SLRequestMethod.GET, null, null));
		Assert.Equal ((null, null, "NSURLErrorDomain", -1002), (body, response, error.Domain (), error.Code ()));
	}
}
