/*
 * Uses reflection over four hook classes to check their native bindings against the
 * opengfd_reloaded library. Externs gathers the static non-public DllImport methods, which the
 * setter, export and delegate tests check by name, entry point or signature. Two tests register
 * static managed delegates as stdcall function pointers, call the matching extern, and read back
 * what the callback recorded in static fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using metaphor.opengfd.ReloadedFFI.Hooks;
using Xunit;

namespace metaphor.opengfd.Tests {

public unsafe class HooksTests {
    private static readonly Type[] Classes = {
        typeof(GraphicsHooks), typeof(FileAndSoundHooks),
        typeof(StartupHooks), typeof(CoreHooks),
    };

    /// <summary>
    /// Only non-public statics carrying DllImport count, so public members of these classes stay
    /// out of every count and lookup below.
    /// </summary>
    private static IEnumerable<MethodInfo> Externs() =>
        Classes.SelectMany(c => c.GetMethods(BindingFlags.Static | BindingFlags.NonPublic))
            .Where(m => m.GetCustomAttribute<DllImportAttribute>() != null);

    // The native side holds these, so they stay alive for the whole run.
    private static readonly List<(nint Player, int Id)> Cues = new();
    private static readonly FileAndSoundHooks.tplSoundPlayerPlayCueDelegate PlayCue =
        (player, id) => Cues.Add(((nint)player, id));
    private static nint _exec;
    private static bool _startResult;
    /// <summary>
    /// Returns whatever _startResult holds at call time, so the test sets it before invoking the
    /// extern.
    /// </summary>
    private static readonly StartupHooks.gfd_win32_startDelegate Start = exec => {
        _exec = (nint)exec;
        return _startResult;
    };

    [Fact]
    public void EverySetterReturnsTheAddressAtItsOffset() {
        var setters = Externs().Where(m => m.Name.StartsWith("set_")).ToList();
        Assert.Equal(25, setters.Count);
        foreach (var setter in setters) {
            // Pointer.Unbox turns each boxed pointer result into an address. Subtracting the two
            // results cancels any base the setter adds, so 0x2345 - 0x10 = 0x2335 holds when the
            // address moves one-to-one with the offset.
            var low = (nint)Pointer.Unbox(setter.Invoke(null, new object[] { (nuint)0x10 })!);
            var high = (nint)Pointer.Unbox(setter.Invoke(null, new object[] { (nuint)0x2345 })!);
            Assert.True(high - low == 0x2335, setter.Name);
        }
    }

    [Fact]
    public void EveryDllImportIsExported() {
        var library = NativeLibrary.Load("opengfd_reloaded", typeof(GraphicsHooks).Assembly, null);
        // Exports are looked up by each attribute's EntryPoint string, not by the managed method
        // name.
        var missing = Externs().Select(m => m.GetCustomAttribute<DllImportAttribute>()!.EntryPoint)
            .Where(entry => !NativeLibrary.TryGetExport(library, entry, out _));
        Assert.Empty(missing);
    }

    [Fact]
    public void PlayedCuesReachTheRegisteredCallback() {
        FileAndSoundHooks.__HOOK_SET_TPLSOUNDPLAYERPLAYCUE(
            (delegate* unmanaged[Stdcall]<byte*, int, void>)Marshal.GetFunctionPointerForDelegate(PlayCue));
        var player = (byte*)0x1234;
        FileAndSoundHooks.tplSoundPlayerPlayCue(player, 7);
        FileAndSoundHooks.tplSoundPlayerPlayCue(player, 42);
        // Compares the whole static list in call order, so it expects Cues to start empty.
        Assert.Equal(new[] { ((nint)player, 7), ((nint)player, 42) }, Cues);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void StartReturnsWhatTheRegisteredCallbackReturns(bool result) {
        StartupHooks.__HOOK_SET_GFD_WIN32_START(
            (delegate* unmanaged[Stdcall]<byte*, bool>)Marshal.GetFunctionPointerForDelegate(Start));
        _startResult = result;
        var exec = (byte*)0x5678;
        Assert.Equal(result, StartupHooks.gfd_win32_start(exec));
        Assert.Equal((nint)exec, _exec);
    }

    [Fact]
    public void EveryDelegateMirrorsItsExtern() {
        var externs = Externs().ToDictionary(m => m.Name);
        var delegates = Classes.SelectMany(c => c.GetNestedTypes(BindingFlags.NonPublic))
            .Where(t => t.Name.EndsWith("Delegate")).ToList();
        Assert.Equal(28, delegates.Count);
        foreach (var type in delegates) {
            var invoke = type.GetMethod("Invoke")!;
            // Strips the suffix, so gfd_win32_startDelegate must match the extern named
            // gfd_win32_start.
            Assert.True(externs.TryGetValue(type.Name[..^"Delegate".Length], out var native), type.Name);
            Assert.Equal(native.ReturnType, invoke.ReturnType);
            Assert.Equal(native.GetParameters().Select(p => p.ParameterType),
                invoke.GetParameters().Select(p => p.ParameterType));
        }
    }
}

}
