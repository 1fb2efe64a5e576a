/* Stand-in for the iOS device: the object table, the callback dispatcher, the test exports
 * (Stub_fire, Stub_seed, Stub_setPaid) and the natives of the core: CoreXT, NSObject,
 * CFType, NSURL, NSURLRequest, NSData, NSError, NSNumberFormatter, NSNotificationCenter, CGImage,
 * UIDevice, UIView, UILabel, UIPickerView and UIImagePickerController.
 * A test may seed:
 *   "device"  {"userInterfaceIdiom":1,"model":"iPad"} the device itself (absent: an iPhone). */
#include <stdio.h>
#include <stdarg.h>
#include <math.h>
#include "stub.h"

typedef struct {
	char handle[24];
	char *cls;
	cJSON *vals;
	unsigned char *data;
	size_t len;
} Obj;

/* Each object stays where it was made, so its handle holds for the life of the stand-in. */
static Obj **objs = NULL;
static int nobjs = 0, capobjs = 0;
static cJSON *seeds = NULL;
static int paid = 0;
typedef char *(*Dispatch)(const char *key, const char *argsJson);
static Dispatch dispatcher = NULL;

void stub_log(const char *fn, const char *fmt, ...)
{
	va_list ap;
	va_start(ap, fmt);
	fprintf(stderr, "ios: %s(", fn);
	vfprintf(stderr, fmt, ap);
	fprintf(stderr, ")\n");
	va_end(ap);
}

static Obj *find(const char *h)
{
	if (h == NULL || strncmp(h, "0x", 2) != 0)
		return NULL;
	long i = strtol(h + 2, NULL, 16) - 1;
	return (i >= 0 && i < nobjs) ? objs[i] : NULL;
}

const char *obj_new(const char *cls)
{
	if (nobjs == capobjs) {
		capobjs = capobjs ? capobjs * 2 : 256;
		objs = realloc(objs, capobjs * sizeof(Obj *));
	}
	Obj *o = objs[nobjs++] = malloc(sizeof(Obj));
	snprintf(o->handle, sizeof o->handle, "0x%x", nobjs);
	o->cls = strdup(cls ? cls : "NSObject");
	o->vals = cJSON_CreateObject();
	o->data = NULL;
	o->len = 0;
	return o->handle;
}

int obj_exists(const char *h) { return find(h) != NULL; }

const char *obj_class(const char *h)
{
	Obj *o = find(h);
	return o ? o->cls : NULL;
}

cJSON *obj_get(const char *h, const char *key)
{
	Obj *o = find(h);
	return o ? cJSON_GetObjectItemCaseSensitive(o->vals, key) : NULL;
}

char *obj_json(const char *h, const char *key)
{
	cJSON *v = obj_get(h, key);
	return v ? cJSON_PrintUnformatted(v) : strdup("null");
}

void obj_set(const char *h, const char *key, cJSON *v)
{
	Obj *o = find(h);
	if (o == NULL) {
		cJSON_Delete(v);
		return;
	}
	if (v == NULL)
		v = cJSON_CreateNull();
	if (cJSON_GetObjectItemCaseSensitive(o->vals, key))
		cJSON_ReplaceItemInObjectCaseSensitive(o->vals, key, v);
	else
		cJSON_AddItemToObject(o->vals, key, v);
}

const char *json_str(const cJSON *o, const char *key)
{
	cJSON *v = cJSON_GetObjectItemCaseSensitive(o, key);
	return cJSON_IsString(v) ? v->valuestring : NULL;
}

double json_num(const cJSON *o, const char *key, double dflt)
{
	cJSON *v = cJSON_GetObjectItemCaseSensitive(o, key);
	return cJSON_IsNumber(v) ? v->valuedouble : dflt;
}

const char *obj_str(const char *h, const char *key)
{
	Obj *o = find(h);
	return o ? json_str(o->vals, key) : NULL;
}

double obj_num(const char *h, const char *key, double dflt)
{
	cJSON *v = obj_get(h, key);
	if (cJSON_IsNumber(v))
		return v->valuedouble;
	if (cJSON_IsBool(v))
		return cJSON_IsTrue(v);
	return dflt;
}

void obj_set_str(const char *h, const char *key, const char *v)
{
	obj_set(h, key, v ? cJSON_CreateString(v) : cJSON_CreateNull());
}

