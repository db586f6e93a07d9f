/*
 * Declares native imports from opengfd_reloaded used around startup. They cover a job list setter
 * pair, a start hook that takes a typed stdcall function pointer, a direct call to the native
 * start function, and a parameterless init function.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace metaphor.opengfd.ReloadedFFI.Hooks {

internal static unsafe class StartupHooks {
    private const string __DllName = "opengfd_reloaded";

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_gfd_job_list_hook(nuint ofs);
    internal unsafe delegate byte* set_gfd_job_list_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_GFD_JOB_LIST(nuint cb);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_gfd_win32_start(nuint ofs);
    internal unsafe delegate byte* set_gfd_win32_startDelegate(nuint ofs);

    /// <summary>
    /// The callback receives a byte* and returns bool. To be passed as &amp;Method, a managed
    /// target must be static and marked UnmanagedCallersOnly with stdcall.
    /// </summary>
    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_GFD_WIN32_START(delegate* unmanaged[Stdcall]<byte* /* exec */, bool /* ret */> cb);
    internal unsafe delegate bool gfd_win32_startDelegate(byte* /* exec */ p_exec);

    /// <summary>
    /// The return is marshaled as a one-byte value instead of the four-byte default that P/Invoke
    /// uses for bool. A zero byte is false and any nonzero byte is true.
    /// </summary>
    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool gfd_win32_start(byte* /* exec */ p_exec);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void init_set_steam_check();
    internal delegate void init_set_steam_checkDelegate();
}

}
