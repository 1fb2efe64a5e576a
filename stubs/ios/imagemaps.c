/* Stands in for the iOS device's Core Image, OpenGL ES (EAGLContext) and MapKit frameworks.
 * A CIImage is a recipe, as on iOS: its pixels are those of the CGImage or UIImage it was made
 * from (RGBA rows, bottom row first, as CGImage keeps them), or its filter's output computed from
 * the filter's current inputs when it is rendered.
 * Seed "faces" (Stub_seed): {"<image handle>": [{"bounds":{"x":..,"y":..,"width":..,"height":..},
 *   "leftEyePosition":{"x":..,"y":..}, "rightEyePosition":{..}, "mouthPosition":{..},
 *   "faceAngle":n, "smile":b, "leftEyeClosed":b, "rightEyeClosed":b, "trackingID":n}, ...]}:
 * the faces a detector finds in that CIImage, or in the CGImage/UIImage it was made from.
 * Each key of a face may be left out: the feature then has no such value. */
#include <stdio.h>
#include <math.h>
#include "stub.h"

int UP_CoreImageXT_init(void) { LOG(""); return 1; }
int UP_MapsXT_init(void) { LOG(""); return 1; }

/* ---- Core Image ---- */

static unsigned char clamp255(double v) { return v < 0 ? 0 : v > 255 ? 255 : (unsigned char)(v + 0.5); }

static unsigned char *filter_output(const char *f, int *w, int *h);

/* The image's pixels (malloc'd, w * h * 4 bytes) and size. */
static unsigned char *image_pixels(const char *img, int *w, int *h)
{
	const char *filter = obj_str(img, "filter");
	if (filter)
		return filter_output(filter, w, h);
	const char *src = obj_str(img, "source");
	size_t len, n;
	const unsigned char *data = obj_data(src, &len);
	*w = (int)obj_num(src, "width", 0);
	*h = (int)obj_num(src, "height", 0);
	n = (size_t)*w * *h * 4;
	unsigned char *out = calloc(n + 1, 1);
	if (data && len >= n)
		memcpy(out, data, n);
	return out;
}

static const char *filter_names[] = { "CIColorInvert", "CIColorMonochrome", "CIVibrance", NULL };

/* Invert: 255 - c. Monochrome: the luminance tinted by inputColor (default 0.6, 0.45, 0.3),
 * mixed in by inputIntensity (default 1). Vibrance: colours pushed from their luminance by
 * inputAmount (default 0). No inputImage gives an empty image. */
static unsigned char *filter_output(const char *f, int *w, int *h)
{
	const char *in = ref_handle(obj_get(f, "inputImage"));
	if (!obj_exists(in)) {
		*w = *h = 0;
		return calloc(1, 1);
	}
	unsigned char *p = image_pixels(in, w, h);
	const char *name = obj_str(f, "name");
	const char *color = ref_handle(obj_get(f, "inputColor"));
	double tint[3] = { obj_num(color, "red", 0.6), obj_num(color, "green", 0.45), obj_num(color, "blue", 0.3) };
	double intensity = obj_num(f, "inputIntensity", 1), amount = obj_num(f, "inputAmount", 0);
	for (size_t i = 0; i < (size_t)*w * *h * 4; i += 4) {
		unsigned char *c = p + i;
		double lum = 0.2126 * c[0] + 0.7152 * c[1] + 0.0722 * c[2];
		for (int j = 0; j < 3; j++) {
			if (!strcmp(name, "CIColorInvert"))
				c[j] = 255 - c[j];
			else if (!strcmp(name, "CIColorMonochrome"))
				c[j] = clamp255(c[j] + (lum * tint[j] - c[j]) * intensity);
			else
				c[j] = clamp255(lum + (c[j] - lum) * (1 + amount));
		}
	}
	return p;
}

/* A filter and its output image, which follows the filter's inputs. */
static char *filter_new(const char *name)
{
	const char *f = obj_new("CIFilter");
	obj_set_str(f, "name", name);
	const char *out = obj_new("CIImage");
	obj_set_str(out, "filter", f);
	obj_set(f, "outputImage", ref_json(out));
	return ret_str(f);
}

char *UP_CIFilter_filterWithName_(const char *name)
{
	LOG("%s", name);
	for (int i = 0; name && filter_names[i]; i++)
		if (!strcmp(name, filter_names[i]))
			return filter_new(name);
	return NULL;
}

