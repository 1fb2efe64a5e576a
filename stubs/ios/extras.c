/* Stands in for the iOS device's Foundation extras (NSUserDefaults, NSUbiquitousKeyValueStore,
 * NSFileManager, NSKeyedArchiver), AssetsLibrary, MobileCoreServices (UTType) and UIKit's
 * UIPasteboard and UIDocumentInteractionController.
 * Seeds (Stub_seed):
 *   "ubiquityIdentityToken": the signed-in iCloud account's token, any JSON value (null or unset:
 *       no account).
 *   "photoLibrary": {"denied":bool, "groups":[{"ALAssetsGroupPropertyName":"Camera Roll",
 *       "ALAssetsGroupPropertyType":16, "ALAssetsGroupPropertyPersistentID":"1"}, ...]}: the
 *       albums, with any other ALAssetsGroupProperty* values; "denied" when the user refused
 *       access. */
#include <stdio.h>
#include <strings.h>
#include "stub.h"

char *UP_NSURL_alloc_initWithString_(const char *cls, const char *str);

int UP_CoreExtrasXT_init(void) { LOG(""); return 1; }

/* ---- NSUserDefaults, NSUbiquitousKeyValueStore: the pairs are kept under "values" ---- */

static cJSON *values(const char *h)
{
	if (obj_get(h, "values") == NULL)
		obj_set(h, "values", cJSON_CreateObject());
	return obj_get(h, "values");
}

/* Stores v (taken) under key; NULL or JSON null removes the key. */
static void put(const char *h, const char *key, cJSON *v)
{
	cJSON *vals = values(h);
	cJSON_DeleteItemFromObjectCaseSensitive(vals, key);
	if (vals && key && v && !cJSON_IsNull(v))
		cJSON_AddItemToObject(vals, key, v);
	else
		cJSON_Delete(v);
}

static char *get(const char *h, const char *key)
{
	cJSON *v = key ? cJSON_GetObjectItemCaseSensitive(values(h), key) : NULL;
	return v ? cJSON_PrintUnformatted(v) : NULL;
}

char *UP_NSUserDefaults_standardUserDefaults(void) { LOG(""); return ret_str(obj_single("NSUserDefaults")); }
char *UP_NSUserDefaults_objectForKey_(const char *h, const char *key) { LOG("%s, %s", h, key); return get(h, key); }
void UP_NSUserDefaults_removeObjectForKey_(const char *h, const char *key) { LOG("%s, %s", h, key); put(h, key, NULL); }
void UP_NSUserDefaults_setDouble_forKey_(const char *h, double v, const char *key) { LOG("%s, %g, %s", h, v, key); put(h, key, cJSON_CreateNumber(v)); }
void UP_NSUserDefaults_setInteger_forKey_(const char *h, int v, const char *key) { LOG("%s, %d, %s", h, v, key); put(h, key, cJSON_CreateNumber(v)); }
void UP_NSUserDefaults_setObject_forKey_(const char *h, const char *v, const char *key) { LOG("%s, %s, %s", h, v, key); put(h, key, parse(v)); }

char *UP_NSUbiquitousKeyValueStore_defaultStore(void) { LOG(""); return ret_str(obj_single("NSUbiquitousKeyValueStore")); }
char *UP_NSUbiquitousKeyValueStore_objectForKey_(const char *h, const char *key) { LOG("%s, %s", h, key); return get(h, key); }
void UP_NSUbiquitousKeyValueStore_removeObjectForKey_(const char *h, const char *key) { LOG("%s, %s", h, key); put(h, key, NULL); }
void UP_NSUbiquitousKeyValueStore_setDouble_forKey_(const char *h, double v, const char *key) { LOG("%s, %g, %s", h, v, key); put(h, key, cJSON_CreateNumber(v)); }
void UP_NSUbiquitousKeyValueStore_setString_forKey_(const char *h, const char *v, const char *key) { LOG("%s, %s, %s", h, v, key); put(h, key, v ? cJSON_CreateString(v) : NULL); }
int UP_NSUbiquitousKeyValueStore_synchronize(const char *h) { LOG("%s", h); return obj_exists(h); }

/* Kept as its digits: a double would lose the low bits of a 64-bit value. */
void UP_NSUbiquitousKeyValueStore_setLongLong_forKey_(const char *h, int64_t v, const char *key)
{
	LOG("%s, %lld, %s", h, (long long)v, key);
	char digits[24];
	snprintf(digits, sizeof digits, "%lld", (long long)v);
	put(h, key, cJSON_CreateRaw(digits));
}

