/*
 * Declares embedded COM interop types for the iTunes scripting library, covering the members the
 * cleanup form calls. Creating iTunesApp instantiates the coclass named in its CoClass attribute.
 * From there, LibraryPlaylist gives Tracks, whose indexer returns IITTrack objects that callers
 * query for IITFileOrCDTrack. Guids and DispIds bind each declaration to the registered library's
 * interfaces and members, so they must match it exactly.
 */
namespace iTunesLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The CoClass attribute is what lets C# code write new iTunesApp() on an interface.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("9DD6680B-3EDC-40DB-A771-E6FE4832E34A"), CoClass(typeof(iTunesAppClass))]
    public interface iTunesApp : IiTunes
    {
    }

    [ComImport, TypeIdentifier, Guid("9DD6680B-3EDC-40DB-A771-E6FE4832E34A")]
    public interface IiTunes
    {
        IITLibraryPlaylist LibraryPlaylist { [return: MarshalAs(UnmanagedType.Interface)] [DispId(1610743862)] get; }
    }

    [ComImport, TypeIdentifier, Guid("53AE1704-491C-4289-94A0-958815675A3D")]
    public interface IITLibraryPlaylist
    {
        IITTrackCollection Tracks { [return: MarshalAs(UnmanagedType.Interface)] [DispId(1610809358)] get; }
    }

    [ComImport, TypeIdentifier, Guid("9FAB0E27-70D7-4E3A-9965-B0C8B8869BB6")]
    public interface IITObject
    {
    }

    [ComImport, TypeIdentifier, Guid("4CB0915D-1E54-4727-BAF3-CE6CC9A225A1")]
    public interface IITTrack : IITObject
    {
    }

    /// <summary>
    /// Casting an IITTrack to this interface with `as` gives null when the underlying COM object
    /// does not support it.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("00D7FE99-7868-4CC7-AD9E-ACFD70D09566")]
    public interface IITFileOrCDTrack : IITTrack, IITObject
    {
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1610743809)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(1610743809)] set; }
        [DispId(1610809344)]
        void Delete();
        [DispId(1610809347)]
        ITTrackKind Kind { get; }
        string Artist { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1610809351)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(1610809351)] set; }
        string Location { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1610874880)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(1610874880)] set; }
    }

    [ComImport, Guid("755D76F1-6B85-4CE4-8F5F-F88D9743DCD8"), TypeIdentifier]
    public interface IITTrackCollection : IEnumerable
    {
        [DispId(1610743808)]
        int Count { get; }

        [DispId(0)]
        IITTrack this[[In] int Index] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [TypeIdentifier("9e93c96f-cf0d-43f6-8ba8-b807a3370712", "iTunesLib.ITTrackKind"), Guid("ACA133C5-4697-4D5F-98B1-D9881B85FE98")]
    public enum ITTrackKind
    {
        ITTrackKindCD = 2,
        ITTrackKindDevice = 4,
        /// <summary>
        /// Values are explicit, so declaration order is irrelevant; the form compares Kind against
        /// ITTrackKindFile (1).
        /// </summary>
        ITTrackKindFile = 1,
        ITTrackKindSharedLibrary = 5,
        ITTrackKindUnknown = 0,
        ITTrackKindURL = 3
    }
}