static char *image_new(const char *source)
{
	if (!obj_exists(source))
		return NULL;
	const char *img = obj_new("CIImage");
	obj_set_str(img, "source", source);
	return ret_str(img);
}

char *UP_CIImage_alloc_initWithCGImage_(const char *cls, const char *image) { LOG("%s, %s", cls, image); return image_new(image); }
char *UP_CIImage_alloc_initWithImage_(const char *cls, const char *image) { LOG("%s, %s", cls, image); return image_new(image); }

static cJSON *rect_json(double x, double y, double w, double h)
{
	cJSON *r = cJSON_CreateObject();
	cJSON_AddStringToObject(r, "__struct", "Rect");
	cJSON_AddNumberToObject(r, "x", x);
	cJSON_AddNumberToObject(r, "y", y);
	cJSON_AddNumberToObject(r, "width", w);
	cJSON_AddNumberToObject(r, "height", h);
	return r;
}

char *UP_CIImage_extent(const char *h)
{
	LOG("%s", h);
	int w, ht;
	free(image_pixels(h, &w, &ht));
	return ret_json(rect_json(0, 0, w, ht));
}

/* Enhancing (unless the options turn it off) gives a vibrance filter that lifts the colour as
 * far as the image lacks it: inputAmount = 1 - its mean saturation. */
char *UP_CIImage_autoAdjustmentFiltersWithOptions_(const char *h, const char *options)
{
	LOG("%s, %s", h, options);
	cJSON *opts = parse(options), *filters = cJSON_CreateArray();
	if (!cJSON_IsFalse(cJSON_GetObjectItemCaseSensitive(opts, "kCIImageAutoAdjustEnhance"))) {
		int w, ht;
		unsigned char *p = image_pixels(h, &w, &ht);
		double sat = 0;
		for (size_t i = 0; i < (size_t)w * ht * 4; i += 4) {
			int mx = p[i] > p[i + 1] ? p[i] : p[i + 1], mn = p[i] < p[i + 1] ? p[i] : p[i + 1];
			mx = mx > p[i + 2] ? mx : p[i + 2];
			mn = mn < p[i + 2] ? mn : p[i + 2];
			sat += mx ? (double)(mx - mn) / mx : 0;
		}
		free(p);
		char *f = filter_new("CIVibrance");
		obj_set_num(f, "inputAmount", 1 - (w > 0 && ht > 0 ? sat / (w * ht) : 0));
		cJSON_AddItemToArray(filters, ref_json(f));
		free(f);
	}
	cJSON_Delete(opts);
	return ret_json(filters);
}

char *UP_CIVector_alloc_initWithString_(const char *cls, const char *representation)
{
	LOG("%s, %s", cls, representation);
	const char *v = obj_new(cls);
	obj_set_str(v, "stringRepresentation", representation);
	return ret_str(v);
}

char *UP_CIColor_colorWithRed_green_blue_alpha_(float r, float g, float b, float a)
{
	LOG("%g, %g, %g, %g", r, g, b, a);
	const char *c = obj_new("CIColor");
	obj_set_num(c, "red", r);
	obj_set_num(c, "green", g);
	obj_set_num(c, "blue", b);
	obj_set_num(c, "alpha", a);
	return ret_str(c);
}

/* OpenGL ES 1, 2 and 3 exist; any other API gives nil. */
char *UP_EAGLContext_alloc_initWithAPI_(const char *cls, int api)
{
	LOG("%s, %d", cls, api);
	if (api < 1 || api > 3)
		return NULL;
	const char *c = obj_new(cls);
	obj_set_num(c, "API", api);
	return ret_str(c);
}

static char *context_new(const char *eagl, const char *options)
{
	const char *c = obj_new("CIContext");
	obj_set(c, "options", parse(options));
	obj_set_str(c, "EAGLContext", eagl);
	return ret_str(c);
}

char *UP_CIContext_contextWithOptions_(const char *options) { LOG("%s", options); return context_new(NULL, options); }

/* A context on an EAGLContext needs a real one. */
char *UP_CIContext_contextWithEAGLContext_options_(const char *eagl, const char *options)
{
	LOG("%s, %s", eagl, options);
	return obj_exists(eagl) ? context_new(eagl, options) : NULL;
}