void obj_set_num(const char *h, const char *key, double v) { obj_set(h, key, cJSON_CreateNumber(v)); }

void obj_set_data(const char *h, const void *bytes, size_t len)
{
	Obj *o = find(h);
	if (o == NULL)
		return;
	free(o->data);
	o->data = malloc(len ? len : 1);
	if (len)
		memcpy(o->data, bytes, len);
	o->len = len;
}

const unsigned char *obj_data(const char *h, size_t *len)
{
	Obj *o = find(h);
	*len = o ? o->len : 0;
	return o ? o->data : NULL;
}

const char *obj_nth(const char *cls, int i)
{
	for (int k = 0; k < nobjs; k++)
		if (strcmp(objs[k]->cls, cls) == 0 && i-- == 0)
			return objs[k]->handle;
	return NULL;
}

const char *obj_single(const char *cls)
{
	const char *h = obj_nth(cls, 0);
	return h ? h : obj_new(cls);
}

char *ret_str(const char *s) { return s ? strdup(s) : NULL; }

char *ret_json(cJSON *v)
{
	char *s = cJSON_PrintUnformatted(v);
	cJSON_Delete(v);
	return s;
}

cJSON *ref_json(const char *h)
{
	Obj *o = find(h);
	if (o == NULL)
		return cJSON_CreateNull();
	cJSON *r = cJSON_CreateObject();
	cJSON_AddStringToObject(r, "__ref", o->handle);
	cJSON_AddStringToObject(r, "__class", o->cls);
	return r;
}

const char *ref_handle(const cJSON *v)
{
	if (cJSON_IsString(v))
		return v->valuestring;
	cJSON *r = cJSON_GetObjectItemCaseSensitive(v, "__ref");
	return cJSON_IsString(r) ? r->valuestring : NULL;
}

cJSON *parse(const char *json) { return json ? cJSON_Parse(json) : NULL; }

char *cb_call(const char *key, cJSON *args)
{
	char *result = NULL;
	if (dispatcher && key && *key) {
		char *text = cJSON_PrintUnformatted(args);
		result = dispatcher(key, text);
		free(text);
	}
	cJSON_Delete(args);
	return result;
}

void cb_call_void(const char *key, cJSON *args) { free(cb_call(key, args)); }

void handler_set(const char *h, const char *sel, const char *key)
{
	char name[256];
	snprintf(name, sizeof name, "handler:%s", sel);
	obj_set_str(h, name, key);
}

const char *handler_get(const char *h, const char *sel)
{
	char name[256];
	snprintf(name, sizeof name, "handler:%s", sel);
	return obj_str(h, name);
}

char *handler_call(const char *h, const char *sel, cJSON *args) { return cb_call(handler_get(h, sel), args); }

void handler_call_void(const char *h, const char *sel, cJSON *args) { free(handler_call(h, sel, args)); }

cJSON *seed_get(const char *kind) { return seeds ? cJSON_GetObjectItemCaseSensitive(seeds, kind) : NULL; }

int stub_paid(void) { return paid; }

const char *error_new(const char *domain, int code, const char *description)
{
	const char *e = obj_new("NSError");
	obj_set_str(e, "domain", domain);
	obj_set_num(e, "code", code);
	obj_set_str(e, "localizedDescription", description);
	return e;
}

/* ---- Test exports: events from outside the device, and data only the device holds. ---- */

static void picker_selected(const char *sel, cJSON *args);

char *Stub_fire(const char *h, const char *selector, const char *argsJson)
{
	LOG("%s, %s, %s", h, selector, argsJson);
	char sel[256];
	snprintf(sel, sizeof sel, "%s", selector);
	for (char *c = sel; *c; c++)
		if (*c == ':')
			*c = '_';
	cJSON *args = parse(argsJson);
	picker_selected(selector, args);
	size_t n = strlen(selector);
	if (n > 12 && strcmp(selector + n - 12, "Notification") == 0) { /* posted by the object, args as userInfo */
		notification_post(selector, h, args);
		return NULL;
	}
	return handler_call(h, sel, args ? args : cJSON_CreateObject());
}

void Stub_seed(const char *kind, const char *json)
{
	LOG("%s, %s", kind, json);
	if (seeds == NULL)
		seeds = cJSON_CreateObject();
	cJSON *v = parse(json);
	if (cJSON_GetObjectItemCaseSensitive(seeds, kind))
		cJSON_ReplaceItemInObjectCaseSensitive(seeds, kind, v ? v : cJSON_CreateNull());
	else
		cJSON_AddItemToObject(seeds, kind, v ? v : cJSON_CreateNull());
}

