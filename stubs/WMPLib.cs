// Stand-in for Windows Media Player's COM interop (WMPLib), which needs Windows: only the
// members that MediaStorm calls. Media information comes from the file's own tags through
// TagLibSharp; the position runs on a clock, and no sound is made.
using System;
using System.Diagnostics;
using System.IO;

namespace WMPLib
{
    public interface IWMPPlayer4
    {
        WMPSettings settings { get; }
        string URL { get; set; }
        WMPMedia currentMedia { get; }
        WMPControls controls { get; }
        WMPCdromCollection cdromCollection { get; }
    }

    public interface WindowsMediaPlayer : IWMPPlayer4
    {
    }

    public class WindowsMediaPlayerClass : WindowsMediaPlayer
    {
        private string url = "";

        public WMPSettings settings { get; } = new WMPSettings();
        public WMPControls controls { get; } = new WMPControls();
        public WMPCdromCollection cdromCollection { get; } = new WMPCdromCollection();

        public WMPMedia currentMedia
        {
            get { return controls.currentItem; }
        }

        /// <summary>
        /// Loads the file as the current media, stopped at position 0.
        /// </summary>
        public string URL
        {
            get { return url; }
            set
            {
                url = value;
                controls.currentItem = new WMPMedia(value);
                controls.stop();
            }
        }
    }

    public class WMPSettings
    {
        public bool autoStart { get; set; }
        public bool enableErrorDialogs { get; set; }
        public int volume { get; set; }
    }

    /// <summary>
    /// Title, Artist, Album and duration as the file's tags and audio properties give them.
    /// </summary>
    public class WMPMedia
    {
        private string artist = "";
        private string album = "";

        public WMPMedia(string file)
        {
            // Without a title tag, or when the file can't be read, the file name stands as title.
            name = Path.GetFileNameWithoutExtension(file);
            try
            {
                using (TagLib.File tagged = TagLib.File.Create(file))
                {
                    if (!string.IsNullOrEmpty(tagged.Tag.Title))
                        name = tagged.Tag.Title;
                    artist = tagged.Tag.JoinedPerformers ?? "";
                    album = tagged.Tag.Album ?? "";
                    duration = tagged.Properties.Duration.TotalSeconds;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The media's Title.
        /// </summary>
        public string name { get; set; }

        public double duration { get; private set; }

        public string getItemInfo(string info)
        {
            switch (info)
            {
                case "Title": return name;
                case "Artist": return artist;
                case "Album": return album;
                default: return "";
            }
        }
    }

    /// <summary>
    /// The position runs in real time while playing, holds while paused and never passes the
    /// current media's duration.
    /// </summary>
    public class WMPControls
    {
        private readonly Stopwatch clock = new Stopwatch();
        private double startPosition;

        public WMPMedia currentItem { get; internal set; }

        public double currentPosition
        {
            get
            {
                double position = startPosition + clock.Elapsed.TotalSeconds;
                return currentItem == null ? 0 : Math.Min(position, currentItem.duration);
            }
            set
            {
                startPosition = currentItem == null ? 0 : Math.Min(Math.Max(0, value), currentItem.duration);
                if (clock.IsRunning)
                    clock.Restart();
                else
                    clock.Reset();
            }
        }

        public void play()
        {
            if (currentItem != null)
                clock.Start();
        }

        public void pause()
        {
            startPosition = currentPosition;
            clock.Reset();
        }

        public void stop()
        {
            startPosition = 0;
            clock.Reset();
        }
    }

    public class WMPCdromCollection
    {
        public WMPCdrom Item(int index)
        {
            return new WMPCdrom();
        }
    }

    public class WMPCdrom
    {
        public WMPPlaylist Playlist { get; } = new WMPPlaylist();
    }

    public class WMPPlaylist
    {
        /// <summary>
        /// The TrackNN.cda entries at the root of the first CD-ROM drive; 0 without a disc.
        /// </summary>
        public int count
        {
            get
            {
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    if (drive.DriveType == DriveType.CDRom)
                        return drive.IsReady ? Directory.GetFiles(drive.RootDirectory.FullName, "Track??.cda").Length : 0;
                }
                return 0;
            }
        }
    }
}
