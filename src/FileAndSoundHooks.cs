/*
 * Declares native imports from opengfd_reloaded that follow the same set_*_hook and __HOOK_SET_*
 * pairing with nuint values. The sound cue entry differs in two ways: its setter takes a typed
 * unmanaged stdcall function pointer, and the native function itself is also declared for direct
 * calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace metaphor.opengfd.ReloadedFFI.Hooks {

internal static unsafe class FileAndSoundHooks {
    private const string __DllName = "opengfd_reloaded";

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_file_manager_instance_hook(nuint ofs);
    internal unsafe delegate byte* set_file_manager_instance_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_FILE_MANAGER_INSTANCE_HOOK(nuint cb);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_tpl_resource_shared_ptr_hook(nuint ofs);
    internal unsafe delegate byte* set_tpl_resource_shared_ptr_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_TPL_RESOURCE_SHARED_PTR_HOOK(nuint cb);

    /// <summary>
    /// A managed callback for this parameter must be static and marked UnmanagedCallersOnly with
    /// the stdcall convention. Only then does &amp;Method yield a pointer matching byte*, int and
    /// void.
    /// </summary>
    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_TPLSOUNDPLAYERPLAYCUE(delegate* unmanaged[Stdcall]<byte* /* player */, int /* cue id */, void /* ret */> cb);
    internal unsafe delegate void tplSoundPlayerPlayCueDelegate(byte* /* player */ p_snd_player, int /* cue id */ id);

    /// <summary>
    /// This calls the native export with the player pointer and the cue id. Both arguments are
    /// blittable, so no conversion of either happens on the managed side.
    /// </summary>
    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void tplSoundPlayerPlayCue(byte* /* player */ p_snd_player, int /* cue id */ id);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_sound_player_send_signal_hook(nuint ofs);
    internal unsafe delegate byte* set_sound_player_send_signal_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_SOUND_PLAYER_SEND_SIGNAL_HOOK(nuint cb);
}

}