void Stub_setPaid(int value)
{
	LOG("%d", value);
	paid = value;
}

/* ---- CoreXT and the callback cache ---- */

void UP_CoreXT_init(void) { LOG(""); }
/* The trial stays in force: the watermark shows. */
int UP_isTrialActivated(void) { LOG(""); return 1; }
int UP_CoreXT_isBeta(void) { LOG(""); return 0; }

void UP_CallbackCache_init(Dispatch fn)
{
	LOG("%p", (void *)fn);
	dispatcher = fn;
}

/* ---- NSObject ---- */

char *UP_NSObject_alloc_init(const char *cls)
{
	LOG("%s", cls);
	return ret_str(obj_new(cls));
}

void UP_ProtocolBase_add_optionals(const char *h, const char *selectors)
{
	LOG("%s, %s", h, selectors);
	obj_set(h, "optionals", parse(selectors));
}

static const char *base_selectors[] = { "init", "class", "description", "respondsToSelector:", "valueForKey:", "setValue:forKey:", NULL };

static int is_base_selector(const char *sel)
{
	for (int i = 0; base_selectors[i]; i++)
		if (strcmp(base_selectors[i], sel) == 0)
			return 1;
	return 0;
}

/* An object answers the base selectors, the protocol methods it implements and its values. */
int UP_NSObject_respondsToSelector(const char *h, const char *sel)
{
	LOG("%s, %s", h, sel);
	if (!obj_exists(h) || sel == NULL)
		return 0;
	char name[256];
	snprintf(name, sizeof name, "%s", sel);
	for (char *c = name; *c; c++)
		if (*c == ':')
			*c = '_';
	cJSON *item;
	cJSON_ArrayForEach(item, obj_get(h, "optionals"))
		if (cJSON_IsString(item) && strcmp(item->valuestring, sel) == 0)
			return 1;
	return is_base_selector(sel) || handler_get(h, name) != NULL || obj_get(h, sel) != NULL;
}

/* The frameworks here are current: every class has the API the bindings ask about. */
int UP_NSObject_instancesRespondToSelector(const char *cls, const char *sel)
{
	LOG("%s, %s", cls, sel);
	return cls != NULL && sel != NULL && *sel;
}

void UP_NSObject_setValue_forKey_(const char *h, const char *valueJson, const char *key)
{
	LOG("%s, %s, %s", h, valueJson, key);
	obj_set(h, key, parse(valueJson));
}

char *UP_NSObject_valueForKey_(const char *h, const char *key)
{
	LOG("%s, %s", h, key);
	return obj_json(h, key);
}

/* ---- CFType: a value kept as its JSON ---- */

char *UP_CFType_jsonSerialize(const char *h)
{
	LOG("%s", h);
	return obj_json(h, "value");
}

char *UP_CFType_jsonDeserialize(const char *json)
{
	LOG("%s", json);
	cJSON *v = parse(json);
	if (v == NULL)
		return NULL;
	const char *h = obj_new("CFType");
	obj_set(h, "value", v);
	return ret_str(h);
}

/* ---- NSURL, NSURLRequest ---- */

static const char *url_new(const char *cls, const char *absolute)
{
	const char *h = obj_new(cls);
	obj_set_str(h, "absoluteString", absolute);
	const char *colon = strchr(absolute, ':');
	const char *slash = strchr(absolute, '/');
	const char *rest = absolute;
	if (colon && (slash == NULL || colon < slash)) {
		char *scheme = strndup(absolute, colon - absolute);
		obj_set_str(h, "scheme", scheme);
		free(scheme);
		rest = colon + 1;
	}
	if (strncmp(rest, "//", 2) == 0) {
		rest = strchr(rest + 2, '/');
		if (rest == NULL)
			rest = "";
	}
	char *path = strndup(rest, strcspn(rest, "?#"));
	size_t n = strlen(path);
	if (n > 1 && path[n - 1] == '/')
		path[n - 1] = 0;
	obj_set_str(h, "path", path);
	free(path);
	return h;
}

