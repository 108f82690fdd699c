/*
 * Plain stand-in for the native chart engine enchart2d. The engine is a renderer and is not
 * rebuilt here; this file exports only the functions EnChartModel calls (Cdecl, matching the
 * declarations in Enchart2dApi), so the chart model runs on Linux.
 *
 * - One worker thread per chart runs begin_invoke callbacks and renders, in queue order.
 * - enchart2d_invalidate queues a render: a blank BGRA frame (4 bytes per pixel) of the current
 *   window size, handed to the render callback on the worker thread and freed when it returns.
 *   Until a window is set (0 x 0) a render hands on no frame.
 * - The view is a simple Mercator projection: x, y are screen pixels (y down) on the plane of the
 *   whole world, rotated clockwise by the rotation in degrees. The scale 1:N holds at the equator,
 *   so at latitude lat the ground scale is 1:(N * cos(lat)). A screen pixel is 0.0254 / dpi metres.
 * - Setters return 0 on success and nonzero, leaving the state unchanged, for invalid values.
 * - Settings: an optional number "dpi" in the settings JSON (default 96). Other defaults: window
 *   0 x 0, centre 0, 0, scale 1:100000, rotation 0.
 */
#include <math.h>
#include <pthread.h>
#include <stdlib.h>
#include <string.h>

#define EARTH_RADIUS 6378137.0
#define DEG2RAD (M_PI / 180.0)

typedef void (*enchart2d_delegate)(void);
typedef void (*enchart2d_render_callback)(void *frame);

struct enchart2d_frame {
    int width;
    int height;
    unsigned char *buf;
    int buf_size;
};

/* A queued piece of work; fn == NULL means render a frame. */
struct task {
    struct task *next;
    enchart2d_delegate fn;
};

struct enchart2d {
    pthread_mutex_t lock;
    pthread_cond_t wake;
    pthread_t thread;
    int stop;
    struct task *head;
    struct task *tail;
    enchart2d_render_callback render_callback;

    double dpi;
    int width;
    int height;
    double lon;
    double lat;
    double scale;
    double rotation;
    unsigned int frame_rate;
};

static void render(struct enchart2d *c)
{
    struct enchart2d_frame f;

    pthread_mutex_lock(&c->lock);
    f.width = c->width;
    f.height = c->height;
    pthread_mutex_unlock(&c->lock);

    if (c->render_callback == NULL || f.width <= 0 || f.height <= 0)
        return;
    f.buf_size = f.width * f.height * 4;
    f.buf = calloc((size_t)f.buf_size, 1);
    if (f.buf == NULL)
        return;
    c->render_callback(&f);
    free(f.buf);
}

static void *worker(void *arg)
{
    struct enchart2d *c = arg;
    struct task *t;

    for (;;) {
        pthread_mutex_lock(&c->lock);
        while (!c->stop && c->head == NULL)
            pthread_cond_wait(&c->wake, &c->lock);
        if (c->stop) {
            pthread_mutex_unlock(&c->lock);
            return NULL;
        }
        t = c->head;
        c->head = t->next;
        if (c->head == NULL)
            c->tail = NULL;
        pthread_mutex_unlock(&c->lock);

        if (t->fn != NULL)
            t->fn();
        else
            render(c);
        free(t);
    }
}

static void enqueue(struct enchart2d *c, enchart2d_delegate fn, int push_front)
{
    struct task *t = malloc(sizeof *t);

    if (t == NULL)
        return;
    t->fn = fn;
    t->next = NULL;
    pthread_mutex_lock(&c->lock);
    if (c->head == NULL) {
        c->head = c->tail = t;
    } else if (push_front) {
        t->next = c->head;
        c->head = t;
    } else {
        c->tail->next = t;
        c->tail = t;
    }
    pthread_cond_signal(&c->wake);
    pthread_mutex_unlock(&c->lock);
}

/* The number after "key": in the JSON text, or def when the key is absent. */
static double json_number(const char *json, const char *key, double def)
{
    const char *p = strstr(json, key);

    if (p == NULL)
        return def;
    p += strlen(key);
    while (*p == ' ' || *p == '\t' || *p == '\r' || *p == '\n' || *p == ':')
        p++;
    return strtod(p, NULL);
}

/* Screen pixels per metre on the Mercator plane. */
static double pixels_per_metre(const struct enchart2d *c)
{
    return c->dpi / 0.0254 / c->scale;
}

struct enchart2d *create_enchart2d_json(const char *settings_json,
                                        enchart2d_render_callback render_callback)
{
    struct enchart2d *c;
    double dpi;

    if (settings_json == NULL)
        return NULL;
    dpi = json_number(settings_json, "\"dpi\"", 96.0);
    if (!(dpi > 0))
        return NULL;
    c = calloc(1, sizeof *c);
    if (c == NULL)
        return NULL;
    c->render_callback = render_callback;
    c->dpi = dpi;
    c->scale = 100000.0;
    c->frame_rate = 30;
    pthread_mutex_init(&c->lock, NULL);
    pthread_cond_init(&c->wake, NULL);
    if (pthread_create(&c->thread, NULL, worker, c) != 0) {
        pthread_cond_destroy(&c->wake);
        pthread_mutex_destroy(&c->lock);
        free(c);
        return NULL;
    }
    return c;
}

