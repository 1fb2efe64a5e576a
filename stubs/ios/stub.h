/* Stand-in for the iOS device and its frameworks: the shared part of every C file here.
 * A table of objects (handle, class, values set on it), the callback dispatcher that the plug-in
 * registers, and helpers for the UP_* functions. Built into lib__Internal.so. */
#ifndef STUB_H
#define STUB_H

#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <cjson/cJSON.h>

/* One line to stderr for every call: "ios: <function>(<arguments>)". */
void stub_log(const char *fn, const char *fmt, ...);
#define LOG(...) stub_log(__func__, __VA_ARGS__)

/* Objects. A handle is "0x<n>"; NULL or "" is nil. obj_new returns a handle owned by the table. */
const char *obj_new(const char *cls);
int obj_exists(const char *h);
const char *obj_class(const char *h);
/* Values set on an object, by key (a borrowed cJSON, NULL when unset). obj_set takes v. */
cJSON *obj_get(const char *h, const char *key);
void obj_set(const char *h, const char *key, cJSON *v);
const char *obj_str(const char *h, const char *key);          /* NULL when unset */
char *obj_json(const char *h, const char *key);               /* malloc'd JSON text, "null" when unset */
double obj_num(const char *h, const char *key, double dflt);
void obj_set_str(const char *h, const char *key, const char *v);  /* NULL stores JSON null */
void obj_set_num(const char *h, const char *key, double v);
/* Bytes held by an object (NSData, images): obj_set_data copies them. */
void obj_set_data(const char *h, const void *bytes, size_t len);
const unsigned char *obj_data(const char *h, size_t *len);
/* The one object of a class (the default center, the current device...), made on first use. */
const char *obj_single(const char *cls);
/* The objects of a class, in order of making: the i-th one, or NULL past the end. */
const char *obj_nth(const char *cls, int i);

/* Returns to C#: a malloc'd copy (NULL stays NULL); ret_json prints and deletes v. */
char *ret_str(const char *s);
char *ret_json(cJSON *v);
/* {"__ref":h,"__class":class} or JSON null for nil. */
cJSON *ref_json(const char *h);
/* The handle in a serialized reference, or in a plain string; NULL otherwise. */
const char *ref_handle(const cJSON *v);
cJSON *parse(const char *json);  /* NULL for NULL or bad text */
/* A member of a JSON object: a string (NULL otherwise), a number (dflt otherwise). */
const char *json_str(const cJSON *o, const char *key);
double json_num(const cJSON *o, const char *key, double dflt);

/* Callbacks. cb_call deletes args and returns the C# answer (malloc'd, caller frees) or NULL. */
char *cb_call(const char *key, cJSON *args);
void cb_call_void(const char *key, cJSON *args);
/* A protocol handler key stored on an object for a selector written with '_' for ':'. */
void handler_set(const char *h, const char *sel, const char *key);
const char *handler_get(const char *h, const char *sel);
/* Calls the handler of the selector on the object (if any); deletes args. */
char *handler_call(const char *h, const char *sel, cJSON *args);
void handler_call_void(const char *h, const char *sel, cJSON *args);

/* Data only the device holds, as given by a test through Stub_seed(kind, json); NULL if none. */
cJSON *seed_get(const char *kind);
/* Whether a test's own Stub_setPaid(1) let purchases succeed. */
int stub_paid(void);

/* Posts a notification to the observers of its name (and object, or all objects). */
void notification_post(const char *name, const char *obj, cJSON *userInfo);
/* A new NSError handle with the values given. */
const char *error_new(const char *domain, int code, const char *description);

/* UP_<C>_set__<sel>_handler(handle, key) */
#define HANDLER(C, SEL) \
	void UP_##C##_set__##SEL##_handler(const char *h, const char *key) { \
		LOG("%s, %s", h, key); handler_set(h, #SEL, key); }
/* Stored properties, UP_<C>_get_<p> / UP_<C>_set_<p>. */
#define GET_STR(C, P) char *UP_##C##_get_##P(const char *h) { LOG("%s", h); return ret_str(obj_str(h, #P)); }
#define SET_STR(C, P) void UP_##C##_set_##P(const char *h, const char *v) { LOG("%s, %s", h, v); obj_set_str(h, #P, v); }
#define PROP_STR(C, P) GET_STR(C, P) SET_STR(C, P)
#define GET_NUM(C, T, P) T UP_##C##_get_##P(const char *h) { LOG("%s", h); return (T)obj_num(h, #P, 0); }
#define SET_NUM(C, T, P) void UP_##C##_set_##P(const char *h, T v) { LOG("%s, %g", h, (double)v); obj_set_num(h, #P, v); }
#define PROP_NUM(C, T, P) GET_NUM(C, T, P) SET_NUM(C, T, P)

#endif
