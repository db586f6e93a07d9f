/* Stand-in of the native library opengfd_reloaded, which hooks into the game; neither the library
 * nor the game is available here. A zeroed buffer stands for the game image: each set_* entry
 * returns the address at the given offset in it, each __HOOK_SET_* entry prints the address it is
 * handed, and the two typed registrations keep the callbacks that the calls run. */
#include <stdbool.h>
#include <stdint.h>
#include <stdio.h>

static uint8_t image[1 << 20];

static void print_address(const char *name, uintptr_t address)
{
    uintptr_t base = (uintptr_t)image;
    if (address >= base && address < base + sizeof image)
        printf("%s image+0x%jx\n", name, (uintmax_t)(address - base));
    else
        printf("%s 0x%jx\n", name, (uintmax_t)address);
    fflush(stdout);
}

#define SET(name) \
    uint8_t *name(uintptr_t ofs) { return (uint8_t *)((uintptr_t)image + ofs); }

#define HOOK_SET(name) \
    void __HOOK_SET_##name(uintptr_t cb) { print_address(__func__, cb); }

SET(set_gfd_global_hook)
SET(set_ngr_draw_state_hook)
SET(set_ngr_draw_state_hook_denuvo_moment_1)
SET(set_ngr_dx11_renderer_hook)
SET(set_ngr_rasterstate_vtable_hook)
SET(set_ngr_blendstate_vtable_hook)
SET(set_ngr_depthstencilstate_vtable_hook)
SET(set_ngr_sampler_state_hook)
SET(set_file_manager_instance_hook)
SET(set_tpl_resource_shared_ptr_hook)
SET(set_sound_player_send_signal_hook)
SET(set_gfd_job_list_hook)
SET(set_gfd_win32_start)
SET(set_ngr_allocator_hook)
SET(set_ngr_window_hook)
SET(set_ngr_crchash_vtable_hook)
SET(set_ngr_memhint_vtable_hook)
SET(set_ngr_spinlock_vtable_hook)
SET(set_ngr_pointer_freelist_hook)
SET(set_ngr_string_freelist_hook)
SET(set_ngr_freelist_vtable_hook)
SET(set_ngr_1422ecad8_vtable_hook)
SET(set_ngr_texture_resource_hook)
SET(set_ngr_string_vtable_hook)
SET(set_ngr_string_hash_vtable_hook)

HOOK_SET(GFD_GLOBAL)
HOOK_SET(NGR_DRAWSTATE)
HOOK_SET(NGR_DX11_RENDERER)
HOOK_SET(NGR_RASTERSTATE_VTABLE)
HOOK_SET(NGR_BLENDSTATE_VTABLE)
HOOK_SET(NGR_DEPTHSTENCILSTATE_VTABLE)
HOOK_SET(NGR_SAMPLER_STATE)
HOOK_SET(FILE_MANAGER_INSTANCE_HOOK)
HOOK_SET(TPL_RESOURCE_SHARED_PTR_HOOK)
HOOK_SET(SOUND_PLAYER_SEND_SIGNAL_HOOK)
HOOK_SET(GFD_JOB_LIST)
HOOK_SET(NGR_ALLOCATOR)
HOOK_SET(NGR_WINDOW)
HOOK_SET(NGR_HASHER_VTABLE)
HOOK_SET(NGR_MEMHINT_VTABLE)
HOOK_SET(NGR_SPINLOCK_VTABLE)
HOOK_SET(NGR_POINTER_FREELIST)
HOOK_SET(NGR_STRING_FREELIST)
HOOK_SET(NGR_FREELIST_VTABLE)
HOOK_SET(NGR_1422ECAD8_VTABLE)
HOOK_SET(NGR_TEXTURE_RESOURCE_HOOK)
HOOK_SET(NGR_STRING_VTABLE_HOOK)
HOOK_SET(NGR_STRING_HASH_VTABLE_HOOK)

static void (*play_cue_cb)(uint8_t *player, int32_t id);
static bool (*win32_start_cb)(uint8_t *exec);

void __HOOK_SET_TPLSOUNDPLAYERPLAYCUE(void (*cb)(uint8_t *, int32_t)) { play_cue_cb = cb; }
void __HOOK_SET_GFD_WIN32_START(bool (*cb)(uint8_t *)) { win32_start_cb = cb; }

void tplSoundPlayerPlayCue(uint8_t *p_snd_player, int32_t id) { play_cue_cb(p_snd_player, id); }
bool gfd_win32_start(uint8_t *p_exec) { return win32_start_cb(p_exec); }

void init_set_steam_check(void)
{
    puts("init_set_steam_check ran");
    fflush(stdout);
}
