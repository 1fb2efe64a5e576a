/* Stands in for the iOS device's AddressBook, AddressBookUI, EventKit and CoreLocation frameworks.
 * What only the device holds comes from a test's Stub_seed(kind, json):
 *   "privacy"  {"contacts":bool,"calendars":bool,"reminders":bool,"locationServices":bool}: the
 *              user's choices in Settings. A key left out: not asked yet, and at the access prompt
 *              the user allows; location services are on.
 *   "contacts" [{"0":"John","1":"Appleseed","3":["555-0100"],...}]: the people on the device, by
 *              ABPerson property id; an array is a multi-value.
 *   "location" {"latitude":59.91,"longitude":10.75}: where the device is; without it, no fix.
 *   "places"   [{"name":"...","latitude":..,"longitude":..,"address":{"Street":"...",...}}]: what
 *              the geocoder knows; it answers the nearest place within 50 km. */
#include <stdio.h>
#include <math.h>
#include "stub.h"

/* ---- Privacy: contacts, calendars, reminders ---- */

static const char *privacy_keys[] = { "contacts", "calendars", "reminders" };
static int asked[3];

/* 3 Authorized or 2 Denied as chosen in Settings, else 0 NotDetermined until the user was asked. */
static int privacy_status(int what)
{
	cJSON *v = cJSON_GetObjectItemCaseSensitive(seed_get("privacy"), privacy_keys[what]);
	return cJSON_IsBool(v) ? (cJSON_IsTrue(v) ? 3 : 2) : asked[what];
}

/* Shows the access prompt once; the user allows unless Settings say otherwise. */
static int privacy_request(int what)
{
	if (privacy_status(what) == 0)
		asked[what] = 3;
	return privacy_status(what) == 3;
}

static void access_answer(const char *key, int granted, const char *error)
{
	cJSON *args = cJSON_CreateObject();
	cJSON_AddBoolToObject(args, "granted", granted);
	cJSON_AddItemToObject(args, "error", error ? cJSON_CreateString(error) : cJSON_CreateNull());
	cb_call_void(key, args);
}

int UP_PersonalXT_init(void) { LOG(""); return 1; }

/* ---- AddressBook ---- */

static cJSON *saved_people = NULL;  /* handles of the records saved to the device */

/* A value: a CFType, or for an array an ABMultiValue of CFTypes. */
static const char *value_new(const cJSON *v)
{
	if (cJSON_IsArray(v)) {
		cJSON *values = cJSON_CreateArray(), *item;
		cJSON_ArrayForEach(item, v)
			cJSON_AddItemToArray(values, cJSON_CreateString(value_new(item)));
		const char *mv = obj_new("ABMultiValue");
		obj_set(mv, "values", values);
		return mv;
	}
	const char *h = obj_new("CFType");
	obj_set(h, "value", cJSON_Duplicate(v, 1));
	return h;
}

static void prop_key(char *key, int property) { sprintf(key, "property:%d", property); }

/* A book holds the people on the device: the contacts and the records saved so far. */
static char *book_new(void)
{
	const char *book = obj_new("ABAddressBook");
	cJSON *people = cJSON_CreateArray(), *person, *prop;
	cJSON_ArrayForEach(person, seed_get("contacts")) {
		const char *rec = obj_new("ABRecord");
		cJSON_ArrayForEach(prop, person) {
			char key[32];
			prop_key(key, atoi(prop->string));
			obj_set_str(rec, key, value_new(prop));
		}
		cJSON_AddItemToArray(people, cJSON_CreateString(rec));
	}
	cJSON_ArrayForEach(person, saved_people)
		cJSON_AddItemToArray(people, cJSON_CreateString(person->valuestring));
	obj_set(book, "people", people);
	obj_set(book, "unsaved", cJSON_CreateArray());
	return ret_str(book);
}

char *UP_ABAddressBook_ABAddressBookCreate(void) { LOG(""); return book_new(); }

char *UP_ABAddressBook_ABAddressBookCreateWithOptions(const char *options, const char *error)
{
	LOG("%s, %s", options, error);
	return book_new();
}

int UP_ABAddressBook_ABAddressBookGetAuthorizationStatus(void) { LOG(""); return privacy_status(0); }

void UP_ABAddressBook_ABAddressBookRequestAccessWithCompletion(const char *book, const char *key)
{
	LOG("%s, %s", book, key);
	int granted = privacy_request(0);
	access_answer(key, granted, granted ? NULL : error_new("ABAddressBookErrorDomain", 1,
		"The operation couldn't be completed. (ABAddressBookErrorDomain error 1.)"));
}

