/*
 * Keeps media file paths in a fixed array of 10000 slots with a separate count of used slots. It
 * writes them out either as an M3U list with one path per line, or as a PLS list of numbered File
 * and Title lines followed by the entry count and version. PLS titles come from loading each path
 * into a new Windows Media Player object.
 */
using System;
using System.Collections.Generic;
using WMPLib;
using System.IO;

namespace MediaStorm
{
    class classPlaylist
    {
        private string[] playlist;
        private int playlistItems;
        private int playlistLength;

        public classPlaylist()
        {
            playlistLength = 10000;
            playlist = new string[playlistLength];
            playlistItems = 0;
        }

        public void addItems(string[] items)
        {
            // CopyTo throws when the items don't fit after the used slots, so the count is only
            // raised after a successful copy.
            items.CopyTo(playlist, playlistItems);
            playlistItems = playlistItems + items.Length;
        }

        public string getItem(int index)
        {
            // Indexes below zero or at or above the count return "Error" instead of throwing.
            if (index >= 0 && index < playlistItems)
            {
                return playlist[index];
            }
            else
            {
                return "Error";
            }
        }

        public int getItemsNumber()
        {
            return playlistItems;
        }

        public void erasePlaylist()
        {
            playlist.Initialize();
            // Zeroing the count empties the list, since getItem only reads below it; later adds
            // overwrite the old slots.
            playlistItems = 0;
        }

        public void savePlaylistM3U(string filePath)
        {
            StreamWriter sw = new StreamWriter(filePath);

            for(int i = 0; i < getItemsNumber(); i++)
            {
                sw.WriteLine(getItem(i));
            }
            sw.Close();
        }

        public void savePlaylistPLS(string filePath)
        {
            StreamWriter sw = new StreamWriter(filePath);
            sw.WriteLine("[Playlist]");
            int i;
            for (i = 0; i < getItemsNumber(); i++)
            {
                sw.WriteLine("File" + (i + 1) + "=" + getItem(i));
                sw.WriteLine("Title" + (i + 1) + "=" + getFileTitle(getItem(i), "Title"));
            }
            // After the loop i equals the item count, so three entries give NumberOfEntries=3.
            sw.WriteLine("NumberOfEntries=" + i);
            sw.WriteLine("Version=2");
            sw.Close();
        }

        private string getFileTitle(string file, string info)
        {
            IWMPPlayer4 mediaPlayer;
            mediaPlayer = new WindowsMediaPlayerClass();
            mediaPlayer.settings.autoStart = false;
            mediaPlayer.URL = file;
            mediaPlayer.currentMedia.name = mediaPlayer.currentMedia.name;
            
            return mediaPlayer.controls.currentItem.getItemInfo("Title");
        }
    }
}