char *UP_NSURL_alloc_initFileURLWithPath_isDirectory_(const char *cls, const char *path, int isDir)
{
	LOG("%s, %s, %d", cls, path, isDir);
	if (path == NULL || *path == 0)
		return NULL;
	size_t n = strlen(path);
	char *abs = malloc(n + 16);
	sprintf(abs, "file://%s%s", path, (isDir && path[n - 1] != '/') ? "/" : "");
	const char *h = url_new(cls, abs);
	free(abs);
	return ret_str(h);
}

/* A string with characters that a URL may not hold gives nil, as NSURL does. */
char *UP_NSURL_alloc_initWithString_(const char *cls, const char *str)
{
	LOG("%s, %s", cls, str);
	if (str == NULL || strpbrk(str, " \"<>\\^`{|}") != NULL)
		return NULL;
	return ret_str(url_new(cls, str));
}

char *UP_NSURL_absoluteString(const char *h) { LOG("%s", h); return ret_str(obj_str(h, "absoluteString")); }
char *UP_NSURL_path(const char *h) { LOG("%s", h); return ret_str(obj_str(h, "path")); }
char *UP_NSURL_scheme(const char *h) { LOG("%s", h); return ret_str(obj_str(h, "scheme")); }

char *UP_NSURL_pathComponents(const char *h)
{
	LOG("%s", h);
	const char *path = obj_str(h, "path");
	cJSON *parts = cJSON_CreateArray();
	if (path && *path == '/')
		cJSON_AddItemToArray(parts, cJSON_CreateString("/"));
	char *copy = strdup(path ? path : "");
	for (char *p = strtok(copy, "/"); p; p = strtok(NULL, "/"))
		cJSON_AddItemToArray(parts, cJSON_CreateString(p));
	free(copy);
	return ret_json(parts);
}

char *UP_NSURLRequest_alloc_initWithURL_(const char *cls, const char *url)
{
	LOG("%s, %s", cls, url);
	const char *h = obj_new(cls);
	obj_set_str(h, "URL", url);
	return ret_str(h);
}

char *UP_NSURLRequest_URL(const char *h) { LOG("%s", h); return ret_str(obj_str(h, "URL")); }

/* ---- NSData ---- */

static char *data_from_file(const char *cls, const char *path)
{
	FILE *f = path ? fopen(path, "rb") : NULL;
	if (f == NULL)
		return NULL;
	size_t cap = 4096, len = 0, n;
	unsigned char *buf = malloc(cap);
	while ((n = fread(buf + len, 1, cap - len, f)) > 0) {
		len += n;
		if (len == cap)
			buf = realloc(buf, cap *= 2);
	}
	fclose(f);
	const char *h = obj_new(cls);
	obj_set_data(h, buf, len);
	free(buf);
	return ret_str(h);
}

char *UP_NSData_alloc_initWithContentsOfFile_(const char *cls, const char *path)
{
	LOG("%s, %s", cls, path);
	return data_from_file(cls, path);
}

/* Only file URLs: nothing reaches a network. */
char *UP_NSData_alloc_initWithContentsOfURL_(const char *cls, const char *url)
{
	LOG("%s, %s", cls, url);
	const char *scheme = obj_str(url, "scheme");
	if (scheme == NULL || strcmp(scheme, "file") != 0)
		return NULL;
	return data_from_file(cls, obj_str(url, "path"));
}

char *UP_NSData_fromByteArray(const unsigned char *bytes, int length)
{
	LOG("%p, %d", (void *)bytes, length);
	const char *h = obj_new("NSData");
	obj_set_data(h, bytes, length > 0 ? length : 0);
	return ret_str(h);
}

void UP_NSData_toByteArray(const char *h, unsigned char *out, int length)
{
	LOG("%s, %p, %d", h, (void *)out, length);
	size_t len;
	const unsigned char *d = obj_data(h, &len);
	if (d && length > 0)
		memcpy(out, d, len < (size_t)length ? len : (size_t)length);
}

uint32_t UP_NSData_length(const char *h)
{
	LOG("%s", h);
	size_t len;
	obj_data(h, &len);
	return (uint32_t)len;
}

