/* Stands in for the iOS device's Accounts, Social, MessageUI and UIActivityViewController.
 * Nothing reaches a network: the accounts are those a test seeded, a composed mail, message,
 * share or post is recorded on its object, and its result comes when a test raises it with
 * Stub_fire (the user's tap on the sheet): on the composer's delegate with its protocol selector,
 * or on the controller with the selector "completionHandler". An SLRequest is answered locally.
 *
 * Seeds (Stub_seed):
 *  "accounts": {"<account type id>": {"granted": bool, "accounts": [{"username": s, "oauthToken": s}]}}
 *     the accounts set up in Settings, and whether the user allows this app to use them.
 *  "messaging": {"mail": bool, "text": bool}: a mail account is set up / the device sends texts. */
#include <stdio.h>
#include "stub.h"

/* The services the system knows: Social's service type, Accounts' type id, its description. */
static const char *services[][3] = {
	{ "com.apple.social.twitter", "com.apple.twitter", "Twitter" },
	{ "com.apple.social.facebook", "com.apple.facebook", "Facebook" },
	{ "com.apple.social.sinaweibo", "com.apple.sinaweibo", "Sina Weibo" },
	{ "com.apple.social.tencentweibo", "com.apple.tencentweibo", "Tencent Weibo" },
};
#define NSERVICES (int)(sizeof services / sizeof services[0])

/* The row of a service type (col 0) or an account type id (col 1), or -1. */
static int service(int col, const char *name)
{
	for (int i = 0; name && i < NSERVICES; i++)
		if (strcmp(services[i][col], name) == 0)
			return i;
	return -1;
}

/* The one object of a class whose value key equals v, made with that value on first use. */
static const char *find_or_new(const char *cls, const char *key, const char *v)
{
	const char *h;
	for (int i = 0; (h = obj_nth(cls, i)) != NULL; i++)
		if (obj_str(h, key) && strcmp(obj_str(h, key), v) == 0)
			return h;
	h = obj_new(cls);
	obj_set_str(h, key, v);
	return h;
}

static int seeded_true(const char *kind, const char *key)
{
	return cJSON_IsTrue(cJSON_GetObjectItemCaseSensitive(seed_get(kind), key));
}

/* The seeded entry of an account type (by its handle). */
static cJSON *type_seed(const char *type)
{
	const char *id = obj_str(type, "identifier");
	return id ? cJSON_GetObjectItemCaseSensitive(seed_get("accounts"), id) : NULL;
}

static void append(const char *h, const char *key, cJSON *v)
{
	if (!cJSON_IsArray(obj_get(h, key)))
		obj_set(h, key, cJSON_CreateArray());
	cJSON_AddItemToArray(obj_get(h, key), v);
}

int UP_SocialXT_init(void) { LOG(""); return 1; }

/* ---- Accounts ---- */

char *UP_ACAccountStore_accountTypeWithAccountTypeIdentifier_(const char *h, const char *id)
{
	LOG("%s, %s", h, id);
	int i = service(1, id);
	if (i < 0)
		return NULL;
	const char *type = find_or_new("ACAccountType", "identifier", id);
	obj_set_str(type, "accountTypeDescription", services[i][2]);
	return ret_str(type);
}

/* The user's answer is the seeded "granted"; the type remembers it, as the app's privacy setting. */
void UP_ACAccountStore_requestAccessToAccountsWithType_options_completion_(const char *h, const char *type, const char *options, const char *key)
{
	LOG("%s, %s, %s, %s", h, type, options, key);
	int granted = cJSON_IsTrue(cJSON_GetObjectItemCaseSensitive(type_seed(type), "granted"));
	obj_set_num(type, "accessGranted", granted);
	cJSON *args = cJSON_CreateObject();
	cJSON_AddBoolToObject(args, "granted", granted);
	if (granted)
		cJSON_AddNullToObject(args, "error");
	else /* ACErrorPermissionDenied */
		cJSON_AddStringToObject(args, "error", error_new("com.apple.accounts", 7, "Access to the accounts was denied."));
	cb_call_void(key, args);
}