/* Renders the part of the image inside the rect; nil when none of it is. */
char *UP_CIContext_createCGImage_fromRect_(const char *ctx, const char *image, const char *rect)
{
	LOG("%s, %s, %s", ctx, image, rect);
	if (!obj_exists(image))
		return NULL;
	cJSON *r = parse(rect);
	int w, h;
	unsigned char *p = image_pixels(image, &w, &h);
	int x0 = (int)cJSON_GetNumberValue(cJSON_GetObjectItemCaseSensitive(r, "x"));
	int y0 = (int)cJSON_GetNumberValue(cJSON_GetObjectItemCaseSensitive(r, "y"));
	int x1 = x0 + (int)cJSON_GetNumberValue(cJSON_GetObjectItemCaseSensitive(r, "width"));
	int y1 = y0 + (int)cJSON_GetNumberValue(cJSON_GetObjectItemCaseSensitive(r, "height"));
	cJSON_Delete(r);
	x0 = x0 < 0 ? 0 : x0;
	y0 = y0 < 0 ? 0 : y0;
	x1 = x1 > w ? w : x1;
	y1 = y1 > h ? h : y1;
	char *cg = NULL;
	if (x1 > x0 && y1 > y0) {
		int cw = x1 - x0, ch = y1 - y0;
		unsigned char *out = malloc((size_t)cw * ch * 4);
		for (int y = 0; y < ch; y++)
			memcpy(out + (size_t)y * cw * 4, p + ((size_t)(y0 + y) * w + x0) * 4, (size_t)cw * 4);
		const char *img = obj_new("CGImage");
		obj_set_data(img, out, (size_t)cw * ch * 4);
		obj_set_num(img, "width", cw);
		obj_set_num(img, "height", ch);
		cg = ret_str(img);
		free(out);
	}
	free(p);
	return cg;
}

/* Only face detectors exist here; CIDetectorTracking asks for tracking ids. */
char *UP_CIDetector_detectorOfType_context_options_(const char *type, const char *ctx, const char *options)
{
	LOG("%s, %s, %s", type, ctx, options);
	if (type == NULL || strcmp(type, "CIDetectorTypeFace"))
		return NULL;
	cJSON *opts = parse(options);
	const char *d = obj_new("CIDetector");
	obj_set_num(d, "tracking", cJSON_IsTrue(cJSON_GetObjectItemCaseSensitive(opts, "CIDetectorTracking")));
	cJSON_Delete(opts);
	return ret_str(d);
}

static void feature_struct(const char *f, const cJSON *face, const char *key, const char *has)
{
	cJSON *v = cJSON_Duplicate(cJSON_GetObjectItemCaseSensitive(face, key), 1);
	if (v)
		cJSON_AddStringToObject(v, "__struct", has ? "Vector2" : "Rect");
	else if (has)
		v = cJSON_Parse("{\"__struct\":\"Vector2\",\"x\":0,\"y\":0}");
	obj_set(f, key, v);
	if (has)
		obj_set_num(f, has, cJSON_GetObjectItemCaseSensitive(face, key) != NULL);
}

/* The seeded faces of the image (or of what it was made from). Smiles are reported only when
 * the options ask with CIDetectorSmile, closed eyes only with CIDetectorEyeBlink. */