char *UP_NSUbiquitousKeyValueStore_dictionaryRepresentation(const char *h)
{
	LOG("%s", h);
	return cJSON_PrintUnformatted(values(h));
}

/* ---- NSFileManager, NSKeyedArchiver ---- */

char *UP_NSFileManager_defaultManager(void) { LOG(""); return ret_str(obj_single("NSFileManager")); }

char *UP_NSFileManager_ubiquityIdentityToken(const char *h)
{
	LOG("%s", h);
	cJSON *token = seed_get("ubiquityIdentityToken");
	return (token && !cJSON_IsNull(token)) ? cJSON_PrintUnformatted(token) : NULL;
}

/* The archive is the keyed archive's text form: {"$archiver":"NSKeyedArchiver","$top":{"root":...}}. */
char *UP_NSKeyedArchiver_archivedDataWithRootObject_(const char *root)
{
	LOG("%s", root);
	cJSON *archive = cJSON_CreateObject(), *top = cJSON_CreateObject();
	cJSON *v = parse(root);
	cJSON_AddStringToObject(archive, "$archiver", "NSKeyedArchiver");
	cJSON_AddItemToObject(top, "root", v ? v : cJSON_CreateNull());
	cJSON_AddItemToObject(archive, "$top", top);
	char *text = ret_json(archive);
	const char *data = obj_new("NSData");
	obj_set_data(data, text, strlen(text));
	free(text);
	return ret_str(data);
}

/* ---- AssetsLibrary: the albums seeded as "photoLibrary"; a saved image becomes an ALAsset ---- */

static const char *library_denied(void)
{
	cJSON *denied = cJSON_GetObjectItemCaseSensitive(seed_get("photoLibrary"), "denied");
	return cJSON_IsTrue(denied) ? error_new("ALAssetsLibraryErrorDomain", -3311, "User denied access") : NULL;
}

void UP_ALAssetsLibrary_enumerateGroupsWithTypes_usingBlock_failureBlock_(const char *h, uint32_t types, const char *block, const char *failure)
{
	LOG("%s, %u, %s, %s", h, types, block, failure);
	const char *error = library_denied();
	if (error) {
		cJSON *args = cJSON_CreateObject();
		cJSON_AddStringToObject(args, "error", error);
		cb_call_void(failure, args);
		return;
	}
	cJSON *group;
	cJSON_ArrayForEach(group, cJSON_GetObjectItemCaseSensitive(seed_get("photoLibrary"), "groups")) {
		cJSON *type = cJSON_GetObjectItemCaseSensitive(group, "ALAssetsGroupPropertyType");
		if (cJSON_IsNumber(type) && ((uint32_t)type->valuedouble & types)) {
			const char *g = obj_new("ALAssetsGroup");
			obj_set(g, "properties", cJSON_Duplicate(group, 1));
			cJSON *args = cJSON_CreateObject();
			cJSON_AddStringToObject(args, "group", g);
			cJSON_AddFalseToObject(args, "stop");
			cb_call_void(block, args);
		}
	}
	cJSON *end = cJSON_CreateObject();
	cJSON_AddNullToObject(end, "group");
	cJSON_AddFalseToObject(end, "stop");
	cb_call_void(block, end);
}

char *UP_ALAssetsGroup_valueForProperty_(const char *h, const char *property)
{
	LOG("%s, %s", h, property);
	cJSON *v = property ? cJSON_GetObjectItemCaseSensitive(obj_get(h, "properties"), property) : NULL;
	return v ? cJSON_PrintUnformatted(v) : NULL;
}