/* The seeded accounts of the type, once the app was granted access; none before. */
char *UP_ACAccountStore_accountsWithAccountType_(const char *h, const char *type)
{
	LOG("%s, %s", h, type);
	cJSON *list = cJSON_CreateArray(), *a;
	if (!obj_num(type, "accessGranted", 0))
		return ret_json(list);
	cJSON_ArrayForEach(a, cJSON_GetObjectItemCaseSensitive(type_seed(type), "accounts")) {
		const char *user = cJSON_GetStringValue(cJSON_GetObjectItemCaseSensitive(a, "username"));
		char id[256];
		snprintf(id, sizeof id, "%s/%s", type, user ? user : "");
		const char *acc = find_or_new("ACAccount", "identifier", id);
		obj_set_str(acc, "username", user);
		obj_set_str(acc, "accountType", type);
		if (obj_str(acc, "credential") == NULL)
			obj_set_str(acc, "credential", obj_new("ACAccountCredential"));
		obj_set_str(obj_str(acc, "credential"), "oauthToken",
			cJSON_GetStringValue(cJSON_GetObjectItemCaseSensitive(a, "oauthToken")));
		cJSON_AddItemToArray(list, ref_json(acc));
	}
	return ret_json(list);
}

GET_STR(ACAccount, username)
GET_STR(ACAccount, credential)
GET_STR(ACAccountCredential, oauthToken)
GET_STR(ACAccountType, accountTypeDescription)

/* ---- MessageUI: the composers record what is set; the user's tap comes from Stub_fire ---- */

int UP_MFMailComposeViewController_canSendMail(void) { LOG(""); return seeded_true("messaging", "mail"); }
int UP_MFMessageComposeViewController_canSendText(void) { LOG(""); return seeded_true("messaging", "text"); }

void UP_MFMailComposeViewController_setSubject_(const char *h, const char *subject)
{
	LOG("%s, %s", h, subject);
	obj_set_str(h, "subject", subject);
}

void UP_MFMailComposeViewController_setToRecipients_(const char *h, const char *json)
{
	LOG("%s, %s", h, json);
	obj_set(h, "toRecipients", parse(json));
}

void UP_MFMailComposeViewController_setMessageBody_isHTML_(const char *h, const char *body, int isHTML)
{
	LOG("%s, %s, %d", h, body, isHTML);
	obj_set_str(h, "messageBody", body);
	obj_set(h, "isHTML", cJSON_CreateBool(isHTML));
}

/* An attachment with no data is dropped, as MFMailComposeViewController does. */
void UP_MFMailComposeViewController_addAttachmentData_mimeType_fileName_(const char *h, const char *data, const char *mime, const char *name)
{
	LOG("%s, %s, %s, %s", h, data, mime, name);
	if (!obj_exists(data))
		return;
	cJSON *a = cJSON_CreateObject();
	cJSON_AddItemToObject(a, "data", ref_json(data));
	cJSON_AddStringToObject(a, "mimeType", mime ? mime : "");
	cJSON_AddStringToObject(a, "fileName", name ? name : "");
	append(h, "attachments", a);
}

/* "" (nil) is kept as no delegate. */
void UP_MFMailComposeViewController_set_mailComposeDelegate(const char *h, const char *v)
{
	LOG("%s, %s", h, v);
	obj_set_str(h, "mailComposeDelegate", v && *v ? v : NULL);
}

void UP_MFMessageComposeViewController_set_messageComposeDelegate(const char *h, const char *v)
{
	LOG("%s, %s", h, v);
	obj_set_str(h, "messageComposeDelegate", v && *v ? v : NULL);
}

SET_STR(MFMessageComposeViewController, body)

void UP_MFMessageComposeViewController_set_recipients(const char *h, const char *json)
{
	LOG("%s, %s", h, json);
	obj_set(h, "recipients", parse(json));
}

HANDLER(MFMailComposeViewControllerDelegate, mailComposeController_didFinishWithResult_error_)
HANDLER(MFMessageComposeViewControllerDelegate, messageComposeViewController_didFinishWithResult_)

/* ---- UIActivityViewController ---- */

char *UP_UIActivityViewController_alloc_initWithActivityItems_applicationActivities_(const char *cls, const char *items, const char *activities)
{
	LOG("%s, %s, %s", cls, items, activities);
	const char *h = obj_new(cls);
	obj_set(h, "activityItems", parse(items));
	obj_set(h, "applicationActivities", parse(activities));
	return ret_str(h);
}

void UP_UIActivityViewController_set_excludedActivityTypes(const char *h, const char *json)
{
	LOG("%s, %s", h, json);
	obj_set(h, "excludedActivityTypes", parse(json));
}