char *UP_CIDetector_featuresInImage_options_(const char *det, const char *image, const char *options)
{
	LOG("%s, %s, %s", det, image, options);
	cJSON *faces = cJSON_GetObjectItemCaseSensitive(seed_get("faces"), image ? image : "");
	if (faces == NULL && obj_str(image, "source"))
		faces = cJSON_GetObjectItemCaseSensitive(seed_get("faces"), obj_str(image, "source"));
	cJSON *opts = parse(options), *out = cJSON_CreateArray(), *face;
	int smile = cJSON_IsTrue(cJSON_GetObjectItemCaseSensitive(opts, "CIDetectorSmile"));
	int blink = cJSON_IsTrue(cJSON_GetObjectItemCaseSensitive(opts, "CIDetectorEyeBlink"));
	int tracking = (int)obj_num(det, "tracking", 0), frames = (int)obj_num(det, "frames", 0) + 1, i = 0;
	obj_set_num(det, "frames", frames);
	cJSON_ArrayForEach(face, faces) {
		const char *f = obj_new("CIFaceFeature");
		cJSON *angle = cJSON_GetObjectItemCaseSensitive(face, "faceAngle"), *id = cJSON_GetObjectItemCaseSensitive(face, "trackingID");
		feature_struct(f, face, "bounds", NULL);
		feature_struct(f, face, "leftEyePosition", "hasLeftEyePosition");
		feature_struct(f, face, "rightEyePosition", "hasRightEyePosition");
		feature_struct(f, face, "mouthPosition", "hasMouthPosition");
		obj_set_num(f, "hasFaceAngle", cJSON_IsNumber(angle));
		obj_set_num(f, "faceAngle", cJSON_IsNumber(angle) ? angle->valuedouble : 0);
		obj_set_num(f, "hasSmile", smile && cJSON_IsTrue(cJSON_GetObjectItemCaseSensitive(face, "smile")));
		obj_set_num(f, "leftEyeClosed", blink && cJSON_IsTrue(cJSON_GetObjectItemCaseSensitive(face, "leftEyeClosed")));
		obj_set_num(f, "rightEyeClosed", blink && cJSON_IsTrue(cJSON_GetObjectItemCaseSensitive(face, "rightEyeClosed")));
		obj_set_num(f, "hasTrackingID", tracking);
		obj_set_num(f, "hasTrackingFrameCount", tracking);
		obj_set_num(f, "trackingID", tracking ? (cJSON_IsNumber(id) ? id->valuedouble : i) : 0);
		obj_set_num(f, "trackingFrameCount", tracking ? frames : 0);
		cJSON_AddItemToArray(out, ref_json(f));
		i++;
	}
	cJSON_Delete(opts);
	return ret_json(out);
}

char *UP_CIFeature_get_bounds(const char *h) { LOG("%s", h); return obj_json(h, "bounds"); }
char *UP_CIFaceFeature_get_bounds(const char *h) { LOG("%s", h); return obj_json(h, "bounds"); }
char *UP_CIFaceFeature_get_leftEyePosition(const char *h) { LOG("%s", h); return obj_json(h, "leftEyePosition"); }
char *UP_CIFaceFeature_get_rightEyePosition(const char *h) { LOG("%s", h); return obj_json(h, "rightEyePosition"); }
char *UP_CIFaceFeature_get_mouthPosition(const char *h) { LOG("%s", h); return obj_json(h, "mouthPosition"); }
GET_NUM(CIFaceFeature, float, faceAngle)
GET_NUM(CIFaceFeature, int, hasFaceAngle)
GET_NUM(CIFaceFeature, int, hasLeftEyePosition)
GET_NUM(CIFaceFeature, int, hasRightEyePosition)
GET_NUM(CIFaceFeature, int, hasMouthPosition)
GET_NUM(CIFaceFeature, int, hasSmile)
GET_NUM(CIFaceFeature, int, leftEyeClosed)
GET_NUM(CIFaceFeature, int, rightEyeClosed)
GET_NUM(CIFaceFeature, int, hasTrackingID)
GET_NUM(CIFaceFeature, int, hasTrackingFrameCount)
GET_NUM(CIFaceFeature, int, trackingID)
GET_NUM(CIFaceFeature, int, trackingFrameCount)

/* ---- MapKit ---- */

HANDLER(MKAnnotation, get_coordinate)
HANDLER(MKAnnotation, get_title)
HANDLER(MKAnnotation, get_subtitle)
HANDLER(MKAnnotation, setCoordinate_)
HANDLER(MKOverlay, get_boundingMapRect)
HANDLER(MKOverlay, get_coordinate)
HANDLER(MKOverlay, canReplaceMapContent)
HANDLER(MKOverlay, intersectsMapRect_)
HANDLER(MKMapViewDelegate, mapView_annotationView_calloutAccessoryControlTapped_)
HANDLER(MKMapViewDelegate, mapView_annotationView_didChangeDragState_fromOldState_)
HANDLER(MKMapViewDelegate, mapView_didAddAnnotationViews_)
HANDLER(MKMapViewDelegate, mapView_didAddOverlayRenderers_)
HANDLER(MKMapViewDelegate, mapView_didChangeUserTrackingMode_animated_)
HANDLER(MKMapViewDelegate, mapView_didDeselectAnnotationView_)
HANDLER(MKMapViewDelegate, mapView_didFailToLocateUserWithError_)
HANDLER(MKMapViewDelegate, mapView_didSelectAnnotationView_)
HANDLER(MKMapViewDelegate, mapView_didUpdateUserLocation_)
HANDLER(MKMapViewDelegate, mapView_regionDidChangeAnimated_)
HANDLER(MKMapViewDelegate, mapView_regionWillChangeAnimated_)
HANDLER(MKMapViewDelegate, mapView_rendererForOverlay_)
HANDLER(MKMapViewDelegate, mapView_viewForAnnotation_)
HANDLER(MKMapViewDelegate, mapViewDidFailLoadingMap_withError_)
HANDLER(MKMapViewDelegate, mapViewDidFinishLoadingMap_)
HANDLER(MKMapViewDelegate, mapViewDidFinishRenderingMap_fullyRendered_)
HANDLER(MKMapViewDelegate, mapViewDidStopLocatingUser_)
HANDLER(MKMapViewDelegate, mapViewWillStartLoadingMap_)
HANDLER(MKMapViewDelegate, mapViewWillStartLocatingUser_)
HANDLER(MKMapViewDelegate, mapViewWillStartRenderingMap_)

