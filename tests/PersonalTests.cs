/*
 * Exercises the address book, people picker, calendar store, location manager and geocoder
 * wrappers against a stubbed device. The constructor starts the device, clears privacy settings
 * and seeds one contact. Each test therefore begins with access allowed and the same person
 * present. Native callbacks are simulated with Device.Fire, which takes a target Uuid, a selector
 * and a JSON argument object, and returns the callback's answer as a string or null. Several
 * wrappers accept both a delegate subclass and events or handler properties, and the tests check
 * that setting one replaces the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELREVIK.iOS.Native.AddressBook;
using TELREVIK.iOS.Native.AddressBookUI;
using TELREVIK.iOS.Native.CoreFoundation;
using TELREVIK.iOS.Native.CoreLocation;
using TELREVIK.iOS.Native.EventKit;
using TELREVIK.iOS.Native.Foundation;
using Xunit;

public class PersonalTests
{
	/// <summary>
	/// With an empty privacy seed, access requests succeed. Tests that need denial or services
	/// turned off reseed privacy themselves, and this constructor resets it before the next test.
	/// </summary>
	public PersonalTests ()
	{
		Device.Start ();
		Device.Stub_seed ("privacy", "{}");
		// Phones and emails are arrays in the seed, so they come back as multi-values, while the
		// names come back as single values.
		Device.Stub_seed ("contacts", "[{\"0\":\"John\",\"1\":\"Appleseed\",\"3\":[\"555-0100\",\"555-0199\"],\"4\":[\"john@example.com\"]}]");
	}

	[Fact]
	public void AddressBookGrantsAccessAndListsPeople ()
	{
		ABAddressBook book = ABAddressBook.Create (null, null);
		bool granted = false;
		// The callback receives the grant and an error; granted ends true only when access is
		// given and no error is reported.
		book.RequestAccess ((g, error) => granted = g && error == null);
		Assert.True (granted);
		Assert.Equal (ABAuthorizationStatus.Authorized, ABAddressBook.GetAuthorizationStatus ());
		// The composite name joins first and last name with a space.
		Assert.Equal ("John Appleseed", ((ABRecord)book.CopyArrayOfAllPeople () [0]).CopyCompositeName ());
	}

	[Fact]
	public void PersonGivesNameValuesAndMultiValues ()
	{
		// Access is requested on one book and the people are read from another, so the grant is
		// expected to hold beyond the book that asked.
		ABAddressBook.Create ().RequestAccess (null);
		ABRecord john = (ABRecord)ABAddressBook.Create ().CopyArrayOfAllPeople () [0];
		Assert.Equal ("John Appleseed", john.CopyCompositeName ());
		Assert.Equal ("John", john.CopyValue (ABPerson.kABPersonFirstNameProperty).ToString ());
		// A property absent from the record reads back as null.
		Assert.Null (john.CopyValue (ABPerson.kABPersonNicknameProperty));
		// Array-valued properties must be cast to ABMultiValue before their entries can be read.
		ABMultiValue phones = john.CopyValue (ABPerson.kABPersonPhoneProperty).Cast<ABMultiValue> ();
		Assert.Equal (2, phones.GetCount ());
		Assert.Equal ("555-0199", phones.CopyValueAtIndex (1).ToString ());
		// An index past the last entry yields null rather than throwing.
		Assert.Null (phones.CopyValueAtIndex (2));
		Assert.Equal ("john@example.com", john.CopyValue (ABPerson.kABPersonEmailProperty).Cast<ABMultiValue> ().CopyValueAtIndex (0).ToString ());
	}

	[Fact]
	public void AddedPersonIsListedAndSavedForOtherBooks ()
	{
		ABAddressBook book = ABAddressBook.Create ();
		book.RequestAccess (null);
		ABRecord ada = ABPerson.Create ();
		Assert.True (ada.SetValue (ABPerson.kABPersonFirstNameProperty, CFType.FromObject ("Ada"), null));
		Assert.True (ada.SetValue (ABPerson.kABPersonLastNameProperty, CFType.FromObject ("Lovelace"), null));
		// An added record is listed by this book at once. Other books see it only after Save.
		Assert.True (book.AddRecord (ada, null));
		Assert.Contains (ada, book.CopyArrayOfAllPeople ());
		// A newly created book reflects only saved data, so before Save the name must be absent
		// from it.
		Assert.DoesNotContain ("Ada Lovelace", ABAddressBook.Create ().CopyArrayOfAllPeople ().Select (p => ((ABRecord)p).CopyCompositeName ()));
		Assert.True (book.Save (null));
		Assert.Contains ("Ada Lovelace", ABAddressBook.Create ().CopyArrayOfAllPeople ().Select (p => ((ABRecord)p).CopyCompositeName ()));
	}

	[Fact]
	public void AddressDictionaryFormatsAsText ()
	{
		Dictionary<object, object> address = new Dictionary<object, object> {
			{ ABPerson.kABPersonAddressStreetKey, "1 Infinite Loop" }, { ABPerson.kABPersonAddressCityKey, "Cupertino" },
			{ ABPerson.kABPersonAddressStateKey, "CA" }, { ABPerson.kABPersonAddressZIPKey, "95014" }, { ABPerson.kABPersonAddressCountryKey, "USA" }
		};
		// The flag decides whether the country line is appended. The street comes first, then
		// city, state and ZIP on one line separated by spaces.
		Assert.Equal ("1 Infinite Loop\nCupertino CA 95014\nUSA", ABAddressFormatting.ABCreateString (address, true));
		Assert.Equal ("1 Infinite Loop\nCupertino CA 95014", ABAddressFormatting.ABCreateString (address, false));
	}

	/// <summary>
	/// Delegate subclass that records each callback and returns fixed answers. The test can then
	/// check both what arrived and that the bool reaches Device.Fire as a string.
	/// </summary>
	class PickerDelegate : ABPeoplePickerNavigationControllerDelegate
	{
		public List<object> seen = new List<object> ();

		public override bool ShouldContinueAfterSelectingPerson (ABPeoplePickerNavigationController picker, ABRecord person)
		{
			seen.Add (person);
			return true;
		}

		public override bool ShouldContinueAfterSelectingPersonWithPropertyAndIdentifier (ABPeoplePickerNavigationController picker, ABRecord person, int property, int identifier)
		{
			// Packs property and identifier into one number, so property 3 and identifier 1 from
			// PickArgs give 31.
			seen.Add (property * 10 + identifier);
			return false;
		}

		public override void DidCancel (ABPeoplePickerNavigationController picker)
		{
			seen.Add (picker);
		}
	}

	const string PickPerson = "peoplePickerNavigationController:shouldContinueAfterSelectingPerson:";
	const string PickProperty = "peoplePickerNavigationController:shouldContinueAfterSelectingPerson:property:identifier:";
	const string Cancel = "peoplePickerNavigationControllerDidCancel:";

	/// <summary>
	/// Builds the JSON payload sent to every picker selector, with the picker and person as Uuids
	/// and a fixed property 3 and identifier 1.
	/// </summary>
	static string PickArgs (ABPeoplePickerNavigationController picker, ABRecord person)
	{
		return "{\"peoplePicker\":\"" + picker.Uuid + "\",\"person\":\"" + person.Uuid + "\",\"property\":3,\"identifier\":1}";
	}

	[Fact]
	public void PeoplePickerAnswersThroughSubclassOrHandlers ()
	{
		ABPeoplePickerNavigationController picker = new ABPeoplePickerNavigationController ();
		ABRecord person = ABPerson.Create ();
		string pick = PickArgs (picker, person);
		PickerDelegate own = new PickerDelegate ();
		picker.peoplePickerDelegate = own;
		// The bool the delegate returns comes back from Device.Fire as the string "true" or
		// "false".
		Assert.Equal ("true", Device.Fire (own.Uuid, PickPerson, pick));
		Assert.Equal ("false", Device.Fire (own.Uuid, PickProperty, pick));
		Device.Fire (own.Uuid, Cancel, pick);
		Assert.Equal (new object[] { person, 31, picker }, own.seen);

		List<object> seen = new List<object> ();
		picker.shouldContinueAfterSelectingPersonHandler = (p, r) => { seen.Add (r); return p == picker; };
		picker.shouldContinueAfterSelectingPersonWithPropertyAndIdentifierHandler = (p, r, property, identifier) => property == 3;
		picker.DidCancel += (s, e) => seen.Add (s);
		// Setting handlers or events swaps in an internal delegate object whose Uuid differs from
		// the subclass's. That Uuid, read through ValueForKey, is where native calls must now be
		// fired.
		string adapter = (string)picker.ValueForKey ("peoplePickerDelegate");
		Assert.NotEqual (own.Uuid, adapter);
		Assert.Equal ("true", Device.Fire (adapter, PickPerson, pick));
		// The property handler returns property == 3, which is true for this payload.
		Assert.Equal ("true", Device.Fire (adapter, PickProperty, pick));
		Device.Fire (adapter, Cancel, pick);
		// The property handler adds nothing to seen, so only the person and the cancelling picker
		// appear.
		Assert.Equal (new object[] { person, picker }, seen);
	}

	[Fact]
	public void PickerWithNoHandlerAnswersNotToContinue ()
	{
		ABPeoplePickerNavigationController picker = new ABPeoplePickerNavigationController ();
		// Subscribing only to DidCancel creates the internal delegate without shouldContinue
		// handlers. It then answers false for both selection callbacks.
		picker.DidCancel += (s, e) => { };
		string adapter = (string)picker.ValueForKey ("peoplePickerDelegate");
		Assert.Equal ("false", Device.Fire (adapter, PickPerson, PickArgs (picker, ABPerson.Create ())));
		Assert.Equal ("false", Device.Fire (adapter, PickProperty, PickArgs (picker, ABPerson.Create ())));
	}

	[Fact]
	public void AccessDeniedReachesTheCallbacks ()
	{
		// Reseeding privacy inside the test turns off contacts and reminders for this test only,
		// because the constructor resets it for the next one.
		Device.Stub_seed ("privacy", "{\"contacts\":false,\"reminders\":false}");
		ABAddressBook book = ABAddressBook.Create ();
		NSError error = null;
		bool granted = true;
		book.RequestAccess ((g, e) => { granted = g; error = e; });
		Assert.False (granted);
		// Denial comes with an error in the address book's own domain, and the people list is then
		// empty rather than an exception.
		Assert.Equal (ABAddressBook.ErrorDomain, error.Domain ());
		Assert.Equal (ABAuthorizationStatus.Denied, ABAddressBook.GetAuthorizationStatus ());
		Assert.Empty (book.CopyArrayOfAllPeople ());
		granted = true;
		// Reminder access is denied separately through EventKit, and status is reported per entity
		// type.
		new EKEventStore ().RequestAccessToEntityType (EKEntityType.Reminder, (g, e) => granted = g);
		Assert.False (granted);
		Assert.Equal (EKAuthorizationStatus.Denied, EKEventStore.AuthorizationStatus (EKEntityType.Reminder));
	}

	[Fact]
	public void CalendarEventsAndRemindersAreSavedFetchedAndRemoved ()
	{
		EKEventStore store = new EKEventStore ();
		bool granted = false;
		// Access is asked for both entity types because events and reminders keep separate
		// statuses. The reminder request passes no callback.
		store.RequestAccessToEntityType (EKEntityType.Event, (g, e) => granted = g);
		store.RequestAccessToEntityType (EKEntityType.Reminder, null);
		Assert.True (granted);
		Assert.Equal (EKAuthorizationStatus.Authorized, EKEventStore.AuthorizationStatus (EKEntityType.Event));
		EKCalendar calendar = store.defaultCalendarForNewEvents;
		// The default calendar is cached per kind: each read returns the same instance, and the
		// event and reminder calendars differ.
		Assert.Same (calendar, store.defaultCalendarForNewEvents);
		Assert.NotSame (calendar, store.defaultCalendarForNewReminders);

		DateTime start = new DateTime (2030, 3, 1, 9, 0, 0, DateTimeKind.Utc);
		EKEvent meeting = EKEvent.Event (store);
		meeting.title = "Meeting";
		meeting.startDate = start;
		meeting.endDate = start.AddHours (1);
		meeting.calendar = calendar;
		// The alarm is set 15 minutes before the start.
		EKAlarm alarm = new EKAlarm { absoluteDate = start.AddMinutes (-15) };
		meeting.AddAlarm (alarm);
		EKStructuredLocation office = new EKStructuredLocation { title = "Office", geoLocation = new CLLocation (59.91, 10.75) };
		Assert.True (store.SaveEvent (meeting, EKSpan.ThisEvent, null));
		// Alarms added before saving are kept and read back through key-value access as an array.
		Assert.Equal (new object[] { alarm }, meeting.ValueForKey ("alarms"));
		Assert.Equal (59.91, office.geoLocation.coordinate.latitude);

		// A window of one day either side and a matching calendar filter find exactly one event.
		// ToUniversalTime makes the date comparison independent of the returned DateTime's kind.
		EKEvent found = (EKEvent)Assert.Single (store.EventsMatchingPredicate (store.PredicateForEvents (start.AddDays (-1), start.AddDays (1), new object[] { calendar })));
		Assert.Equal (("Meeting", start), (found.title, found.startDate.ToUniversalTime ()));
		// A window that starts exactly when the meeting ends finds nothing, so an event ending at
		// the window start is not matched.
		Assert.Empty (store.EventsMatchingPredicate (store.PredicateForEvents (start.AddHours (1), start.AddDays (1), null)));
		// Filtering on the reminders calendar excludes the event even though the dates match.
		Assert.Empty (store.EventsMatchingPredicate (store.PredicateForEvents (start, start.AddDays (1), new object[] { store.defaultCalendarForNewReminders })));

		EKReminder reminder = EKReminder.Reminder (store);
		reminder.title = "Buy milk";
		reminder.calendar = store.defaultCalendarForNewReminders;
		Assert.True (store.SaveReminder (reminder, false, null));
		Assert.True (store.RemoveReminder (reminder, false, null));
		// A second removal of the same reminder returns false.
		Assert.False (store.RemoveReminder (reminder, true, null));
		Assert.True (store.SaveCalendar (calendar, true, null));
		Assert.True (store.Commit (null));
	}

	/// <summary>
	/// Delegate subclass that records entered regions and the first coordinate of each location
	/// update.
	/// </summary>
	class Watcher : CLLocationManagerDelegate
	{
		public List<object> seen = new List<object> ();

		public override void DidEnter (CLLocationManager manager, CLRegion region)
		{
			seen.Add (region);
		}

		public override void DidUpdateLocations (CLLocationManager manager, object[] locations)
		{
			seen.Add (((CLLocation)locations [0]).coordinate);
		}
	}

	[Fact]
	public void LocationUpdatesAndEveryDelegateEventArrive ()
	{
		Device.Stub_seed ("location", "{\"latitude\":59.91,\"longitude\":10.75}");
		// Both service checks must report true under the constructor's empty privacy seed.
		Assert.True (CLLocationManager.LocationServicesEnabled () && CLLocationManager.SignificantLocationChangeMonitoringAvailable ());
		CLLocationManager manager = new CLLocationManager { desiredAccuracy = CLLocation.kCLLocationAccuracyBest, distanceFilter = 100 };
		// The two settings read back through ValueForKey as longs: best accuracy as -1 and the
		// distance filter as 100.
		Assert.Equal (new object[] { -1L, 100L }, new[] { manager.ValueForKey ("desiredAccuracy"), manager.ValueForKey ("distanceFilter") });
		List<object> seen = new List<object> ();
		manager.DidUpdateLocations += (s, e) => seen.Add (((CLLocation)e.locations [0]).coordinate);
		// Start then stop yields one update from the seeded fix, and starting significant-change
		// monitoring yields a second. That gives two identical coordinates.
		manager.StartUpdatingLocation ();
		manager.StopUpdatingLocation ();
		manager.StartMonitoringSignificantLocationChanges ();
		CLLocationCoordinate2D here = new CLLocationCoordinate2D (59.91, 10.75);
		Assert.Equal (new object[] { here, here }, seen);

		// Bare native objects are allocated by class name and referenced by Uuid in the payload.
		// The beacons array wraps its element in __ref and __class so it comes back as a CLBeacon.
		string region = Device.UP_NSObject_alloc_init ("CLBeaconRegion"), beacon = Device.UP_NSObject_alloc_init ("CLBeacon");
		string heading = Device.UP_NSObject_alloc_init ("CLHeading"), error = Device.UP_NSObject_alloc_init ("NSError");
		// One payload carries every key that any selector reads. The test expects status 2 to
		// surface as CLAuthorizationStatus.Denied and state 1 to print as Inside.
		string args = "{\"manager\":\"" + manager.Uuid + "\",\"status\":2,\"state\":1,\"region\":\"" + region + "\",\"error\":\"" + error
			+ "\",\"newHeading\":\"" + heading + "\",\"beacons\":[{\"__ref\":\"" + beacon + "\",\"__class\":\"CLBeacon\"}]}";
		seen.Clear ();
		manager.DidChange += (s, e) => seen.Add (e.status);
		manager.DidDetermine += (s, e) => seen.Add (e.state + " " + e.region.Uuid);
		manager.DidEnter += (s, e) => seen.Add ("enter " + e.region.Uuid);
		manager.DidExit += (s, e) => seen.Add ("exit " + e.region.Uuid);
		manager.DidFail += (s, e) => seen.Add ("fail " + e.error.Uuid);
		manager.DidFinishDeferredUpdates += (s, e) => seen.Add ("deferred " + e.error.Uuid);
		manager.DidRangeBeacons += (s, e) => seen.Add (((CLBeacon)e.beacons [0]).Uuid + " in " + e.region.Uuid);
		manager.DidStartMonitoring += (s, e) => seen.Add ("start " + e.region.Uuid);
		manager.DidUpdate += (s, e) => seen.Add ("heading " + e.newHeading.Uuid);
		manager.MonitoringDidFail += (s, e) => seen.Add ("monitoring " + e.region.Uuid + " " + e.error.Uuid);
		manager.RangingBeaconsDidFail += (s, e) => seen.Add ("ranging " + e.region.Uuid + " " + e.error.Uuid);
		manager.DidPauseLocationUpdates += (s, e) => seen.Add (s);
		manager.DidResumeLocationUpdates += (s, e) => seen.Add (s);
		// The calibration handler returns true for this manager, and Device.Fire hands that answer
		// back as "true".
		manager.shouldDisplayHeadingCalibrationHandler = m => m == manager;
		// Each selector is prefixed with locationManager: and fired at the manager's internal
		// delegate; the expected list follows this order.
		foreach (string selector in new[] { "didChangeAuthorizationStatus:", "didDetermineState:forRegion:", "didEnterRegion:", "didExitRegion:",
			"didFailWithError:", "didFinishDeferredUpdatesWithError:", "didRangeBeacons:inRegion:", "didStartMonitoringForRegion:", "didUpdateHeading:",
			"monitoringDidFailForRegion:withError:", "rangingBeaconsDidFailForRegion:withError:" })
			Device.Fire (manager.Delegate.Uuid, "locationManager:" + selector, args);
		Device.Fire (manager.Delegate.Uuid, "locationManagerDidPauseLocationUpdates:", args);
		Device.Fire (manager.Delegate.Uuid, "locationManagerDidResumeLocationUpdates:", args);
		Assert.Equal ("true", Device.Fire (manager.Delegate.Uuid, "locationManagerShouldDisplayHeadingCalibration:", args));
		Assert.Equal (new object[] { CLAuthorizationStatus.Denied, "Inside " + region, "enter " + region, "exit " + region, "fail " + error,
			"deferred " + error, beacon + " in " + region, "start " + region, "heading " + heading, "monitoring " + region + " " + error,
			"ranging " + region + " " + error, manager, manager }, seen);

		Watcher own = new Watcher ();
		manager.Delegate = own;
		Assert.Same (own, manager.Delegate);
		Device.Fire (own.Uuid, "locationManager:didEnterRegion:", args);
		manager.StartUpdatingLocation ();
		// The entered region arrives as a CLRegion object, so it is mapped to its Uuid before
		// being compared with the allocated reference.
		Assert.Equal (new object[] { region, here }, own.seen.Select (o => o is CLRegion ? ((CLRegion)o).Uuid : o));
		// A subclass that does not override the calibration callback answers null rather than a
		// bool string.
		Assert.Null (Device.Fire (own.Uuid, "locationManagerShouldDisplayHeadingCalibration:", args));
		// Subscribing to an event again replaces the custom delegate with the internal one.
		manager.DidExit += (s, e) => { };
		Assert.NotSame (own, manager.Delegate);
	}

	[Fact]
	public void LocationFailsWithoutAFixOrWithServicesOff ()
	{
		// A null location seed means there is no fix, so the first start reports an error with
		// code 0. Turning location services off then gives code 1.
		Device.Stub_seed ("location", "null");
		CLLocationManager manager = new CLLocationManager ();
		List<int> codes = new List<int> ();
		manager.DidFail += (s, e) => codes.Add (e.error.Code ());
		manager.StartUpdatingLocation ();
		Device.Stub_seed ("privacy", "{\"locationServices\":false}");
		Assert.False (CLLocationManager.LocationServicesEnabled ());
		manager.StartUpdatingLocation ();
		Assert.Equal (new[] { 0, 1 }, codes);
	}

	[Fact]
	public void LocationGivesItsCoordinateBack ()
	{
		// Equality covers latitude and longitude separately, so swapping them gives an unequal
		// value and, here, a different hash.
		CLLocationCoordinate2D coordinate = new CLLocation (51.5, -0.12).coordinate;
		Assert.Equal (new CLLocationCoordinate2D (51.5, -0.12), coordinate);
		Assert.NotEqual (new CLLocationCoordinate2D (-0.12, 51.5), coordinate);
		Assert.NotEqual (new CLLocationCoordinate2D (-0.12, 51.5).GetHashCode (), coordinate.GetHashCode ());
		// Coordinates holding NaN must still equal each other. That holds for double.Equals but
		// not for the == operator.
		Assert.Equal (new CLLocationCoordinate2D (double.NaN, 0), new CLLocationCoordinate2D (double.NaN, 0));
		// A string with the same text is not equal; Equals compares against coordinates, not
		// formatted text.
		Assert.False (coordinate.Equals ("(latitude:51.5, longitude:-0.12)"));
		Assert.Equal ("(latitude:51.5, longitude:-0.12)", coordinate.ToString ());
	}

	[Fact]
	public void ReverseGeocodeFindsTheNearestPlace ()
	{
		// Two places are seeded, and the geocoder is expected to answer only the one nearest the
		// queried location.
		Device.Stub_seed ("places", "[{\"name\":\"Apple Park\",\"latitude\":37.3349,\"longitude\":-122.009,\"address\":{\"City\":\"Cupertino\"}},"
			+ "{\"name\":\"Googleplex\",\"latitude\":37.422,\"longitude\":-122.084,\"address\":{\"City\":\"Mountain View\"}}]");
		object[] placemarks = null;
		NSError error = null;
		// The completion runs before ReverseGeocodeLocation returns, so the results can be
		// asserted straight after.
		new CLGeocoder ().ReverseGeocodeLocation (new CLLocation (37.42, -122.08), (p, e) => { placemarks = p; error = e; });
		CLPlacemark placemark = (CLPlacemark)Assert.Single (placemarks);
		Assert.Equal (("Googleplex", "Mountain View"), (placemark.name, (string)placemark.addressDictionary ["City"]));
		Assert.Null (error);
		// A point far from every seeded place yields null placemarks and an error with code 8,
		// rather than the nearest match.
		new CLGeocoder ().ReverseGeocodeLocation (new CLLocation (0, 0), (p, e) => { placemarks = p; error = e; });
		Assert.Null (placemarks);
		Assert.Equal (8, error.Code ());
	}
}
