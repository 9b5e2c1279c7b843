/* Stands in for thread safety that Debian's libgdiplus lacks: it draws text through one pango
 * font map shared by every thread, and pango's font caches break (crashes in pango, "corrupted
 * double-linked list") when two UI threads draw text at once, e.g. the emulator's consoles,
 * which each run on their own thread. Loaded with LD_PRELOAD, this runs each pango call made by
 * libgdiplus under one process-wide lock. The wrapped calls take at most eight integer or pointer
 * arguments and no floating-point ones, so one forwarding shape fits them all.
 * Build: gcc -shared -fPIC -O2 -o libpangolock.so pangolock.c -ldl -lpthread */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>

static pthread_mutex_t lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;
typedef uintptr_t (*fn)(uintptr_t, uintptr_t, uintptr_t, uintptr_t, uintptr_t, uintptr_t, uintptr_t, uintptr_t);

#define WRAP(name) \
uintptr_t name(uintptr_t a, uintptr_t b, uintptr_t c, uintptr_t d, uintptr_t e, uintptr_t f, uintptr_t g, uintptr_t h) \
{ \
    static fn real; \
    if (!real) real = (fn)dlsym(RTLD_NEXT, #name); \
    pthread_mutex_lock(&lock); \
    uintptr_t r = real(a, b, c, d, e, f, g, h); \
    pthread_mutex_unlock(&lock); \
    return r; \
}

WRAP(pango_cairo_font_map_new_for_font_type)
WRAP(pango_cairo_layout_path)
WRAP(pango_cairo_show_layout)
WRAP(pango_cairo_update_context)
WRAP(pango_cairo_update_layout)
WRAP(pango_context_set_base_dir)
WRAP(pango_context_set_base_gravity)
WRAP(pango_context_set_gravity_hint)
WRAP(pango_fc_font_map_set_config)
WRAP(pango_font_get_hb_font)
WRAP(pango_font_map_create_context)
WRAP(pango_font_map_load_font)
WRAP(pango_layout_context_changed)
WRAP(pango_layout_get_attributes)
WRAP(pango_layout_get_iter)
WRAP(pango_layout_get_pixel_extents)
WRAP(pango_layout_get_text)
WRAP(pango_layout_index_to_pos)
WRAP(pango_layout_iter_at_last_line)
WRAP(pango_layout_iter_free)
WRAP(pango_layout_iter_get_char_extents)
WRAP(pango_layout_iter_get_index)
WRAP(pango_layout_iter_get_line_readonly)
WRAP(pango_layout_iter_get_line_yrange)
WRAP(pango_layout_iter_next_char)
WRAP(pango_layout_iter_next_line)
WRAP(pango_layout_new)
WRAP(pango_layout_set_alignment)
WRAP(pango_layout_set_attributes)
WRAP(pango_layout_set_auto_dir)
WRAP(pango_layout_set_ellipsize)
WRAP(pango_layout_set_font_description)
WRAP(pango_layout_set_height)
WRAP(pango_layout_set_tabs)
WRAP(pango_layout_set_text)
WRAP(pango_layout_set_width)
WRAP(pango_layout_set_wrap)
