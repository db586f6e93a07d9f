/*
 * Runs the native hook bindings in a fixed order. First, each hook target is resolved at its own
 * offset, and the pointer that comes back is passed as the address to the matching registration.
 * Next, managed callbacks are installed as unmanaged Stdcall function pointers, and the cue and
 * start entries are called with stack pointers. Last, the same library is loaded by name and one
 * export is called through its delegate type, so its result can be checked against the direct
 * P/Invoke call.
 */
using System;
using System.Runtime.InteropServices;
using static metaphor.opengfd.ReloadedFFI.Hooks.GraphicsHooks;
using static metaphor.opengfd.ReloadedFFI.Hooks.FileAndSoundHooks;
using static metaphor.opengfd.ReloadedFFI.Hooks.StartupHooks;
using static metaphor.opengfd.ReloadedFFI.Hooks.CoreHooks;

namespace metaphor.opengfd.Example {

/// <summary>
/// Plays the caller of the bindings: resolves and registers every hook target, plays cues, runs the
/// start through its callback and calls the steam-check init.
/// </summary>
internal static unsafe class Program {
    // The native side holds these callbacks, so they stay alive until the example ends.
    private static readonly tplSoundPlayerPlayCueDelegate PlayCue = (player, id) =>
        Console.WriteLine($"  cue callback: player 0x{(nint)player:x}, cue {id}");
    /// <summary>
    /// Returns true exactly when exec is non-null. The two gfd_win32_start calls below pass a stack
    /// pointer and then null, to exercise both results.
    /// </summary>
    private static readonly gfd_win32_startDelegate Start = exec => {
        Console.WriteLine($"  start callback: exec 0x{(nint)exec:x}");
        return exec != null;
    };