/* Only JPEG and PNG data is an image; anything else fails with ALAssetsLibraryWriteInvalidDataError. */
void UP_ALAssetsLibrary_writeImageDataToSavedPhotosAlbum_metadata_completionBlock_(const char *h, const char *imageData, const char *metadata, const char *block)
{
	LOG("%s, %s, %s, %s", h, imageData, metadata, block);
	size_t len;
	const unsigned char *d = obj_data(imageData, &len);
	const char *ext = (len > 3 && d[0] == 0xFF && d[1] == 0xD8) ? "JPG" : (len > 4 && !memcmp(d, "\x89PNG", 4)) ? "PNG" : NULL;
	const char *error = library_denied();
	cJSON *args = cJSON_CreateObject();
	if (error == NULL && ext == NULL)
		error = error_new("ALAssetsLibraryErrorDomain", -3302, "Invalid image data");
	if (error) {
		cJSON_AddNullToObject(args, "assetURL");
		cJSON_AddStringToObject(args, "error", error);
	} else {
		const char *asset = obj_new("ALAsset");
		obj_set_data(asset, d, len);
		obj_set(asset, "metadata", parse(metadata));
		char url[96];
		snprintf(url, sizeof url, "assets-library://asset/asset.%s?id=%s&ext=%s", ext, asset, ext);
		char *u = UP_NSURL_alloc_initWithString_("NSURL", url);
		cJSON_AddStringToObject(args, "assetURL", u);
		cJSON_AddNullToObject(args, "error");
		free(u);
	}
	cb_call_void(block, args);
}

/* ---- MobileCoreServices: the types the device knows ---- */

static const char *types[][3] = { /* UTI, MIME type, file extension */
	{ "public.jpeg", "image/jpeg", "jpeg" }, { "public.png", "image/png", "png" },
	{ "public.plain-text", "text/plain", "txt" }, { "com.adobe.pdf", "application/pdf", "pdf" },
	{ "public.html", "text/html", "html" }, { "public.mpeg-4", "video/mp4", "mp4" }, { NULL } };

static int type_row(int column, const char *value)
{
	for (int i = 0; value && types[i][0]; i++)
		if (strcasecmp(types[i][column], value) == 0)
			return i;
	return -1;
}

char *UP_UTType_UTTypeCopyPreferredTagWithClass(const char *uti, const char *tagClass)
{
	LOG("%s, %s", uti, tagClass);
	int row = type_row(0, uti);
	int column = tagClass == NULL ? 0 : !strcmp(tagClass, "public.mime-type") ? 1 : !strcmp(tagClass, "public.filename-extension") ? 2 : 0;
	return (row < 0 || column == 0) ? NULL : strdup(types[row][column]);
}

/* ---- UIPasteboard ---- */

char *UP_UIPasteboard_generalPasteboard(void) { LOG(""); return ret_str(obj_single("UIPasteboard")); }
PROP_STR(UIPasteboard, string)

/* ---- UIDocumentInteractionController: the UTI comes from the file's extension until set; the
 * Open In menu shows when the device has apps for that type (every type above) ---- */

SET_STR(UIDocumentInteractionController, UTI)
PROP_STR(UIDocumentInteractionController, delegate)
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionController_didEndSendingToApplication_)
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionController_willBeginSendingToApplication_)
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionControllerDidDismissOpenInMenu_)
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionControllerDidDismissOptionsMenu_)
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionControllerDidEndPreview_)
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionControllerRectForPreview_)
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionControllerViewControllerForPreview_)
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionControllerViewForPreview_)
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionControllerWillBeginPreview_)
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionControllerWillPresentOpenInMenu_)
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionControllerWillPresentOptionsMenu_)

char *UP_UIDocumentInteractionController_interactionControllerWithURL_(const char *url)
{
	LOG("%s", url);
	const char *h = obj_new("UIDocumentInteractionController");
	obj_set_str(h, "URL", url);
	const char *path = obj_str(url, "path"), *dot = path ? strrchr(path, '.') : NULL;
	int row = dot ? type_row(2, dot + 1) : -1;
	obj_set_str(h, "UTI", row < 0 ? NULL : types[row][0]);
	return ret_str(h);
}

void UP_UIDocumentInteractionController_set_annotation(const char *h, const char *v)
{
	LOG("%s, %s", h, v);
	obj_set(h, "annotation", parse(v));
}

int UP_UIDocumentInteractionController_presentOpenInMenuFromRect_inView_animated_(const char *h, const char *rect, const char *view, int animated)
{
	LOG("%s, %s, %s, %d", h, rect, view, animated);
	if (type_row(0, obj_str(h, "UTI")) < 0)
		return 0;
	cJSON *args = cJSON_CreateObject();
	cJSON_AddStringToObject(args, "controller", h);
	handler_call_void(obj_str(h, "delegate"), "documentInteractionControllerWillPresentOpenInMenu_", args);
	return 1;
}
