// Stand-in for the iTunes application (COM class DC0C2640-1415-4644-875C-6F4D769839BA), a host program
// that is not on this machine. `new iTunesApp()` creates it through the CoClass of iTunesLib.iTunesApp.
// It reads the library from the text file that the environment variable ITUNES_LIBRARY names, one track
// a line, tab-separated: kind (File, CD or URL), name, artist, location (a path).
namespace iTunesLib
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;

    [Guid("DC0C2640-1415-4644-875C-6F4D769839BA")]
    public class iTunesAppClass : iTunesApp, IITLibraryPlaylist, IITTrackCollection
    {
        private readonly string path = Environment.GetEnvironmentVariable("ITUNES_LIBRARY");
        private readonly List<Track> tracks = new List<Track>();

        public iTunesAppClass()
        {
            foreach (string line in File.ReadAllLines(path))
            {
                string[] fields = line.Split('\t');
                ITTrackKind kind = (ITTrackKind)Enum.Parse(typeof(ITTrackKind), "ITTrackKind" + fields[0]);
                tracks.Add(kind == ITTrackKind.ITTrackKindURL ? new Track(fields) : new FileOrCDTrack(this, kind, fields));
            }
        }

        public IITLibraryPlaylist LibraryPlaylist { get { return this; } }

        public IITTrackCollection Tracks { get { return this; } }

        public int Count { get { return tracks.Count; } }

        // iTunes counts tracks from 1.
        public IITTrack this[int Index] { get { return tracks[Index - 1]; } }

        public IEnumerator GetEnumerator()
        {
            return tracks.GetEnumerator();
        }

        private class Track : IITTrack
        {
            public readonly string[] Fields;

            public Track(string[] fields)
            {
                Fields = fields;
            }
        }

        private class FileOrCDTrack : Track, IITFileOrCDTrack
        {
            private readonly iTunesAppClass app;

            public FileOrCDTrack(iTunesAppClass app, ITTrackKind kind, string[] fields) : base(fields)
            {
                this.app = app;
                Kind = kind;
            }

            public ITTrackKind Kind { get; private set; }

            public string Name { get { return Fields[1]; } set { Fields[1] = value; } }

            public string Artist { get { return Fields[2]; } set { Fields[2] = value; } }

            // iTunes reports no location for a track whose file is gone.
            public string Location { get { return File.Exists(Fields[3]) ? Fields[3] : null; } set { Fields[3] = value; } }

            public void Delete()
            {
                app.tracks.Remove(this);
                File.WriteAllLines(app.path, app.tracks.ConvertAll(t => string.Join("\t", t.Fields)));
            }
        }
    }
}