PROP_STR(MKMapView, delegate)

/* Tells the map's delegate (if it implements the method); extra is "" or a key for value. */
static void map_tell(const char *map, const char *sel, const char *key, cJSON *value)
{
	cJSON *args = cJSON_CreateObject();
	cJSON_AddStringToObject(args, "mapView", map);
	if (*key)
		cJSON_AddItemToObject(args, key, value);
	handler_call_void(obj_str(map, "delegate"), sel, args);
}

/* Asks a getter of the annotation; its JSON answer, or null when it has none. */
static cJSON *annotation_ask(const char *ann, const char *sel)
{
	char *answer = handler_call(ann, sel, cJSON_CreateObject());
	cJSON *v = parse(answer);
	free(answer);
	return v ? v : cJSON_CreateNull();
}

/* Whether the map's region (the whole world until one is set) holds the annotation. */
static int map_shows(const char *map, const char *ann)
{
	cJSON *region = obj_get(map, "region");
	if (region == NULL)
		return 1;
	cJSON *center = cJSON_GetObjectItemCaseSensitive(region, "center"), *span = cJSON_GetObjectItemCaseSensitive(region, "span");
	cJSON *at = obj_get(ann, "coordinate");
#define FIELD(o, k) cJSON_GetNumberValue(cJSON_GetObjectItemCaseSensitive(o, k))
	return fabs(FIELD(at, "latitude") - FIELD(center, "latitude")) <= FIELD(span, "latitudeDelta") / 2 &&
		fabs(FIELD(at, "longitude") - FIELD(center, "longitude")) <= FIELD(span, "longitudeDelta") / 2;
}

/* Every shown annotation without a view gets one: the delegate's, or a plain view when it gives
 * none. The delegate then hears of the views added. */
static void map_add_views(const char *map)
{
	cJSON *views = obj_get(map, "views"), *added = cJSON_CreateArray(), *item;
	if (views == NULL) {
		obj_set(map, "views", cJSON_CreateObject());
		views = obj_get(map, "views");
	}
	cJSON_ArrayForEach(item, obj_get(map, "annotations")) {
		const char *ann = item->valuestring;
		if (cJSON_GetObjectItemCaseSensitive(views, ann) || !map_shows(map, ann))
			continue;
		cJSON *args = cJSON_CreateObject();
		cJSON_AddStringToObject(args, "mapView", map);
		cJSON_AddStringToObject(args, "annotation", ann);
		char *answer = handler_call(obj_str(map, "delegate"), "mapView_viewForAnnotation_", args);
		cJSON *ref = parse(answer);
		free(answer);
		const char *view = obj_exists(ref_handle(ref)) ? ref_handle(ref) : NULL;
		if (view == NULL) {
			view = obj_new("MKAnnotationView");
			obj_set(view, "annotation", ref_json(ann));
		}
		cJSON_AddStringToObject(views, ann, view);
		cJSON_AddItemToArray(added, ref_json(view));
		cJSON_Delete(ref);
	}
	if (cJSON_GetArraySize(added) > 0)
		map_tell(map, "mapView_didAddAnnotationViews_", "views", added);
	else
		cJSON_Delete(added);
}