/* Without access the book shows no one. */
char *UP_ABAddressBook_ABAddressBookCopyArrayOfAllPeople(const char *book)
{
	LOG("%s", book);
	cJSON *out = cJSON_CreateArray(), *item;
	if (privacy_status(0) == 3)
		cJSON_ArrayForEach(item, obj_get(book, "people"))
			cJSON_AddItemToArray(out, ref_json(item->valuestring));
	return ret_json(out);
}

int UP_ABAddressBook_ABAddressBookAddRecord(const char *book, const char *record, const char *error)
{
	LOG("%s, %s, %s", book, record, error);
	if (!obj_exists(book) || !obj_class(record) || strcmp(obj_class(record), "ABRecord") != 0)
		return 0;
	cJSON_AddItemToArray(obj_get(book, "people"), cJSON_CreateString(record));
	cJSON_AddItemToArray(obj_get(book, "unsaved"), cJSON_CreateString(record));
	return 1;
}

int UP_ABAddressBook_ABAddressBookSave(const char *book, const char *error)
{
	LOG("%s, %s", book, error);
	if (!obj_exists(book))
		return 0;
	if (saved_people == NULL)
		saved_people = cJSON_CreateArray();
	cJSON *item;
	cJSON_ArrayForEach(item, obj_get(book, "unsaved"))
		cJSON_AddItemToArray(saved_people, cJSON_CreateString(item->valuestring));
	obj_set(book, "unsaved", cJSON_CreateArray());
	return 1;
}

char *UP_ABPerson_ABPersonCreate(void) { LOG(""); return ret_str(obj_new("ABRecord")); }

char *UP_ABRecord_ABRecordCopyValue(const char *record, int property)
{
	LOG("%s, %d", record, property);
	char key[32];
	prop_key(key, property);
	return ret_str(obj_str(record, key));
}

int UP_ABRecord_ABRecordSetValue(const char *record, int property, const char *value, const char *error)
{
	LOG("%s, %d, %s, %s", record, property, value, error);
	char key[32];
	prop_key(key, property);
	if (!obj_exists(record) || !obj_exists(value))
		return 0;
	obj_set_str(record, key, value);
	return 1;
}

static const char *value_text(const char *record, int property)
{
	char key[32];
	prop_key(key, property);
	cJSON *v = obj_get(obj_str(record, key), "value");
	return cJSON_IsString(v) ? v->valuestring : NULL;
}

static void append(char *out, size_t n, const char *sep, const char *s)
{
	if (s == NULL || *s == 0)
		return;
	if (*out)
		strncat(out, sep, n - strlen(out) - 1);
	strncat(out, s, n - strlen(out) - 1);
}

/* Prefix, first, middle and last name and suffix, or else the organization. */
char *UP_ABRecord_ABRecordCopyCompositeName(const char *record)
{
	LOG("%s", record);
	static const int parts[] = { 20, 0, 6, 1, 21 };
	char out[512] = "";
	for (int i = 0; i < 5; i++)
		append(out, sizeof out, " ", value_text(record, parts[i]));
	if (*out == 0)
		append(out, sizeof out, " ", value_text(record, 10));
	return *out ? strdup(out) : NULL;
}

int UP_ABMultiValue_ABMultiValueGetCount(const char *mv) { LOG("%s", mv); return cJSON_GetArraySize(obj_get(mv, "values")); }

char *UP_ABMultiValue_ABMultiValueCopyValueAtIndex(const char *mv, int index)
{
	LOG("%s, %d", mv, index);
	cJSON *v = index >= 0 ? cJSON_GetArrayItem(obj_get(mv, "values"), index) : NULL;
	return ret_str(cJSON_IsString(v) ? v->valuestring : NULL);
}

/* ---- AddressBookUI ---- */

/* The street, then city, state and ZIP, then the country when asked for. */
char *UP_ABAddressFormatting_ABCreateStringWithAddressDictionary(const char *address, int addCountryName)
{
	LOG("%s, %d", address, addCountryName);
	cJSON *a = parse(address);
	char out[1024] = "", line[512] = "";
	append(out, sizeof out, "\n", json_str(a, "Street"));
	append(line, sizeof line, " ", json_str(a, "City"));
	append(line, sizeof line, " ", json_str(a, "State"));
	append(line, sizeof line, " ", json_str(a, "ZIP"));
	append(out, sizeof out, "\n", line);
	if (addCountryName)
		append(out, sizeof out, "\n", json_str(a, "Country"));
	cJSON_Delete(a);
	return strdup(out);
}