int UP_NSData_writeToFile_atomically_(const char *h, const char *path, int atomically)
{
	LOG("%s, %s, %d", h, path, atomically);
	if (path == NULL || !obj_exists(h))
		return 0;
	size_t len;
	const unsigned char *d = obj_data(h, &len);
	char *tmp = malloc(strlen(path) + 8);
	sprintf(tmp, atomically ? "%s.tmp~" : "%s", path);
	FILE *f = fopen(tmp, "wb");
	int ok = f && fwrite(d ? (const void *)d : "", 1, len, f) == len;
	if (f)
		ok = (fclose(f) == 0) && ok;
	if (ok && atomically)
		ok = rename(tmp, path) == 0;
	free(tmp);
	return ok;
}

/* ---- NSError ---- */

int UP_NSError_code(const char *h) { LOG("%s", h); return (int)obj_num(h, "code", 0); }
char *UP_NSError_domain(const char *h) { LOG("%s", h); return ret_str(obj_str(h, "domain")); }
char *UP_NSError_localizedDescription(const char *h) { LOG("%s", h); return ret_str(obj_str(h, "localizedDescription")); }

/* ---- NSNumberFormatter: the styles of NSNumberFormatterStyle, in the formatter's locale ---- */

void UP_NSNumberFormatter_setLocale_(const char *h, const char *locale)
{
	LOG("%s, %s", h, locale);
	obj_set_str(h, "locale", locale);
}

void UP_NSNumberFormatter_setNumberStyle_(const char *h, uint32_t style)
{
	LOG("%s, %u", h, style);
	obj_set_num(h, "numberStyle", style);
}

/* Digits of a non-negative number with grouping every three and the given fraction digits. */
static void group_digits(char *out, double v, int frac, char sep, char point, int trim)
{
	char digits[64];
	snprintf(digits, sizeof digits, "%.*f", frac, v);
	char *dot = strchr(digits, '.');
	int intlen = dot ? (int)(dot - digits) : (int)strlen(digits);
	char *o = out;
	for (int i = 0; i < intlen; i++) {
		if (i > 0 && (intlen - i) % 3 == 0 && sep)
			*o++ = sep;
		*o++ = digits[i];
	}
	if (dot) {
		int end = (int)strlen(dot);
		while (trim && end > 1 && dot[end - 1] == '0')
			end--;
		if (end > 1) {
			*o++ = point;
			memcpy(o, dot + 1, end - 1);
			o += end - 1;
		}
	}
	*o = 0;
}