/* A completion block is kept as the handler of the selector "completionHandler". */
#define COMPLETION(C) void UP_##C##_set_completionHandler(const char *h, const char *key) { \
	LOG("%s, %s", h, key); handler_set(h, "completionHandler", key); }
COMPLETION(UIActivityViewController)

/* ---- SLComposeViewController: available when an account of the service is set up ---- */

int UP_SLComposeViewController_isAvailableForServiceType_(const char *type)
{
	LOG("%s", type);
	int i = service(0, type);
	cJSON *s = i < 0 ? NULL : cJSON_GetObjectItemCaseSensitive(seed_get("accounts"), services[i][1]);
	return cJSON_GetArraySize(cJSON_GetObjectItemCaseSensitive(s, "accounts")) > 0;
}

char *UP_SLComposeViewController_composeViewControllerForServiceType_(const char *type)
{
	LOG("%s", type);
	if (service(0, type) < 0)
		return NULL;
	const char *h = obj_new("SLComposeViewController");
	obj_set_str(h, "serviceType", type);
	return ret_str(h);
}

int UP_SLComposeViewController_setInitialText_(const char *h, const char *text)
{
	LOG("%s, %s", h, text);
	obj_set_str(h, "initialText", text);
	return obj_exists(h);
}

int UP_SLComposeViewController_addImage_(const char *h, const char *image)
{
	LOG("%s, %s", h, image);
	if (!obj_exists(h) || !obj_exists(image))
		return 0;
	append(h, "images", ref_json(image));
	return 1;
}

int UP_SLComposeViewController_addURL_(const char *h, const char *url)
{
	LOG("%s, %s", h, url);
	if (!obj_exists(h) || !obj_exists(url))
		return 0;
	append(h, "urls", ref_json(url));
	return 1;
}

COMPLETION(SLComposeViewController)

/* ---- SLRequest: answered here, from what it was given ---- */

char *UP_SLRequest_requestForServiceType_requestMethod_URL_parameters_(const char *type, int method, const char *url, const char *params)
{
	LOG("%s, %d, %s, %s", type, method, url, params);
	if (service(0, type) < 0)
		return NULL;
	const char *h = obj_new("SLRequest");
	obj_set_str(h, "serviceType", type);
	obj_set_num(h, "requestMethod", method);
	obj_set_str(h, "URL", url);
	obj_set(h, "parameters", parse(params));
	return ret_str(h);
}

SET_STR(SLRequest, account)

/* No URL: an NSURLErrorDomain error. Otherwise the body echoes the request, with status 200 when
 * it carries an account of its own service, else 401 as the service's API answers. */
void UP_SLRequest_performRequestWithHandler_(const char *h, const char *key)
{
	LOG("%s, %s", h, key);
	static const char *methods[] = { "GET", "POST", "DELETE", "PUT" };
	const char *url = obj_str(h, "URL"), *acc = obj_str(h, "account");
	cJSON *args = cJSON_CreateObject();
	if (!obj_exists(url)) {
		cJSON_AddNullToObject(args, "responseData");
		cJSON_AddNullToObject(args, "urlResponse");
		cJSON_AddStringToObject(args, "error", error_new("NSURLErrorDomain", -1002, "unsupported URL"));
		cb_call_void(key, args);
		return;
	}
	int authorized = obj_exists(acc) && service(1, obj_str(obj_str(acc, "accountType"), "identifier")) == service(0, obj_str(h, "serviceType"));
	int method = (int)obj_num(h, "requestMethod", 0);
	cJSON *body = cJSON_CreateObject();
	cJSON_AddStringToObject(body, "method", method >= 0 && method < 4 ? methods[method] : "GET");
	cJSON_AddStringToObject(body, "url", obj_str(url, "absoluteString"));
	cJSON_AddItemToObject(body, "parameters", cJSON_Duplicate(obj_get(h, "parameters"), 1));
	cJSON_AddItemToObject(body, "user", authorized ? cJSON_CreateString(obj_str(acc, "username")) : cJSON_CreateNull());
	char *text = ret_json(body);
	const char *data = obj_new("NSData");
	obj_set_data(data, text, strlen(text));
	cJSON_AddStringToObject(args, "responseData", data);
	free(text);
	const char *resp = obj_new("NSHTTPURLResponse");
	obj_set_num(resp, "statusCode", authorized ? 200 : 401);
	obj_set_str(resp, "URL", url);
	cJSON_AddStringToObject(args, "urlResponse", resp);
	cJSON_AddNullToObject(args, "error");
	cb_call_void(key, args);
}