/* The user's picks are events from outside the device (Stub_fire on the delegate). */
SET_STR(ABPeoplePickerNavigationController, peoplePickerDelegate)
HANDLER(ABPeoplePickerNavigationControllerDelegate, peoplePickerNavigationController_shouldContinueAfterSelectingPerson_)
HANDLER(ABPeoplePickerNavigationControllerDelegate, peoplePickerNavigationController_shouldContinueAfterSelectingPerson_property_identifier_)
HANDLER(ABPeoplePickerNavigationControllerDelegate, peoplePickerNavigationControllerDidCancel_)

/* ---- EventKit ---- */

int UP_EKEventStore_authorizationStatusForEntityType_(int entityType)
{
	LOG("%d", entityType);
	return privacy_status(entityType == 1 ? 2 : 1);
}

void UP_EKEventStore_requestAccessToEntityType_completion_(const char *store, int entityType, const char *key)
{
	LOG("%s, %d, %s", store, entityType, key);
	access_answer(key, privacy_request(entityType == 1 ? 2 : 1), NULL);
}

static char *default_calendar(const char *store, const char *which)
{
	if (obj_exists(store) && obj_str(store, which) == NULL)
		obj_set_str(store, which, obj_new("EKCalendar"));
	return ret_str(obj_str(store, which));
}

char *UP_EKEventStore_get_defaultCalendarForNewEvents(const char *store) { LOG("%s", store); return default_calendar(store, "defaultCalendarForNewEvents"); }
char *UP_EKEventStore_get_defaultCalendarForNewReminders(const char *store) { LOG("%s", store); return default_calendar(store, "defaultCalendarForNewReminders"); }

char *UP_EKEvent_eventWithEventStore_(const char *store) { LOG("%s", store); return obj_exists(store) ? ret_str(obj_new("EKEvent")) : NULL; }
char *UP_EKReminder_reminderWithEventStore_(const char *store) { LOG("%s", store); return obj_exists(store) ? ret_str(obj_new("EKReminder")) : NULL; }

PROP_STR(EKCalendarItem, title)
SET_STR(EKCalendarItem, calendar)
PROP_NUM(EKEvent, double, startDate)
PROP_NUM(EKEvent, double, endDate)
SET_NUM(EKAlarm, double, absoluteDate)
SET_STR(EKStructuredLocation, title)
PROP_STR(EKStructuredLocation, geoLocation)

void UP_EKCalendarItem_addAlarm_(const char *item, const char *alarm)
{
	LOG("%s, %s", item, alarm);
	if (!obj_exists(item) || !obj_exists(alarm))
		return;
	if (obj_get(item, "alarms") == NULL)
		obj_set(item, "alarms", cJSON_CreateArray());
	cJSON_AddItemToArray(obj_get(item, "alarms"), ref_json(alarm));
}

static int item_index(const char *store, const char *item)
{
	int i = 0;
	cJSON *x;
	cJSON_ArrayForEach(x, obj_get(store, "items")) {
		if (item && strcmp(x->valuestring, item) == 0)
			return i;
		i++;
	}
	return -1;
}

/* Saving needs access and a calendar (EKErrorNoCalendar otherwise). */
static int item_save(const char *store, const char *item, const char *cls, int what)
{
	const char *cal = obj_str(item, "calendar");
	if (privacy_status(what) != 3 || !obj_exists(store) || !obj_class(item) || strcmp(obj_class(item), cls) != 0 || cal == NULL || *cal == 0)
		return 0;
	if (obj_get(store, "items") == NULL)
		obj_set(store, "items", cJSON_CreateArray());
	if (item_index(store, item) < 0)
		cJSON_AddItemToArray(obj_get(store, "items"), cJSON_CreateString(item));
	return 1;
}

/* An event must not end before it starts (EKErrorDatesInverted). */
int UP_EKEventStore_saveEvent_span_error_(const char *store, const char *event, int span, const char *error)
{
	LOG("%s, %s, %d, %s", store, event, span, error);
	return obj_num(event, "endDate", 0) >= obj_num(event, "startDate", 0) && item_save(store, event, "EKEvent", 1);
}

/* Changes show in the store at once; commit only writes them out. */
int UP_EKEventStore_saveReminder_commit_error_(const char *store, const char *reminder, int commit, const char *error)
{
	LOG("%s, %s, %d, %s", store, reminder, commit, error);
	return item_save(store, reminder, "EKReminder", 2);
}

int UP_EKEventStore_removeReminder_commit_error_(const char *store, const char *reminder, int commit, const char *error)
{
	LOG("%s, %s, %d, %s", store, reminder, commit, error);
	int i = item_index(store, reminder);
	if (i >= 0)
		cJSON_DeleteItemFromArray(obj_get(store, "items"), i);
	return i >= 0;
}

