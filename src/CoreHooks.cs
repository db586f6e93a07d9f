/*
 * Declares P/Invoke bindings into the native opengfd_reloaded library for a set of hook setters,
 * with no managed logic or state of its own. Each hook has three declarations: a set_*_hook
 * function that takes an nuint ofs and returns a byte*, a delegate type with the identical
 * signature, and an __HOOK_SET_* function that takes an nuint cb and returns nothing. Every import
 * uses the stdcall convention and exact export names. Every parameter and return type is
 * blittable, so values cross the boundary without marshaling conversion.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Marshalling;
using System.Runtime.CompilerServices;

namespace metaphor.opengfd.ReloadedFFI.Hooks {

/// <summary>
/// It is marked unsafe because the signatures use byte*. It is static, so it only groups the
/// imports and carries no instance state.
/// </summary>
internal static unsafe class CoreHooks {
    private const string __DllName = "opengfd_reloaded";

    /// <summary>
    /// ExactSpelling = true makes the runtime look up this exact export name without trying A or W
    /// suffixed variants. If the native export is renamed, the first call throws
    /// EntryPointNotFoundException rather than binding to something else.
    /// </summary>
    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_allocator_hook(nuint ofs);
    /// <summary>
    /// This delegate mirrors the extern's signature one to one, so a function pointer of the same
    /// shape can be wrapped with Marshal.GetDelegateForFunctionPointer. It must be kept in step
    /// whenever the extern's signature changes.
    /// </summary>
    internal unsafe delegate byte* set_ngr_allocator_hookDelegate(nuint ofs);

    /// <summary>
    /// nuint is pointer-sized: 4 bytes in a 32-bit process and 8 in a 64-bit one. That lets cb
    /// carry a full native address or a pointer-width integer unchanged.
    /// </summary>
    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_NGR_ALLOCATOR(nuint cb);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_window_hook(nuint ofs);
    internal unsafe delegate byte* set_ngr_window_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_NGR_WINDOW(nuint cb);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_crchash_vtable_hook(nuint ofs);
    internal unsafe delegate byte* set_ngr_crchash_vtable_hookDelegate(nuint ofs);

    /// <summary>
    /// This is declared right after set_ngr_crchash_vtable_hook, but its export name says HASHER
    /// rather than CRCHASH. The native library must export both names exactly as written on each
    /// side.
    /// </summary>
    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_NGR_HASHER_VTABLE(nuint cb);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_memhint_vtable_hook(nuint ofs);
    internal unsafe delegate byte* set_ngr_memhint_vtable_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_NGR_MEMHINT_VTABLE(nuint cb);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_spinlock_vtable_hook(nuint ofs);
    internal unsafe delegate byte* set_ngr_spinlock_vtable_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_NGR_SPINLOCK_VTABLE(nuint cb);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_pointer_freelist_hook(nuint ofs);
    internal unsafe delegate byte* set_ngr_pointer_freelist_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_NGR_POINTER_FREELIST(nuint cb);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_string_freelist_hook(nuint ofs);
    internal unsafe delegate byte* set_ngr_string_freelist_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_NGR_STRING_FREELIST(nuint cb);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_freelist_vtable_hook(nuint ofs);
    internal unsafe delegate byte* set_ngr_freelist_vtable_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_NGR_FREELIST_VTABLE(nuint cb);

    /// <summary>
    /// The name is kept exactly as exported, because ExactSpelling allows no rewording of it.
    /// </summary>
    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_1422ecad8_vtable_hook(nuint ofs);
    internal unsafe delegate byte* set_ngr_1422ecad8_vtable_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_NGR_1422ECAD8_VTABLE(nuint cb);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_texture_resource_hook(nuint ofs);
    internal unsafe delegate byte* set_ngr_texture_resource_hookDelegate(nuint ofs);

    /// <summary>
    /// Unlike the earlier setters, this export name and the two after it end in _HOOK. That suffix
    /// is part of the exact name the loader resolves.
    /// </summary>
    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_NGR_TEXTURE_RESOURCE_HOOK(nuint cb);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_string_vtable_hook(nuint ofs);
    internal unsafe delegate byte* set_ngr_string_vtable_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_NGR_STRING_VTABLE_HOOK(nuint cb);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern byte* set_ngr_string_hash_vtable_hook(nuint ofs);
    internal unsafe delegate byte* set_ngr_string_hash_vtable_hookDelegate(nuint ofs);

    [DllImport("opengfd_reloaded", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void __HOOK_SET_NGR_STRING_HASH_VTABLE_HOOK(nuint cb);
}

}
