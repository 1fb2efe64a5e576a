/* Stand-in for the iOS device's StoreKit: the App Store, its payment queue and product page.
 * The App Store holds only what a test seeds; nothing reaches a network:
 *   Stub_seed("products", [{"productIdentifier":"coins","localizedTitle":"Coins","localizedDescription":"100 coins",
 *     "price":0.99,"priceLocale":"en_US","downloads":["level2"]}, ...])   the catalog ("downloads": hosted content ids).
 *     Without a catalog (or with one that is not an array) the store cannot be reached: requests, restores and
 *     product pages fail with SKErrorDomain 0.
 *   Stub_seed("restrictions", {"payments":true})   in-app purchases turned off in the device's settings.
 * The store answers unpaid: a payment ends Failed and restore finds nothing, unless a test's own Stub_setPaid(1). */
#include <stdio.h>
#include "stub.h"

char *UP_NSURL_alloc_initFileURLWithPath_isDirectory_(const char *cls, const char *path, int isDir);

/* DECIMAL, as .NET lays out a decimal. */
typedef struct {
	uint16_t reserved;
	uint8_t scale, sign;
	uint32_t hi;
	uint64_t lo;
} Decimal;

static int store_reachable(void) { return cJSON_IsArray(seed_get("products")); }

static const char *unreachable(void) { return error_new("SKErrorDomain", 0, "Cannot connect to iTunes Store"); }

static void add_item(const char *h, const char *key, cJSON *item)
{
	if (!cJSON_IsArray(obj_get(h, key)))
		obj_set(h, key, cJSON_CreateArray());
	cJSON_AddItemToArray(obj_get(h, key), item);
}

static cJSON *refs1(const char *h)
{
	cJSON *a = cJSON_CreateArray();
	cJSON_AddItemToArray(a, ref_json(h));
	return a;
}

/* Calls the selector's handler of every observer of the queue with {"queue", key: value}; deletes value. */
static void notify(const char *q, const char *sel, const char *key, cJSON *value)
{
	cJSON *observers = cJSON_Duplicate(obj_get(q, "observers"), 1), *o;
	cJSON_ArrayForEach(o, observers) {
		cJSON *args = cJSON_CreateObject();
		cJSON_AddStringToObject(args, "queue", q);
		if (key)
			cJSON_AddItemToObject(args, key, cJSON_Duplicate(value, 1));
		handler_call_void(o->valuestring, sel, args);
	}
	cJSON_Delete(observers);
	cJSON_Delete(value);
}

int UP_IAPXT_init(void) { LOG(""); return 1; }

/* ---- Products ---- */

char *UP_SKProductsRequest_alloc_initWithProductIdentifiers_(const char *cls, const char *ids)
{
	LOG("%s, %s", cls, ids);
	const char *h = obj_new(cls);
	obj_set(h, "productIdentifiers", parse(ids));
	return ret_str(h);
}

PROP_STR(SKProductsRequest, delegate)
PROP_STR(SKRequest, delegate)
HANDLER(SKRequestDelegate, request_didFailWithError_)
HANDLER(SKRequestDelegate, requestDidFinish_)
HANDLER(SKProductsRequestDelegate, productsRequest_didReceiveResponse_)

/* A new SKProduct with the catalog entry's values, its price locale an NSLocale. */
static const char *product_new(cJSON *entry)
{
	const char *out = obj_new("SKProduct");
	cJSON *item;
	cJSON_ArrayForEach(item, entry)
		obj_set(out, item->string, cJSON_Duplicate(item, 1));
	const char *locale = obj_new("NSLocale");
	obj_set_str(locale, "localeIdentifier", obj_str(out, "priceLocale"));
	obj_set_str(out, "priceLocale", locale);
	return out;
}

/* A request with product identifiers gets the catalog's products and the unknown ids as invalid. */
void UP_SKRequest_start(const char *h)
{
	LOG("%s", h);
	char del[24];
	snprintf(del, sizeof del, "%s", obj_str(h, "delegate") ? obj_str(h, "delegate") : "");
	cJSON *args = cJSON_CreateObject(), *id, *entry;
	cJSON_AddStringToObject(args, "request", h);
	if (!store_reachable()) {
		cJSON_AddStringToObject(args, "error", unreachable());
		handler_call_void(del, "request_didFailWithError_", args);
		return;
	}
	if (cJSON_IsArray(obj_get(h, "productIdentifiers"))) {
		cJSON *products = cJSON_CreateArray(), *invalid = cJSON_CreateArray();
		cJSON_ArrayForEach(id, obj_get(h, "productIdentifiers")) {
			cJSON_ArrayForEach(entry, seed_get("products"))
				if (cJSON_Compare(cJSON_GetObjectItemCaseSensitive(entry, "productIdentifier"), id, 1))
					break;
			if (entry) {
				cJSON_AddItemToArray(products, ref_json(product_new(entry)));
			} else {
				cJSON_AddItemToArray(invalid, cJSON_Duplicate(id, 1));
			}
		}
		const char *resp = obj_new("SKProductsResponse");
		obj_set(resp, "products", products);
		obj_set(resp, "invalidProductIdentifiers", invalid);
		cJSON *received = cJSON_Duplicate(args, 1);
		cJSON_AddStringToObject(received, "response", resp);
		handler_call_void(del, "productsRequest_didReceiveResponse_", received);
	}
	handler_call_void(del, "requestDidFinish_", args);
}