/* Stops and joins the worker; work still queued is dropped. */
void delete_enchart2d(struct enchart2d *c)
{
    struct task *t;

    pthread_mutex_lock(&c->lock);
    c->stop = 1;
    pthread_cond_signal(&c->wake);
    pthread_mutex_unlock(&c->lock);
    pthread_join(c->thread, NULL);

    while ((t = c->head) != NULL) {
        c->head = t->next;
        free(t);
    }
    pthread_cond_destroy(&c->wake);
    pthread_mutex_destroy(&c->lock);
    free(c);
}

void enchart2d_get_dpi(struct enchart2d *c, double *dpi)
{
    pthread_mutex_lock(&c->lock);
    *dpi = c->dpi;
    pthread_mutex_unlock(&c->lock);
}

void enchart2d_get_window(struct enchart2d *c, int *width, int *height)
{
    pthread_mutex_lock(&c->lock);
    *width = c->width;
    *height = c->height;
    pthread_mutex_unlock(&c->lock);
}

int enchart2d_set_window(struct enchart2d *c, int width, int height)
{
    if (width <= 0 || height <= 0)
        return 1;
    pthread_mutex_lock(&c->lock);
    c->width = width;
    c->height = height;
    pthread_mutex_unlock(&c->lock);
    return 0;
}

void enchart2d_get_lon_lat(struct enchart2d *c, double *lon, double *lat)
{
    pthread_mutex_lock(&c->lock);
    *lon = c->lon;
    *lat = c->lat;
    pthread_mutex_unlock(&c->lock);
}

int enchart2d_set_lon_lat(struct enchart2d *c, double lon, double lat)
{
    if (!isfinite(lon) || !(lat > -90.0 && lat < 90.0))
        return 1;
    pthread_mutex_lock(&c->lock);
    c->lon = lon;
    c->lat = lat;
    pthread_mutex_unlock(&c->lock);
    return 0;
}

void enchart2d_get_scale(struct enchart2d *c, double *scale)
{
    pthread_mutex_lock(&c->lock);
    *scale = c->scale;
    pthread_mutex_unlock(&c->lock);
}

int enchart2d_set_scale(struct enchart2d *c, double scale)
{
    if (!(scale > 0) || !isfinite(scale))
        return 1;
    pthread_mutex_lock(&c->lock);
    c->scale = scale;
    pthread_mutex_unlock(&c->lock);
    return 0;
}

/* Sets the scale so that 1:scale holds at latitude lat. */
int enchart2d_set_local_scale(struct enchart2d *c, double scale, double lat)
{
    if (!(lat > -90.0 && lat < 90.0))
        return 1;
    return enchart2d_set_scale(c, scale / cos(lat * DEG2RAD));
}

void enchart2d_get_rotation(struct enchart2d *c, double *rotation)
{
    pthread_mutex_lock(&c->lock);
    *rotation = c->rotation;
    pthread_mutex_unlock(&c->lock);
}

int enchart2d_set_rotation(struct enchart2d *c, double rotation)
{
    if (!isfinite(rotation))
        return 1;
    pthread_mutex_lock(&c->lock);
    c->rotation = rotation;
    pthread_mutex_unlock(&c->lock);
    return 0;
}

void enchart2d_ll2xy(struct enchart2d *c, double lon, double lat, double *x, double *y)
{
    double k, r, px, py;

    pthread_mutex_lock(&c->lock);
    k = pixels_per_metre(c);
    r = c->rotation * DEG2RAD;
    pthread_mutex_unlock(&c->lock);

    px = EARTH_RADIUS * lon * DEG2RAD * k;
    py = -EARTH_RADIUS * log(tan(M_PI / 4 + lat * DEG2RAD / 2)) * k;
    *x = px * cos(r) - py * sin(r);
    *y = px * sin(r) + py * cos(r);
}

int enchart2d_xy2ll(struct enchart2d *c, double x, double y, double *lon, double *lat)
{
    double k, r, px, py;

    pthread_mutex_lock(&c->lock);
    k = pixels_per_metre(c);
    r = c->rotation * DEG2RAD;
    pthread_mutex_unlock(&c->lock);

    px = x * cos(r) + y * sin(r);
    py = -x * sin(r) + y * cos(r);
    *lon = px / k / EARTH_RADIUS / DEG2RAD;
    *lat = (2 * atan(exp(-py / k / EARTH_RADIUS)) - M_PI / 2) / DEG2RAD;
    return 0;
}

void enchart2d_set_frame_rate(struct enchart2d *c, unsigned int frame_rate)
{
    pthread_mutex_lock(&c->lock);
    c->frame_rate = frame_rate;
    pthread_mutex_unlock(&c->lock);
}

void enchart2d_invalidate(struct enchart2d *c, int push_front)
{
    enqueue(c, NULL, push_front);
}

void enchart2d_begin_invoke(struct enchart2d *c, enchart2d_delegate fn, int push_front)
{
    if (fn != NULL)
        enqueue(c, fn, push_front);
}

int enchart2d_frame_width(struct enchart2d_frame *f)
{
    return f->width;
}

int enchart2d_frame_height(struct enchart2d_frame *f)
{
    return f->height;
}

void *enchart2d_frame_buf(struct enchart2d_frame *f)
{
    return f->buf;
}

int enchart2d_frame_buf_size(struct enchart2d_frame *f)
{
    return f->buf_size;
}
