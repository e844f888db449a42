using System;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using WMPLib;

namespace MediaStorm
{
    /// <summary>
    /// Wraps one Windows Media Player instance and the playlist, and tracks a text status of
    /// "stopped", "playing" or "paused" that callers read back.
    /// </summary>
    public class classStormEngine
    {
        //Main player variable
        private WMPLib.WindowsMediaPlayer mediaPlayer;

        //Variable that have the engine state
        private string status;

        //Variable that have the CD tray state
        private Boolean trayState;

        //Variable that have the track duration
        private Double duration;

        //Variable that have the current position on the playlist
        private int currentPlaylistPosition;

        //Variable that have the current CD drive letter
        private string driveLetter;

        //Object for the playlist
        private classPlaylist playlist;

        /// <summary>
        /// If no drive reports as CD-ROM, driveLetter stays null.
        /// </summary>
        public classStormEngine()
        {
            //Instance the media player
            mediaPlayer = new WMPLib.WindowsMediaPlayerClass();

            //Instance and set the CD drive variable
            setCDDrive();

            //Disable auto play on the media player
            mediaPlayer.settings.autoStart = false;

            //Disable MP error dialogs
            mediaPlayer.settings.enableErrorDialogs = false;
            
            //Instance the playlist object
            playlist = new classPlaylist();

            //Set the state of the player to Stopped
            status = "stopped";
        }

        /// <summary>
        /// Only a "stopped" status loads a new URL; when paused or playing, the index is still
        /// recorded but the media already loaded resumes. Callers set the status to "stopped" first
        /// to switch tracks.
        /// </summary>
        public void play(int index)
        {
            // With an empty playlist the call does nothing, even if a URL is already loaded.
            if (getItemsNumber() != 0)
            {
                //Verify if the player is top play a new item
                if (status == "stopped")
                {
                    //Set in the variable the current playlist item
                    mediaPlayer.URL = playlist.getItem(index);
                }

                //Play the actual track
                
                mediaPlayer.controls.play();
                
                //Get the info of the actual track, to put in the screen
                mediaPlayer.currentMedia.name = mediaPlayer.currentMedia.name;
                

                //Set in the variable the current playlist position
                currentPlaylistPosition = index;

                //Get the duration of the actual track to put in the progress bar
                duration = mediaPlayer.currentMedia.duration;

                //Explicit set the state of the engine to Playing
                status = "playing";
            }
        }

        /// <summary>
        /// Always replaces the URL whatever the status, but still needs a non-empty playlist; the
        /// stored playlist position is not changed.
        /// </summary>
        public void play(string file)
        {
            if (getItemsNumber() != 0)
            {
                //Set in the variable the current playlist item
                mediaPlayer.URL = file;                
               
                //Play the actual track
                mediaPlayer.controls.play();

                //Get the info of the actual track, to put in the screen
                mediaPlayer.currentMedia.name = mediaPlayer.currentMedia.name;
               
                //Get the duration of the actual track to put in the progress bar
                duration = mediaPlayer.currentMedia.duration;

                //Explicit set the state of the engine to Playing
                status = "playing";
            }
        }

        public void pause()
        {
            mediaPlayer.controls.pause();
            status = "paused";
        }

        public void stop()
        {
            mediaPlayer.controls.stop();
            status = "stopped";
        }

        public double getCurrentDuration()
        {
            return duration;
        }

        /// <summary>
        /// Play comes before the seek; when the status is "stopped", play assigns the URL again,
        /// so a seek made before it would be lost.
        /// </summary>
        public void jumpToPosition(double position)
        {
            //Play the current item
            play(currentPlaylistPosition);

            //Set the Player current position to the position
            mediaPlayer.controls.currentPosition = position;
        }

        public void setCurrentPosition(double position)
        {
            mediaPlayer.controls.currentPosition = position; 
 
            System.Console.WriteLine("Current position: " + position);
        }

        public double getCurrentPosition()
        {
            return mediaPlayer.controls.currentPosition;
        }

        /// <summary>
        /// Windows Media Player volume runs from 0 to 100.
        /// </summary>
        public void setVolume(int volume)
        {
            mediaPlayer.settings.volume = volume;
        }

        public string getPlayerState()
        {
            return status;
        }

        public void setPlayerState(string state)
        {
            //Set the player state because, in some cases, we have to play, but we have to stop it, to set new file
            status = state;
        }

        public int getItemsNumber()
        {
            return playlist.getItemsNumber();
        }

        public string getPlaylistItem(int index)
        {
            return playlist.getItem(index);
        }

        public int getCurrentPlaylistItemNumber()
        {
            return currentPlaylistPosition;
        }

        public void addToPlaylist(string[] elements)
        {
            playlist.addItems(elements);
        }

        /// <summary>
        /// This loads the file into the main player, replacing whatever was loaded there.
        /// </summary>
        public string getFileInfo(string file, string info)
        {
            mediaPlayer.URL = file;
            mediaPlayer.currentMedia.name = mediaPlayer.currentMedia.name;
            return mediaPlayer.currentMedia.getItemInfo(info);
        }

        public string getCurrentItemInfo(string info)
        {
            return mediaPlayer.controls.currentItem.getItemInfo(info);
        }

        public void setCurrentItem(int index)
        {
            //Set the current item from playlist that is being played
            currentPlaylistPosition = index;
        }

        public void erasePlaylist()
        {
            playlist.erasePlaylist();
        }

        /// <summary>
        /// Appends the CD tracks after any existing items; the playlist is not cleared.
        /// </summary>
        public void LoadCD()
        {
            addToPlaylist(getCDTracksPath());
        }

        public Boolean isCDTrayOpen()
        {
            if (trayState == true)
                return true;
            else
                return false;
        }

        private int getCDTracks()
        {
            return mediaPlayer.cdromCollection.Item(0).Playlist.count;
        }

        /// <summary>
        /// Track numbers are padded to two digits: with drive "D", i = 0 gives "D:\Track01.cda" and
        /// i = 9 gives "D:\Track10.cda".
        /// </summary>
        private string[] getCDTracksPath()
        {
            string[] CDTracks = new string[getCDTracks()];
            for (int i = 0; i <= (getCDTracks()-1); i++)
            {
                if (i < 9)
                {
                    CDTracks[i] = driveLetter + ":\\Track0" + (i + 1) + ".cda";
                }
                else
                {
                    CDTracks[i] = driveLetter + ":\\Track" + (i + 1) + ".cda";
                }
            }

            return CDTracks;            
        }

        /// <summary>
        /// Takes the first CD-ROM drive in enumeration order. RootDirectory "D:\" minus its last
        /// two characters leaves "D".
        /// </summary>
        private void setCDDrive()
        {
            System.IO.DriveInfo[] myDrive = System.IO.DriveInfo.GetDrives();
            foreach(System.IO.DriveInfo d in myDrive)
            {
                if(d.DriveType == System.IO.DriveType.CDRom)
                {
                    driveLetter = d.RootDirectory.ToString();
                    driveLetter = driveLetter.Remove((driveLetter.Length)-2);
                    break;
                }
            }
        }

        public void savePlaylistM3U(string path)
        {
            playlist.savePlaylistM3U(path);
        }

        public void savePlaylistPLS(string path)
        {
            playlist.savePlaylistPLS(path);
        }    
    }
}