char *UP_SKProductsResponse_get_products(const char *h) { LOG("%s", h); return cJSON_PrintUnformatted(obj_get(h, "products")); }
char *UP_SKProductsResponse_get_invalidProductIdentifiers(const char *h) { LOG("%s", h); return cJSON_PrintUnformatted(obj_get(h, "invalidProductIdentifiers")); }

GET_STR(SKProduct, productIdentifier)
GET_STR(SKProduct, localizedTitle)
GET_STR(SKProduct, localizedDescription)
GET_STR(SKProduct, priceLocale)

/* The price's shortest decimal text, as digits and a scale. */
Decimal UP_SKProduct_get_price(const char *h)
{
	LOG("%s", h);
	char text[64];
	double v = obj_num(h, "price", 0);
	Decimal d = { 0, 0, v < 0 ? 0x80 : 0, 0, 0 };
	snprintf(text, sizeof text, "%.15g", v < 0 ? -v : v);
	for (char *c = text; *c; c++) {
		if (*c == '.')
			d.scale = strlen(c + 1);
		else
			d.lo = d.lo * 10 + (*c - '0');
	}
	return d;
}

/* ---- Payments ---- */

int UP_SKPaymentQueue_canMakePayments(void)
{
	LOG("");
	return !cJSON_IsTrue(cJSON_GetObjectItemCaseSensitive(seed_get("restrictions"), "payments"));
}

char *UP_SKPaymentQueue_defaultQueue(void) { LOG(""); return ret_str(obj_single("SKPaymentQueue")); }

char *UP_SKMutablePayment_paymentWithProduct_(const char *product)
{
	LOG("%s", product);
	if (!obj_exists(product))
		return NULL;
	const char *p = obj_new("SKMutablePayment");
	obj_set_str(p, "product", product);
	obj_set_str(p, "productIdentifier", obj_str(product, "productIdentifier"));
	obj_set_num(p, "quantity", 1);
	return ret_str(p);
}

GET_STR(SKPayment, productIdentifier)
GET_NUM(SKPayment, int, quantity)
GET_STR(SKMutablePayment, productIdentifier)
PROP_NUM(SKMutablePayment, int, quantity)

void UP_SKPaymentQueue_addTransactionObserver_(const char *q, const char *observer)
{
	LOG("%s, %s", q, observer);
	cJSON *item;
	cJSON_ArrayForEach(item, obj_get(q, "observers"))
		if (strcmp(item->valuestring, observer) == 0)
			return;
	if (obj_exists(observer))
		add_item(q, "observers", cJSON_CreateString(observer));
}

/* A new transaction of the payment in the queue, Purchasing. */
static const char *transaction_new(const char *q, const char *payment)
{
	const char *tx = obj_new("SKPaymentTransaction");
	obj_set_str(tx, "payment", payment);
	obj_set_num(tx, "transactionState", 0);
	obj_set(tx, "downloads", cJSON_CreateArray());
	add_item(q, "transactions", cJSON_CreateString(tx));
	return tx;
}

/* Purchased or Restored: a waiting download for each hosted content id of its product. */
static void transaction_paid(const char *tx, int state)
{
	obj_set_num(tx, "transactionState", state);
	cJSON *content = cJSON_Duplicate(obj_get(obj_str(obj_str(tx, "payment"), "product"), "downloads"), 1), *id;
	cJSON_ArrayForEach(id, content) {
		const char *d = obj_new("SKDownload");
		obj_set(d, "contentIdentifier", cJSON_Duplicate(id, 1));
		obj_set_num(d, "downloadState", 0);
		obj_set_num(d, "progress", 0);
		obj_set_str(d, "transaction", tx);
		add_item(tx, "downloads", ref_json(d));
	}
	cJSON_Delete(content);
}

/* Purchasing, then Failed: the store is not paid, unless a test's own Stub_setPaid(1). */
void UP_SKPaymentQueue_addPayment_(const char *q, const char *payment)
{
	LOG("%s, %s", q, payment);
	if (!obj_exists(payment))
		return;
	const char *tx = transaction_new(q, payment);
	notify(q, "paymentQueue_updatedTransactions_", "transactions", refs1(tx));
	if (stub_paid()) {
		transaction_paid(tx, 1);
		add_item(q, "purchased", cJSON_CreateString(tx));
	} else {
		obj_set_num(tx, "transactionState", 2);
		obj_set_str(tx, "error", error_new("SKErrorDomain", 2, "The payment was not made."));
	}
	notify(q, "paymentQueue_updatedTransactions_", "transactions", refs1(tx));
}

