/*
 * Declares native imports from opengfd_reloaded for a group of graphics-side hooks, with no
 * managed state. Each hook is a set_*_hook taking an nuint ofs and returning byte*, a delegate
 * with the same signature, and an __HOOK_SET_* taking an nuint cb. Draw state is the one case with
 * two setter exports declared ahead of a single __HOOK_SET_NGR_DRAWSTATE. All imports use stdcall
 * and exact export names.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace metaphor.opengfd.ReloadedFFI.Hooks {

internal static unsafe class GraphicsHooks {
    private const string __DllName = "opengfd_reloaded";

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_gfd_global_hook(nuint ofs);
    internal unsafe delegate byte* set_gfd_global_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_GFD_GLOBAL(nuint cb);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_draw_state_hook(nuint ofs);
    internal unsafe delegate byte* set_ngr_draw_state_hookDelegate(nuint ofs);

    /// <summary>
    /// This is a second setter for draw state, with the same nuint-to-byte* shape as the one above.
    /// The two are separate exports, and each has its own delegate type.
    /// </summary>
    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_draw_state_hook_denuvo_moment_1(nuint ofs);
    internal unsafe delegate byte* set_ngr_draw_state_hook_denuvo_moment_1Delegate(nuint ofs);

    /// <summary>
    /// Only one __HOOK_SET_ import exists for draw state, and it is declared after both setters.
    /// </summary>
    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_NGR_DRAWSTATE(nuint cb);

    /// <summary>
    /// As with every import here, the byte* result is passed back unchanged. What it points to, and
    /// who releases it, is decided by the native library, not by these declarations.
    /// </summary>
    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_dx11_renderer_hook(nuint ofs);
    internal unsafe delegate byte* set_ngr_dx11_renderer_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_NGR_DX11_RENDERER(nuint cb);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_rasterstate_vtable_hook(nuint ofs);
    internal unsafe delegate byte* set_ngr_rasterstate_vtable_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_NGR_RASTERSTATE_VTABLE(nuint cb);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_blendstate_vtable_hook(nuint ofs);
    internal unsafe delegate byte* set_ngr_blendstate_vtable_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_NGR_BLENDSTATE_VTABLE(nuint cb);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_depthstencilstate_vtable_hook(nuint ofs);
    internal unsafe delegate byte* set_ngr_depthstencilstate_vtable_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_NGR_DEPTHSTENCILSTATE_VTABLE(nuint cb);

    /// <summary>
    /// This one is named sampler_state rather than ending in _vtable_hook like the three state
    /// setters above. The export must be spelled exactly as written.
    /// </summary>
    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_sampler_state_hook(nuint ofs);
    internal unsafe delegate byte* set_ngr_sampler_state_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_NGR_SAMPLER_STATE(nuint cb);
}

}