static const char *ones[] = { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten",
	"eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
static const char *tens[] = { "", "", "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };

static void spell(char *out, long long n)
{
	static const struct { long long v; const char *name; } big[] = { { 1000000000LL, "billion" }, { 1000000, "million" }, { 1000, "thousand" }, { 100, "hundred" } };
	for (int i = 0; i < 4; i++)
		if (n >= big[i].v) {
			spell(out, n / big[i].v);
			strcat(out, " ");
			strcat(out, big[i].name);
			if (n % big[i].v) {
				strcat(out, " ");
				spell(out, n % big[i].v);
			}
			return;
		}
	if (n < 20) {
		strcat(out, ones[n]);
	} else {
		strcat(out, tens[n / 10]);
		if (n % 10) {
			strcat(out, "-");
			strcat(out, ones[n % 10]);
		}
	}
}

char *UP_NSNumberFormatter_stringFromNumber_(const char *h, double number)
{
	LOG("%s, %g", h, number);
	const char *id = obj_str(obj_str(h, "locale"), "localeIdentifier");
	if (id == NULL)
		id = "en_US";
	int english = strncmp(id, "en", 2) == 0 || strncmp(id, "ja", 2) == 0 || strncmp(id, "zh", 2) == 0;
	char point = english ? '.' : ',', sep = english ? ',' : (strncmp(id, "fr", 2) == 0 ? ' ' : '.');
	const char *region = strchr(id, '_');
	region = region ? region + 1 : "";
	const char *symbol = !strcmp(region, "US") || !strcmp(region, "CA") || !strcmp(region, "AU") ? "$"
		: !strcmp(region, "GB") ? "£" : !strcmp(region, "JP") ? "¥" : "€";
	char num[128], out[512];
	double v = fabs(number);
	const char *sign = number < 0 ? "-" : "";
	switch ((int)obj_num(h, "numberStyle", 0)) {
	case 1: /* decimal */
		group_digits(num, v, 3, sep, point, 1);
		snprintf(out, sizeof out, "%s%s", sign, num);
		break;
	case 2: /* currency */
		group_digits(num, v, strcmp(symbol, "¥") ? 2 : 0, sep, point, 0);
		if (english)
			snprintf(out, sizeof out, "%s%s%s", sign, symbol, num);
		else
			snprintf(out, sizeof out, "%s%s %s", sign, num, symbol);
		break;
	case 3: /* percent */
		group_digits(num, v * 100, 0, sep, point, 0);
		snprintf(out, sizeof out, "%s%s%s%%", sign, num, english ? "" : " ");
		break;
	case 4: { /* scientific */
		int e = v == 0 ? 0 : (int)floor(log10(v));
		group_digits(num, v / pow(10, e), 6, 0, point, 1);
		snprintf(out, sizeof out, "%s%sE%d", sign, num, e);
		break;
	}
	case 5: /* spelled out */
		snprintf(out, sizeof out, "%s", number < 0 ? "minus " : "");
		spell(out, llround(v));
		break;
	default: /* no style */
		group_digits(num, v, 0, 0, point, 0);
		snprintf(out, sizeof out, "%s%s", sign, num);
	}
	return strdup(out);
}

/* ---- NSNotificationCenter, NSNotification ---- */

char *UP_NSNotificationCenter_defaultCenter(void) { LOG(""); return ret_str(obj_single("NSNotificationCenter")); }

char *UP_NSNotificationCenter_addObserverForName_object_(const char *h, const char *name, const char *obj, const char *block)
{
	LOG("%s, %s, %s, %s", h, name, obj, block);
	const char *o = obj_new("NSNotificationObserver");
	obj_set_str(o, "name", name);
	obj_set_str(o, "object", obj);
	obj_set_str(o, "block", block);
	return ret_str(o);
}

void UP_NSNotificationCenter_removeObserver_(const char *h, const char *observer)
{
	LOG("%s, %s", h, observer);
	obj_set_str(observer, "block", NULL);
}

char *UP_NSNotification_get_userInfo(const char *h)
{
	LOG("%s", h);
	return obj_json(h, "userInfo");
}

void notification_post(const char *name, const char *obj, cJSON *userInfo)
{
	const char *n = obj_new("NSNotification");
	obj_set_str(n, "name", name);
	obj_set_str(n, "object", obj);
	obj_set(n, "userInfo", userInfo ? userInfo : cJSON_CreateNull());
	const char *o;
	for (int i = 0; (o = obj_nth("NSNotificationObserver", i)) != NULL; i++) {
		const char *on = obj_str(o, "name"), *oo = obj_str(o, "object");
		if ((on == NULL || !strcmp(on, name)) && (oo == NULL || !*oo || (obj && !strcmp(oo, obj)))) {
			cJSON *args = cJSON_CreateObject();
			cJSON_AddStringToObject(args, "notification", n);
			cb_call_void(obj_str(o, "block"), args);
		}
	}
}

/* ---- CGImage: RGBA pixels, as Unity's Color32 lays them out ---- */

char *UP_CGImage_fromTexture2D(const unsigned char *pixels, int w, int h, float scale)
{
	LOG("%p, %d, %d, %g", (void *)pixels, w, h, scale);
	if (pixels == NULL || w <= 0 || h <= 0)
		return NULL;
	const char *img = obj_new("CGImage");
	obj_set_data(img, pixels, (size_t)w * h * 4);
	obj_set_num(img, "width", w);
	obj_set_num(img, "height", h);
	return ret_str(img);
}

uint32_t UP_CGImage_CGImageGetWidth(const char *img) { LOG("%s", img); return (uint32_t)obj_num(img, "width", 0); }
uint32_t UP_CGImage_CGImageGetHeight(const char *img) { LOG("%s", img); return (uint32_t)obj_num(img, "height", 0); }

/* Writes the image scaled to w x h after a turn by a multiple of 90 degrees, counter-clockwise. */
int UP_CGImage_toTexture2D(const char *img, unsigned char **data, int w, int h, float scale, float angle)
{
	LOG("%s, %p, %d, %d, %g, %g", img, (void *)data, w, h, scale, angle);
	size_t len;
	const unsigned char *src = obj_data(img, &len);
	int sw = (int)obj_num(img, "width", 0), sh = (int)obj_num(img, "height", 0);
	int turns = (((int)angle / 90) % 4 + 4) % 4;
	if (src == NULL || data == NULL || *data == NULL || w <= 0 || h <= 0)
		return 0;
	int rw = turns % 2 ? sh : sw, rh = turns % 2 ? sw : sh; /* the turned image's size */
	for (int y = 0; y < h; y++)
		for (int x = 0; x < w; x++) {
			int tx = x * rw / w, ty = y * rh / h, sx, sy;
			switch (turns) {
			case 1: sx = ty; sy = sh - 1 - tx; break;
			case 2: sx = sw - 1 - tx; sy = sh - 1 - ty; break;
			case 3: sx = sw - 1 - ty; sy = tx; break;
			default: sx = tx; sy = ty;
			}
			memcpy(*data + ((size_t)y * w + x) * 4, src + ((size_t)sy * sw + sx) * 4, 4);
		}
	return 1;
}

/* ---- UIDevice: an iPhone, unless a test seeded "device" ---- */

char *UP_UIDevice_currentDevice(void) { LOG(""); return ret_str(obj_single("UIDevice")); }

int UP_UIDevice_get_userInterfaceIdiom(const char *h)
{
	LOG("%s", h);
	return (int)json_num(seed_get("device"), "userInterfaceIdiom", 0);
}

char *UP_UIDevice_get_model(const char *h)
{
	LOG("%s", h);
	const char *model = json_str(seed_get("device"), "model");
	return strdup(model ? model : "iPhone");
}

/* ---- UIView, UILabel ---- */

char *UP_UIView_alloc_initWithFrame_(const char *cls, const char *frame)
{
	LOG("%s, %s", cls, frame);
	const char *h = obj_new(cls);
	obj_set(h, "frame", parse(frame));
	return ret_str(h);
}

SET_NUM(UILabel, int, numberOfLines)
SET_STR(UILabel, text)
SET_NUM(UILabel, int, textAlignment)
SET_STR(UILabel, textColor)

/* ---- UIPickerView: asks its data source; a tap on a row (Stub_fire) selects it ---- */

PROP_STR(UIPickerView, dataSource)
PROP_STR(UIPickerView, delegate)
HANDLER(UIPickerViewDataSource, numberOfComponentsInPickerView_)
HANDLER(UIPickerViewDataSource, pickerView_numberOfRowsInComponent_)
HANDLER(UIPickerViewDelegate, pickerView_didSelectRow_inComponent_)
HANDLER(UIPickerViewDelegate, pickerView_rowHeightForComponent_)
HANDLER(UIPickerViewDelegate, pickerView_widthForComponent_)
HANDLER(UIPickerViewDelegate, pickerView_titleForRow_forComponent_)
HANDLER(UIPickerViewDelegate, pickerView_viewForRow_forComponent_reusingView_)

int UP_UIPickerView_get_numberOfComponents(const char *h)
{
	LOG("%s", h);
	cJSON *args = cJSON_CreateObject();
	cJSON_AddStringToObject(args, "pickerView", h);
	char *answer = handler_call(obj_str(h, "dataSource"), "numberOfComponentsInPickerView_", args);
	int n = answer ? atoi(answer) : 0;
	free(answer);
	return n;
}

static void picker_selected(const char *sel, cJSON *args)
{
	if (strcmp(sel, "pickerView:didSelectRow:inComponent:") != 0)
		return;
	const char *picker = ref_handle(cJSON_GetObjectItemCaseSensitive(args, "pickerView"));
	cJSON *row = cJSON_GetObjectItemCaseSensitive(args, "row");
	cJSON *component = cJSON_GetObjectItemCaseSensitive(args, "component");
	if (obj_exists(picker) && cJSON_IsNumber(row) && cJSON_IsNumber(component)) {
		char key[32];
		snprintf(key, sizeof key, "selected:%d", component->valueint);
		obj_set_num(picker, key, row->valueint);
	}
}

int UP_UIPickerView_selectedRowInComponent_(const char *h, int component)
{
	LOG("%s, %d", h, component);
	char key[32];
	snprintf(key, sizeof key, "selected:%d", component);
	return (int)obj_num(h, key, 0);
}

/* ---- UIImagePickerController ---- */

SET_NUM(UIImagePickerController, uint32_t, cameraDevice)
SET_NUM(UIImagePickerController, uint32_t, sourceType)
PROP_STR(UIImagePickerController, delegate)
HANDLER(UIImagePickerControllerDelegate, imagePickerController_didFinishPickingMediaWithInfo_)
HANDLER(UIImagePickerControllerDelegate, imagePickerControllerDidCancel_)