void UP_SKPaymentQueue_finishTransaction_(const char *q, const char *tx)
{
	LOG("%s, %s", q, tx);
	cJSON *list = obj_get(q, "transactions");
	for (int i = 0; i < cJSON_GetArraySize(list); i++)
		if (tx && strcmp(cJSON_GetArrayItem(list, i)->valuestring, tx) == 0) {
			cJSON_DeleteItemFromArray(list, i);
			notify(q, "paymentQueue_removedTransactions_", "transactions", refs1(tx));
			return;
		}
}

/* Unpaid, restore finds nothing; paid, each purchase comes back Restored. */
void UP_SKPaymentQueue_restoreCompletedTransactions(const char *q)
{
	LOG("%s", q);
	if (!store_reachable()) {
		notify(q, "paymentQueue_restoreCompletedTransactionsFailedWithError_", "error", cJSON_CreateString(unreachable()));
		return;
	}
	cJSON *purchased = stub_paid() ? cJSON_Duplicate(obj_get(q, "purchased"), 1) : NULL, *restored = cJSON_CreateArray(), *orig;
	cJSON_ArrayForEach(orig, purchased) {
		const char *tx = transaction_new(q, obj_str(orig->valuestring, "payment"));
		transaction_paid(tx, 3);
		obj_set_str(tx, "originalTransaction", orig->valuestring);
		cJSON_AddItemToArray(restored, ref_json(tx));
	}
	cJSON_Delete(purchased);
	if (cJSON_GetArraySize(restored))
		notify(q, "paymentQueue_updatedTransactions_", "transactions", restored);
	else
		cJSON_Delete(restored);
	notify(q, "paymentQueueRestoreCompletedTransactionsFinished_", NULL, NULL);
}

GET_NUM(SKPaymentTransaction, int, transactionState)
GET_STR(SKPaymentTransaction, payment)
GET_STR(SKPaymentTransaction, error)
GET_STR(SKPaymentTransaction, originalTransaction)

char *UP_SKPaymentTransaction_get_downloads(const char *h) { LOG("%s", h); return cJSON_PrintUnformatted(obj_get(h, "downloads")); }

HANDLER(SKPaymentTransactionObserver, paymentQueue_updatedTransactions_)
HANDLER(SKPaymentTransactionObserver, paymentQueue_removedTransactions_)
HANDLER(SKPaymentTransactionObserver, paymentQueue_updatedDownloads_)
HANDLER(SKPaymentTransactionObserver, paymentQueue_restoreCompletedTransactionsFailedWithError_)
HANDLER(SKPaymentTransactionObserver, paymentQueueRestoreCompletedTransactionsFinished_)

/* ---- Downloads: Active, then Finished into the app's caches ---- */

void UP_SKPaymentQueue_startDownloads_(const char *q, const char *downloads)
{
	LOG("%s, %s", q, downloads);
	cJSON *list = parse(downloads), *d, *refs = cJSON_CreateArray();
	cJSON_ArrayForEach(d, list)
		if (obj_exists(ref_handle(d))) {
			obj_set_num(ref_handle(d), "downloadState", 1);
			cJSON_AddItemToArray(refs, ref_json(ref_handle(d)));
		}
	notify(q, "paymentQueue_updatedDownloads_", "downloads", cJSON_Duplicate(refs, 1));
	cJSON_ArrayForEach(d, refs) {
		const char *h = ref_handle(d);
		char path[512];
		snprintf(path, sizeof path, "/var/mobile/Library/Caches/%s", obj_str(h, "contentIdentifier"));
		char *url = UP_NSURL_alloc_initFileURLWithPath_isDirectory_("NSURL", path, 1);
		obj_set_str(h, "contentURL", url);
		free(url);
		obj_set_num(h, "downloadState", 3);
		obj_set_num(h, "progress", 1);
	}
	cJSON_Delete(list);
	notify(q, "paymentQueue_updatedDownloads_", "downloads", refs);
}

GET_STR(SKDownload, contentIdentifier)
GET_STR(SKDownload, contentURL)
GET_NUM(SKDownload, int, downloadState)
GET_STR(SKDownload, error)
GET_NUM(SKDownload, float, progress)
GET_STR(SKDownload, transaction)

/* ---- The store product page: loads an item named by its "id"; the user's Done is a Stub_fire ---- */

PROP_STR(SKStoreProductViewController, delegate)
HANDLER(SKStoreProductViewControllerDelegate, productViewControllerDidFinish_)

void UP_SKStoreProductViewController_loadProductWithParameters_completionBlock_(const char *h, const char *parameters, const char *block)
{
	LOG("%s, %s, %s", h, parameters, block);
	obj_set(h, "parameters", parse(parameters));
	cJSON *id = cJSON_GetObjectItemCaseSensitive(obj_get(h, "parameters"), "id");
	int named = cJSON_IsNumber(id) || (cJSON_IsString(id) && *id->valuestring);
	cJSON *args = cJSON_CreateObject();
	cJSON_AddBoolToObject(args, "result", store_reachable() && named);
	if (!store_reachable())
		cJSON_AddStringToObject(args, "error", unreachable());
	else if (!named)
		cJSON_AddStringToObject(args, "error", error_new("SKErrorDomain", 5, "The product is not available."));
	else
		cJSON_AddNullToObject(args, "error");
	cb_call_void(block, args);
}