int UP_EKEventStore_saveCalendar_commit_error_(const char *store, const char *calendar, int commit, const char *error)
{
	LOG("%s, %s, %d, %s", store, calendar, commit, error);
	return obj_exists(store) && obj_class(calendar) && strcmp(obj_class(calendar), "EKCalendar") == 0;
}

int UP_EKEventStore_commit_(const char *store, const char *error) { LOG("%s, %s", store, error); return obj_exists(store); }

char *UP_EKEventStore_predicateForEventsWithStartDate_endDate_calendars_(const char *store, double start, double end, const char *calendars)
{
	LOG("%s, %g, %g, %s", store, start, end, calendars);
	const char *p = obj_new("NSPredicate");
	obj_set_num(p, "startDate", start);
	obj_set_num(p, "endDate", end);
	obj_set(p, "calendars", parse(calendars));
	return ret_str(p);
}

/* The saved events that overlap the predicate's dates, in its calendars (all when null). */
char *UP_EKEventStore_eventsMatchingPredicate_(const char *store, const char *predicate)
{
	LOG("%s, %s", store, predicate);
	double start = obj_num(predicate, "startDate", 0), end = obj_num(predicate, "endDate", 0);
	cJSON *cals = obj_get(predicate, "calendars"), *out = cJSON_CreateArray(), *x, *c;
	cJSON_ArrayForEach(x, obj_get(store, "items")) {
		const char *ev = x->valuestring, *cal = obj_str(ev, "calendar");
		int in = !cJSON_IsArray(cals);
		cJSON_ArrayForEach(c, cals)
			in |= ref_handle(c) && cal && strcmp(ref_handle(c), cal) == 0;
		if (in && strcmp(obj_class(ev), "EKEvent") == 0 && obj_num(ev, "startDate", 0) < end && obj_num(ev, "endDate", 0) > start)
			cJSON_AddItemToArray(out, ref_json(ev));
	}
	return ret_json(out);
}

/* ---- CoreLocation ---- */

static int services_on(void) { return !cJSON_IsFalse(cJSON_GetObjectItemCaseSensitive(seed_get("privacy"), "locationServices")); }

int UP_CLLocationManager_locationServicesEnabled(void) { LOG(""); return services_on(); }
int UP_CLLocationManager_significantLocationChangeMonitoringAvailable(void) { LOG(""); return 1; }

PROP_STR(CLLocationManager, delegate)
SET_NUM(CLLocationManager, double, desiredAccuracy)
SET_NUM(CLLocationManager, double, distanceFilter)

char *UP_CLLocation_alloc_initWithLatitude_longitude_(const char *cls, double latitude, double longitude)
{
	LOG("%s, %g, %g", cls, latitude, longitude);
	const char *h = obj_new(cls);
	obj_set_num(h, "latitude", latitude);
	obj_set_num(h, "longitude", longitude);
	return ret_str(h);
}

char *UP_CLLocation_get_coordinate(const char *h)
{
	LOG("%s", h);
	cJSON *c = cJSON_CreateObject();
	cJSON_AddStringToObject(c, "__struct", "CLLocationCoordinate2D");
	cJSON_AddNumberToObject(c, "latitude", obj_num(h, "latitude", 0));
	cJSON_AddNumberToObject(c, "longitude", obj_num(h, "longitude", 0));
	return ret_json(c);
}

/* Reports where the device is to the manager's delegate, or fails: denied when location services
 * are off (kCLErrorDenied 1), location unknown without a fix (kCLErrorLocationUnknown 0). */
static void report_location(const char *manager)
{
	const char *delegate = obj_str(manager, "delegate");
	cJSON *at = seed_get("location"), *args = cJSON_CreateObject();
	cJSON_AddStringToObject(args, "manager", manager);
	if (!services_on() || !cJSON_IsObject(at)) {
		int code = services_on() ? 0 : 1;
		char text[96];
		snprintf(text, sizeof text, "The operation couldn't be completed. (kCLErrorDomain error %d.)", code);
		cJSON_AddStringToObject(args, "error", error_new("kCLErrorDomain", code, text));
		handler_call_void(delegate, "locationManager_didFailWithError_", args);
		return;
	}
	const char *loc = obj_new("CLLocation");
	obj_set_num(loc, "latitude", json_num(at, "latitude", 0));
	obj_set_num(loc, "longitude", json_num(at, "longitude", 0));
	cJSON *locations = cJSON_CreateArray();
	cJSON_AddItemToArray(locations, ref_json(loc));
	cJSON_AddItemToObject(args, "locations", locations);
	handler_call_void(delegate, "locationManager_didUpdateLocations_", args);
}