    private static void Main() {
        // 1. Hook targets: each is resolved at an offset of its own, then its address is registered.
        __HOOK_SET_GFD_GLOBAL((nuint)set_gfd_global_hook(0x1000));
        __HOOK_SET_NGR_DRAWSTATE((nuint)set_ngr_draw_state_hook(0x1100));
        // The second draw-state entry goes to the same __HOOK_SET_NGR_DRAWSTATE registration as
        // the first, each with its own offset.
        __HOOK_SET_NGR_DRAWSTATE((nuint)set_ngr_draw_state_hook_denuvo_moment_1(0x1200));
        __HOOK_SET_NGR_DX11_RENDERER((nuint)set_ngr_dx11_renderer_hook(0x1300));
        __HOOK_SET_NGR_RASTERSTATE_VTABLE((nuint)set_ngr_rasterstate_vtable_hook(0x1400));
        __HOOK_SET_NGR_BLENDSTATE_VTABLE((nuint)set_ngr_blendstate_vtable_hook(0x1500));
        __HOOK_SET_NGR_DEPTHSTENCILSTATE_VTABLE((nuint)set_ngr_depthstencilstate_vtable_hook(0x1600));
        __HOOK_SET_NGR_SAMPLER_STATE((nuint)set_ngr_sampler_state_hook(0x1700));
        __HOOK_SET_FILE_MANAGER_INSTANCE_HOOK((nuint)set_file_manager_instance_hook(0x1800));
        __HOOK_SET_TPL_RESOURCE_SHARED_PTR_HOOK((nuint)set_tpl_resource_shared_ptr_hook(0x1900));
        __HOOK_SET_SOUND_PLAYER_SEND_SIGNAL_HOOK((nuint)set_sound_player_send_signal_hook(0x1a00));
        __HOOK_SET_GFD_JOB_LIST((nuint)set_gfd_job_list_hook(0x1b00));
        __HOOK_SET_NGR_ALLOCATOR((nuint)set_ngr_allocator_hook(0x1c00));
        __HOOK_SET_NGR_WINDOW((nuint)set_ngr_window_hook(0x1d00));
        __HOOK_SET_NGR_HASHER_VTABLE((nuint)set_ngr_crchash_vtable_hook(0x1e00));
        __HOOK_SET_NGR_MEMHINT_VTABLE((nuint)set_ngr_memhint_vtable_hook(0x1f00));
        __HOOK_SET_NGR_SPINLOCK_VTABLE((nuint)set_ngr_spinlock_vtable_hook(0x2000));
        __HOOK_SET_NGR_POINTER_FREELIST((nuint)set_ngr_pointer_freelist_hook(0x2100));
        __HOOK_SET_NGR_STRING_FREELIST((nuint)set_ngr_string_freelist_hook(0x2200));
        __HOOK_SET_NGR_FREELIST_VTABLE((nuint)set_ngr_freelist_vtable_hook(0x2300));
        __HOOK_SET_NGR_1422ECAD8_VTABLE((nuint)set_ngr_1422ecad8_vtable_hook(0x2400));
        __HOOK_SET_NGR_TEXTURE_RESOURCE_HOOK((nuint)set_ngr_texture_resource_hook(0x2500));
        __HOOK_SET_NGR_STRING_VTABLE_HOOK((nuint)set_ngr_string_vtable_hook(0x2600));
        __HOOK_SET_NGR_STRING_HASH_VTABLE_HOOK((nuint)set_ngr_string_hash_vtable_hook(0x2700));
        // This result is only printed and never registered. The start hook is registered later
        // with a typed callback instead.
        Console.WriteLine($"set_gfd_win32_start(0x2800) -> 0x{(nint)set_gfd_win32_start(0x2800):x}");

        // 2. Cue playback through the registered callback.
        __HOOK_SET_TPLSOUNDPLAYERPLAYCUE(
            (delegate* unmanaged[Stdcall]<byte*, int, void>)Marshal.GetFunctionPointerForDelegate(PlayCue));
        // The one-byte stack allocation gives a non-null address to pass as the player. It lives
        // only until Main returns, so the cue calls must stay inside Main.
        var player = stackalloc byte[1];
        // Each of the two cue ids is played once, so two call lines are printed here.
        foreach (var cue in new[] { 7, 42 }) {
            Console.WriteLine($"tplSoundPlayerPlayCue(0x{(nint)player:x}, {cue})");
            tplSoundPlayerPlayCue(player, cue);
        }

        // 3. Start through the registered callback, with an exec pointer and without one.
        __HOOK_SET_GFD_WIN32_START(
            (delegate* unmanaged[Stdcall]<byte*, bool>)Marshal.GetFunctionPointerForDelegate(Start));
        // Like the player buffer, this gives a non-null exec address that is valid only within
        // Main.
        var exec = stackalloc byte[1];
        Console.WriteLine($"gfd_win32_start(0x{(nint)exec:x}) -> {gfd_win32_start(exec)}");
        // Passing null selects the false branch of the Start callback.
        Console.WriteLine($"gfd_win32_start(0x0) -> {gfd_win32_start(null)}");

        // 4. Steam check.
        init_set_steam_check();
        // init_set_steam_check reports nothing back, so this line only shows that the call
        // returned without throwing.
        Console.WriteLine("init_set_steam_check() returned");

        // 5. The same entry through its delegate, made from the library's export.
        var library = NativeLibrary.Load("opengfd_reloaded", typeof(Program).Assembly, null);
        // The export's address is wrapped in the delegate type that mirrors the extern's
        // signature.
        var viaDelegate = Marshal.GetDelegateForFunctionPointer<set_gfd_global_hookDelegate>(
            NativeLibrary.GetExport(library, "set_gfd_global_hook"));
        // Both calls pass the same offset 0x1000. The comparison checks whether the delegate path
        // and the P/Invoke path return the same pointer.
        var throughDelegate = (nint)viaDelegate(0x1000);
        var direct = (nint)set_gfd_global_hook(0x1000);
        Console.WriteLine($"set_gfd_global_hook(0x1000) through its delegate -> 0x{throughDelegate:x}, " +
            $"direct -> 0x{direct:x}, same: {throughDelegate == direct}");
    }
}

}
