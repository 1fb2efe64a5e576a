/*
 * Gathers the dictionary keys, label strings and int property identifiers used with person
 * records, plus one factory. Create asks native code for a new person and wraps the returned uuid
 * as an ABRecord through _ObjectCache._Create. No person wrapper type exists here: the result is a
 * plain ABRecord, read and written through ABRecord.CopyValue and SetValue.
 */
using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS;
using TELREVIK.iOS.Native.CoreFoundation;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.AddressBook {
	/// <summary>
	/// Static, so it is never instantiated; every member is a constant or Create.
	/// </summary>
	public static class ABPerson {

		/// <summary>
		/// String keys with no processing here; they are only named values, and any dictionary
		/// built with them is passed as Dictionary&lt;Object, Object&gt;, e.g. to
		/// ABAddressFormatting.ABCreateString.
		/// </summary>
		public const string kABPersonAddressCountryKey = "Country";
		public const string kABPersonAddressCountryCodeKey = "CountryCode";
		public const string kABPersonAddressStateKey = "State";
		public const string kABPersonAddressStreetKey = "Street";
		public const string kABPersonAddressZIPKey = "ZIP";
		public const string kABPersonAddressCityKey = "City";
		/// <summary>
		/// The int ...Property constants have the same type as the property argument of
		/// ABRecord.CopyValue and SetValue and the property int handed to the people-picker
		/// delegate.
		/// </summary>
		public const int kABPersonAddressProperty = 5;
		/// <summary>
		/// Label strings are used verbatim; the surrounding marker characters are part of each
		/// value, so copy them exactly or the label no longer matches.
		/// </summary>
		public const string kABPersonAnniversaryLabel = "_$!<Anniversary>!$_";
		public const int kABPersonDateProperty = 12;
		public const string kABOtherLabel = "_$!<Other>!$_";
		public const string kABWorkLabel = "_$!<Work>!$_";
		public const string kABHomeLabel = "_$!<Home>!$_";
		/// <summary>
		/// kABPersonInstantMessageUsernameKey and kABPersonSocialProfileUsernameKey are both
		/// "username", and the two service keys are both "service", so the instant-message and
		/// social-profile keys for those fields compare equal.
		/// </summary>
		public const string kABPersonInstantMessageUsernameKey = "username";
		public const string kABPersonInstantMessageServiceKey = "service";
		public const int kABPersonInstantMessageProperty = 13;
		public const string kABPersonInstantMessageServiceMSN = "MSN";
		public const string kABPersonInstantMessageServiceQQ = "QQ";
		public const string kABPersonInstantMessageServiceYahoo = "Yahoo";
		public const string kABPersonInstantMessageServiceGoogleTalk = "GoogleTalk";
		public const string kABPersonInstantMessageServiceJabber = "Jabber";
		public const string kABPersonInstantMessageServiceICQ = "ICQ";
		public const string kABPersonInstantMessageServiceFacebook = "Facebook";
		public const string kABPersonInstantMessageServiceSkype = "Skype";
		public const string kABPersonInstantMessageServiceAIM = "AIM";
		public const string kABPersonInstantMessageServiceGaduGadu = "GaduGadu";
		/// <summary>
		/// The property values are not contiguous: 2, 16, 24 and 25 are absent and social profile
		/// is 46, so they cannot index an array sized by their count.
		/// </summary>
		public const int kABPersonKindProperty = 15;
		public const int kABPersonJobTitleProperty = 18;
		public const int kABPersonNicknameProperty = 19;
		public const int kABPersonLastNameProperty = 1;
		public const int kABPersonBirthdayProperty = 17;
		public const int kABPersonCreationDateProperty = 26;
		public const int kABPersonFirstNameProperty = 0;
		public const int kABPersonEmailProperty = 4;
		public const int kABPersonDepartmentProperty = 11;
		public const int kABPersonMiddleNamePhoneticProperty = 8;
		public const int kABPersonSuffixProperty = 21;
		public const int kABPersonPrefixProperty = 20;
		public const int kABPersonNoteProperty = 14;
		public const int kABPersonFirstNamePhoneticProperty = 7;
		public const int kABPersonOrganizationProperty = 10;
		public const int kABPersonModificationDateProperty = 27;
		public const int kABPersonLastNamePhoneticProperty = 9;
		public const int kABPersonMiddleNameProperty = 6;
		public const string kABPersonPhoneWorkFAXLabel = "_$!<WorkFAX>!$_";
		public const string kABPersonPhonePagerLabel = "_$!<Pager>!$_";
		public const string kABPersonPhoneMobileLabel = "_$!<Mobile>!$_";
		/// <summary>
		/// Unlike the other phone labels this value has no marker characters around it.
		/// </summary>
		public const string kABPersonPhoneIPhoneLabel = "iPhone";
		public const string kABPersonPhoneOtherFAXLabel = "_$!<OtherFAX>!$_";
		public const string kABPersonPhoneHomeFAXLabel = "_$!<HomeFAX>!$_";
		public const string kABPersonPhoneMainLabel = "_$!<Main>!$_";
		public const int kABPersonPhoneProperty = 3;
		public const string kABPersonManagerLabel = "_$!<Manager>!$_";
		public const string kABPersonFatherLabel = "_$!<Father>!$_";
		public const string kABPersonChildLabel = "_$!<Child>!$_";
		public const string kABPersonSpouseLabel = "_$!<Spouse>!$_";
		public const string kABPersonFriendLabel = "_$!<Friend>!$_";
		public const string kABPersonBrotherLabel = "_$!<Brother>!$_";
		public const string kABPersonMotherLabel = "_$!<Mother>!$_";
		public const string kABPersonSisterLabel = "_$!<Sister>!$_";
		public const string kABPersonAssistantLabel = "_$!<Assistant>!$_";
		public const string kABPersonParentLabel = "_$!<Parent>!$_";
		public const string kABPersonPartnerLabel = "_$!<Partner>!$_";
		public const int kABPersonRelatedNamesProperty = 23;
		public const string kABPersonSocialProfileURLKey = "url";
		public const string kABPersonSocialProfileServiceKey = "service";
		public const string kABPersonSocialProfileUsernameKey = "username";
		public const string kABPersonSocialProfileUserIdentifierKey = "identifier";
		/// <summary>
		/// At 46 this is the largest property value here, well above the 0 to 27 range of the rest.
		/// </summary>
		public const int kABPersonSocialProfileProperty = 46;
		public const string kABPersonSocialProfileServiceTwitter = "twitter";
		public const string kABPersonSocialProfileServiceGameCenter = "gamecenter";
		public const string kABPersonSocialProfileServiceSinaWeibo = "sinaweibo";
		public const string kABPersonSocialProfileServiceMyspace = "myspace";
		public const string kABPersonSocialProfileServiceFacebook = "facebook";
		public const string kABPersonSocialProfileServiceLinkedIn = "linkedin";
		public const string kABPersonSocialProfileServiceFlickr = "flickr";
		public const string kABPersonHomePageLabel = "_$!<HomePage>!$_";
		public const int kABPersonURLProperty = 22;

		#region Native Methods
		/// <summary>
		/// Returns the uuid string of the new native record, or whatever the native side gives on
		/// failure.
		/// </summary>
		[DllImport ("__Internal", EntryPoint="UP_ABPerson_ABPersonCreate")]
		private static extern string UP_ABPerson_ABPersonCreate();

		#endregion

		// Suppress a C# warning that we'll never use the static constructor. That's okay.
#pragma warning disable 169
		static ABPerson()
		{
			// just to ensure that the static constructor of _PersonalInit happens before we register
			// callbacks in our constructor and the calling app's stuff.
			if ( _PersonalInit._initialized ) { }
		} // static constructor
#pragma warning restore 169

		#region callbacks

		#region delegates

		#endregion // delegates

		#region Completion delegates

		#endregion // Completion delegates

		#region _completion_callback methods

		#region Completion _completion_callback methods

		// no completionhandlers with code

		#endregion // Completion _completion_callback methods

		#endregion // _completion_callback methods

		#endregion // callbacks

		public static ABRecord Create()
		{
			// No arguments cross the boundary; each call creates a separate native record.
			var _retval = UP_ABPerson_ABPersonCreate();
			// The as-cast yields null if the cache returns an object that is not an ABRecord.
			return _ObjectCache._Create( typeof( ABRecord ), _retval ) as ABRecord;
		}

	} // class ABPerson

} // namespace TELREVIK.iOS.Native.AddressBook
