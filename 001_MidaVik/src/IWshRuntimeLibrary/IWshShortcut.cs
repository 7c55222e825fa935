/*
 * Declares the COM shortcut interface that Shortcut.CreateDesktopShortcut casts to. It lets the
 * program set a shortcut's target, description, window style and working directory, then save it.
 * The Guid and TypeIdentifier attributes let the runtime treat this declaration as equivalent to
 * the registered COM interface without an interop assembly. Only the members in use are declared,
 * and the _VtblGap methods hold the places of the rest, so the declaration order must match the
 * COM vtable.
 */
using IWshRuntimeLibrary;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
    [ComImport]
    [DefaultMember("FullName")]
    [Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    [TypeIdentifier]
    public interface IWshShortcut
    {
        /// <summary>
        /// DispId 0 together with DefaultMember makes FullName the default property, and it is
        /// read-only here.
        /// </summary>
        [DispId(0)]
        string FullName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        // The dual interface is called by vtable slot: each gap keeps the slots of the members
        // not declared here (Arguments get/set).
        void _VtblGap1_2();

        [DispId(1001)]
        string Description
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1001)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1001)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        // Hotkey get/set, IconLocation get/set, RelativePath set.
        void _VtblGap2_5();

        [DispId(1005)]
        string TargetPath
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1005)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1005)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A four-byte int needs no MarshalAs, so only the BStr-typed members carry one.
        /// </summary>
        [DispId(1006)]
        int WindowStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1006)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1006)]
            [param: In]
            set;
        }

        [DispId(1007)]
        string WorkingDirectory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1007)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1007)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        // Load.
        void _VtblGap3_1();

        /// <summary>
        /// Shortcut.CreateDesktopShortcut calls this last, after it has set every property it
        /// needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2001)]
        void Save();
    }
}