void UP_CLLocationManager_startUpdatingLocation(const char *h)
{
	LOG("%s", h);
	obj_set_num(h, "updatingLocation", 1);
	report_location(h);
}

void UP_CLLocationManager_stopUpdatingLocation(const char *h)
{
	LOG("%s", h);
	obj_set_num(h, "updatingLocation", 0);
}

void UP_CLLocationManager_startMonitoringSignificantLocationChanges(const char *h)
{
	LOG("%s", h);
	obj_set_num(h, "monitoringSignificantLocationChanges", 1);
	report_location(h);
}

/* Events from outside the device (regions, beacons, heading...) come through Stub_fire. */
HANDLER(CLLocationManagerDelegate, locationManager_didChangeAuthorizationStatus_)
HANDLER(CLLocationManagerDelegate, locationManager_didDetermineState_forRegion_)
HANDLER(CLLocationManagerDelegate, locationManager_didEnterRegion_)
HANDLER(CLLocationManagerDelegate, locationManager_didExitRegion_)
HANDLER(CLLocationManagerDelegate, locationManager_didFailWithError_)
HANDLER(CLLocationManagerDelegate, locationManager_didFinishDeferredUpdatesWithError_)
HANDLER(CLLocationManagerDelegate, locationManager_didRangeBeacons_inRegion_)
HANDLER(CLLocationManagerDelegate, locationManager_didStartMonitoringForRegion_)
HANDLER(CLLocationManagerDelegate, locationManager_didUpdateHeading_)
HANDLER(CLLocationManagerDelegate, locationManager_didUpdateLocations_)
HANDLER(CLLocationManagerDelegate, locationManager_monitoringDidFailForRegion_withError_)
HANDLER(CLLocationManagerDelegate, locationManager_rangingBeaconsDidFailForRegion_withError_)
HANDLER(CLLocationManagerDelegate, locationManagerDidPauseLocationUpdates_)
HANDLER(CLLocationManagerDelegate, locationManagerDidResumeLocationUpdates_)
HANDLER(CLLocationManagerDelegate, locationManagerShouldDisplayHeadingCalibration_)

/* Great-circle distance in km. */
static double distance(double lat1, double lon1, double lat2, double lon2)
{
	double r = M_PI / 180, a = sin((lat2 - lat1) * r / 2), b = sin((lon2 - lon1) * r / 2);
	return 2 * 6371 * asin(sqrt(a * a + cos(lat1 * r) * cos(lat2 * r) * b * b));
}

/* The nearest known place within 50 km, else kCLErrorGeocodeFoundNoResult (8). */
void UP_CLGeocoder_reverseGeocodeLocation_completionHandler_(const char *h, const char *location, const char *key)
{
	LOG("%s, %s, %s", h, location, key);
	double lat = obj_num(location, "latitude", 0), lon = obj_num(location, "longitude", 0), best = 50;
	cJSON *places = obj_exists(location) ? seed_get("places") : NULL, *found = NULL, *place, *args = cJSON_CreateObject();
	cJSON_ArrayForEach(place, places) {
		double d = distance(lat, lon, json_num(place, "latitude", 0), json_num(place, "longitude", 0));
		if (d <= best) {
			best = d;
			found = place;
		}
	}
	if (found) {
		const char *pm = obj_new("CLPlacemark");
		obj_set_str(pm, "name", json_str(found, "name"));
		obj_set(pm, "addressDictionary", cJSON_Duplicate(cJSON_GetObjectItemCaseSensitive(found, "address"), 1));
		cJSON *list = cJSON_CreateArray();
		cJSON_AddItemToArray(list, ref_json(pm));
		cJSON_AddItemToObject(args, "placemark", list);
		cJSON_AddNullToObject(args, "error");
	} else {
		cJSON_AddNullToObject(args, "placemark");
		cJSON_AddStringToObject(args, "error", error_new("kCLErrorDomain", 8, "The operation couldn't be completed. (kCLErrorDomain error 8.)"));
	}
	cb_call_void(key, args);
}

char *UP_CLPlacemark_get_name(const char *h) { LOG("%s", h); return ret_str(obj_str(h, "name")); }

char *UP_CLPlacemark_get_addressDictionary(const char *h)
{
	LOG("%s", h);
	cJSON *v = obj_get(h, "addressDictionary");
	return v ? cJSON_PrintUnformatted(v) : strdup("null");
}