/* The map asks the annotation where it is and what its callout says, and keeps the answers. */
void UP_MKMapView_addAnnotation_(const char *map, const char *ann)
{
	LOG("%s, %s", map, ann);
	if (!obj_exists(map) || !obj_exists(ann))
		return;
	if (obj_get(map, "annotations") == NULL)
		obj_set(map, "annotations", cJSON_CreateArray());
	cJSON_AddItemToArray(obj_get(map, "annotations"), cJSON_CreateString(ann));
	obj_set(ann, "coordinate", annotation_ask(ann, "get_coordinate"));
	obj_set(ann, "title", annotation_ask(ann, "get_title"));
	obj_set(ann, "subtitle", annotation_ask(ann, "get_subtitle"));
	map_add_views(map);
}

char *UP_MKMapView_get_annotations(const char *map)
{
	LOG("%s", map);
	cJSON *out = cJSON_CreateArray(), *item;
	cJSON_ArrayForEach(item, obj_get(map, "annotations"))
		cJSON_AddItemToArray(out, ref_json(item->valuestring));
	return ret_json(out);
}

/* A removed annotation's view waits in the map's queue for reuse. */
void UP_MKMapView_removeAnnotations_(const char *map, const char *annotations)
{
	LOG("%s, %s", map, annotations);
	cJSON *list = parse(annotations), *item, *anns = obj_get(map, "annotations"), *views = obj_get(map, "views");
	cJSON_ArrayForEach(item, list) {
		const char *ann = ref_handle(item);
		for (int i = cJSON_GetArraySize(anns) - 1; ann && i >= 0; i--)
			if (!strcmp(cJSON_GetArrayItem(anns, i)->valuestring, ann))
				cJSON_DeleteItemFromArray(anns, i);
		cJSON *view = ann ? cJSON_DetachItemFromObjectCaseSensitive(views, ann) : NULL;
		if (view) {
			if (obj_get(map, "reusable") == NULL)
				obj_set(map, "reusable", cJSON_CreateArray());
			cJSON_AddItemToArray(obj_get(map, "reusable"), view);
		}
	}
	cJSON_Delete(list);
}

char *UP_MKMapView_dequeueReusableAnnotationViewWithIdentifier_(const char *map, const char *identifier)
{
	LOG("%s, %s", map, identifier);
	cJSON *queue = obj_get(map, "reusable");
	for (int i = 0; identifier && i < cJSON_GetArraySize(queue); i++) {
		const char *id = obj_str(cJSON_GetArrayItem(queue, i)->valuestring, "reuseIdentifier");
		if (id && !strcmp(id, identifier)) {
			cJSON *view = cJSON_DetachItemFromArray(queue, i);
			char *h = ret_str(view->valuestring);
			cJSON_Delete(view);
			return h;
		}
	}
	return NULL;
}

/* The map moves, loads and draws the new region, then shows the annotations now inside it. */
void UP_MKMapView_setRegion_animated_(const char *map, const char *region, unsigned char animated)
{
	LOG("%s, %s, %d", map, region, animated);
	map_tell(map, "mapView_regionWillChangeAnimated_", "animated", cJSON_CreateBool(animated));
	obj_set(map, "region", parse(region));
	map_tell(map, "mapView_regionDidChangeAnimated_", "animated", cJSON_CreateBool(animated));
	map_tell(map, "mapViewWillStartLoadingMap_", "", NULL);
	map_tell(map, "mapViewDidFinishLoadingMap_", "", NULL);
	map_tell(map, "mapViewWillStartRenderingMap_", "", NULL);
	map_tell(map, "mapViewDidFinishRenderingMap_fullyRendered_", "fullyRendered", cJSON_CreateTrue());
	map_add_views(map);
}

char *UP_MKAnnotationView_alloc_initWithAnnotation_reuseIdentifier_(const char *cls, const char *ann, const char *reuseIdentifier)
{
	LOG("%s, %s, %s", cls, ann, reuseIdentifier);
	const char *view = obj_new(cls);
	obj_set(view, "annotation", ref_json(ann));
	obj_set_str(view, "reuseIdentifier", reuseIdentifier);
	return ret_str(view);
}

void UP_MKAnnotationView_set_annotation(const char *h, const char *ann) { LOG("%s, %s", h, ann); obj_set(h, "annotation", ref_json(ann)); }
void UP_MKAnnotationView_set_image(const char *h, const char *image) { LOG("%s, %s", h, image); obj_set(h, "image", ref_json(image)); }
void UP_MKAnnotationView_set_canShowCallout(const char *h, unsigned char v) { LOG("%s, %d", h, v); obj_set(h, "canShowCallout", cJSON_CreateBool(v)); }
