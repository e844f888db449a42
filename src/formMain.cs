/*
 * Runs the main player window. The constructor builds the Windows Ribbon buttons and three taskbar
 * thumbnail buttons, and wires each one to handlers. Those handlers call into a single
 * classStormEngine, which holds the playlist, the current item index and a string player state.
 * The ListView is always rebuilt from the engine after a load, so ListView row i shows engine item
 * i; highlighting the playing row depends on that. A timer polls the engine to move the track bar
 * and to advance or stop at the end of a track. The form also offers tray, minimal-window and
 * playlist-saving commands.
 */
using RibbonLib;
using RibbonLib.Interop;
using RibbonLib.Controls;
using Microsoft.WindowsAPICodePack.Taskbar;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MediaStorm
{
    public partial class formMain : Form, IRibbonForm
    {
        /// <summary>
        /// Each value is cast to uint and passed to a RibbonButton constructor, which ties that
        /// button object to the command id. cmdApplicationMenu is the one value the constructor
        /// creates no button for.
        /// </summary>
        public enum ribbonCommands : uint
        {
            cmdApplicationMenu = 1000,
            buttonOpenFiles = 1001,
            buttonOpenFolder = 1002,
            buttonQuit = 1003,
            buttonOpenCDAudio = 1004,
            buttonSavePlaylistM3U = 1005,
            buttonSavePlaylistPLS = 1006,
            buttonPlay = 2001,
            buttonStop = 2002,
            buttonPrevious = 2003,
            buttonNext = 2004,
            buttonReduce = 2006,

            buttonTogglePlaylist = 2008,
            buttonMinimalMode = 2009,

            buttonAppendFiles = 2011,
            buttonAppendFolder = 2012,
            buttonErasePlaylist = 2013,

        }

        /*Misc Variables & Objects*/
        classMediaStorm MS;
        /// <summary>
        /// Created once in the constructor with the same engine and this form, then shown and
        /// hidden as needed rather than recreated.
        /// </summary>
        formMinimal formMinimalMode;
        TabbedThumbnail preview;
        /// <summary>
        /// Defaults to false and is set true after the first balloon tip, so the tray notice
        /// appears only on the first reduce in a run.
        /// </summary>
        private bool trayedBefore;
        /// <summary>
        /// The playlist, current index and "playing"/"paused" state live here; the handlers read
        /// them back after each action instead of keeping their own copies.
        /// </summary>
        public classStormEngine engine;
        /*Misc end*/

        /*RIBBON*/
        Ribbon ribbon = new Ribbon();

        RibbonButton buttonOpenFiles;
        RibbonButton buttonOpenFolder;
        RibbonButton buttonQuit;

        RibbonButton buttonPlay;
        RibbonButton buttonStop;
        RibbonButton buttonPrevious;
        RibbonButton buttonNext;
        RibbonButton buttonReduce;

        RibbonButton buttonTogglePlaylist;
        RibbonButton buttonMinimalMode;

        RibbonButton buttonAppendFiles;
        RibbonButton buttonAppendFolder;
        RibbonButton buttonErasePlaylist;

        RibbonButton buttonOpenCDAudio;
        RibbonButton buttonSavePlaylistM3U;
        RibbonButton buttonSavePlaylistPLS;

        ThumbnailToolbarButton thumbButtonPrevious;
        ThumbnailToolbarButton thumbButtonPlay;
        ThumbnailToolbarButton thumbButtonNext;

        /// <summary>
        /// Starts true because listPlaylist is visible by default; buttonTogglePlaylist_OnExecute
        /// keeps the two in step.
        /// </summary>
        bool isPlaylistShowed = true;

        /// <summary>
        /// Part of IRibbonForm; returns the form's Win32 handle.
        /// </summary>
        public IntPtr WindowHandle { get { return Handle; } }

        /// <summary>
        /// Order matters here: controls must exist before anything touches them, and the engine
        /// must exist before formMinimal receives it. The ribbon framework is initialised with this
        /// form before any RibbonButton is bound to it.
        /// </summary>
        public formMain()
        {
            InitializeComponent();

            /*misc initializations*/
            this.MS = new classMediaStorm();
            // The minimal window created later receives this same object, so both windows drive
            // one playlist.
            engine = new classStormEngine();
            /*misc end*/

            /*ribbon initializations*/
            ribbon.InitFramework(this);

            // Reading Handle forces the window handle to be created, which the taskbar calls below
            // also need.
            preview = new TabbedThumbnail(Handle, Handle);

            // Each RibbonButton binds one command id from ribbonCommands; an OnExecute handler is
            // attached to each further down.
            buttonOpenFiles = new RibbonButton(ribbon, (uint)ribbonCommands.buttonOpenFiles);
            buttonOpenFolder = new RibbonButton(ribbon, (uint)ribbonCommands.buttonOpenFolder);
            buttonQuit = new RibbonButton(ribbon, (uint)ribbonCommands.buttonQuit);

            buttonPlay = new RibbonButton(ribbon, (uint)ribbonCommands.buttonPlay);
            buttonStop = new RibbonButton(ribbon, (uint)ribbonCommands.buttonStop);
            buttonPrevious = new RibbonButton(ribbon, (uint)ribbonCommands.buttonPrevious);
            buttonNext = new RibbonButton(ribbon, (uint)ribbonCommands.buttonNext);
            buttonReduce = new RibbonButton(ribbon, (uint)ribbonCommands.buttonReduce);

            buttonTogglePlaylist = new RibbonButton(ribbon, (uint)ribbonCommands.buttonTogglePlaylist);
            buttonMinimalMode = new RibbonButton(ribbon, (uint)ribbonCommands.buttonMinimalMode);

            buttonAppendFiles = new RibbonButton(ribbon, (uint)ribbonCommands.buttonAppendFiles);
            buttonAppendFolder = new RibbonButton(ribbon, (uint)ribbonCommands.buttonAppendFolder);
            buttonErasePlaylist = new RibbonButton(ribbon, (uint)ribbonCommands.buttonErasePlaylist);

            buttonOpenCDAudio = new RibbonButton(ribbon, (uint)ribbonCommands.buttonOpenCDAudio);
            buttonSavePlaylistM3U = new RibbonButton(ribbon, (uint)ribbonCommands.buttonSavePlaylistM3U);
            buttonSavePlaylistPLS = new RibbonButton(ribbon, (uint)ribbonCommands.buttonSavePlaylistPLS);

            buttonOpenFiles.OnExecute += buttonOpenFiles_OnExecute;
            buttonOpenFolder.OnExecute += buttonOpenFolder_OnExecute;
            buttonQuit.OnExecute += buttonQuit_OnExecute;

            buttonPlay.OnExecute += buttonPlay_OnExecute;
            buttonStop.OnExecute += buttonStop_OnExecute;
            buttonPrevious.OnExecute += buttonPrevious_OnExecute;
            buttonNext.OnExecute += buttonNext_OnExecute;
            buttonReduce.OnExecute += buttonReduce_OnExecute;

            buttonTogglePlaylist.OnExecute += buttonTogglePlaylist_OnExecute;
            buttonMinimalMode.OnExecute += buttonMinimalMode_OnExecute;

            buttonAppendFiles.OnExecute += buttonAppendFiles_OnExecute;
            buttonAppendFolder.OnExecute += buttonAppendFolder_OnExecute;
            buttonErasePlaylist.OnExecute += buttonErasePlaylist_OnExecute;

            buttonOpenCDAudio.OnExecute += buttonOpenCDAudio_OnExecute;
            buttonSavePlaylistM3U.OnExecute += buttonSavePlaylistM3U_OnExecute;
            buttonSavePlaylistPLS.OnExecute += buttonSavePlaylistPLS_OnExecute;

            /*quick access button in taskbar*/
            thumbButtonPrevious = new ThumbnailToolbarButton(System.Drawing.Icon.FromHandle(Properties.Resources.pprevious16.GetHicon()), "Previous");
            thumbButtonPlay = new ThumbnailToolbarButton(System.Drawing.Icon.FromHandle(Properties.Resources.pplay16.GetHicon()), "Play");
            thumbButtonNext = new ThumbnailToolbarButton(System.Drawing.Icon.FromHandle(Properties.Resources.pnext16.GetHicon()), "Next");

            thumbButtonPrevious.Click += thumbButtonPrevious_Click;
            thumbButtonPlay.Click += thumbButtonPlay_Click;
            thumbButtonNext.Click += thumbButtonNext_Click;

            formMinimalMode = new formMinimal(this.engine, this);

            // The buttons appear on the taskbar thumbnail in the order given: previous, play,
            // next.
            TaskbarManager.Instance.ThumbnailToolbars.AddButtons(this.Handle, thumbButtonPrevious, thumbButtonPlay, thumbButtonNext);

        }

        /// <summary>
        /// Replaces the whole playlist with the files chosen in the dialog, then lists each item's
        /// "Title" in the ListView.
        /// </summary>
        private void open()
        {
            if (dialogOpenFile.ShowDialog() == DialogResult.OK)
            {
                // Only an accepted dialog sends the current item back to 0; a cancelled one
                // leaves it on the item being played.
                engine.setCurrentItem(0);
                engine.stop();
                engine.erasePlaylist();
                listPlaylist.Items.Clear();

                // The loop runs up to engine.getItemsNumber() rather than the number of selected
                // files, so the ListView matches whatever the engine actually stored.
                engine.addToPlaylist(dialogOpenFile.FileNames);
                for (int i = 0; i < engine.getItemsNumber(); i++)
                {
                    String itemTitle = engine.getFileInfo(engine.getPlaylistItem(i), "Title");
                    ListViewItem item = new ListViewItem(itemTitle);
                    listPlaylist.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Same replace-and-rebuild flow as open, but it collects every *.mp3 under the chosen
        /// folder, subfolders included.
        /// </summary>
        private void openFolder()
        {
            if (dialogBrowseFolder.ShowDialog() == DialogResult.OK)
            {
                engine.setCurrentItem(0);
                engine.stop();
                engine.erasePlaylist();
                ListViewItem item;
                string[] mp3files = Directory.GetFiles(dialogBrowseFolder.SelectedPath, "*.mp3", SearchOption.AllDirectories);
                engine.addToPlaylist(mp3files);

                listPlaylist.Items.Clear();
                for (int i = 0; i < engine.getItemsNumber(); i++)
                {
                    String itemTitle = engine.getFileInfo(engine.getPlaylistItem(i), "Title");
                    item = new ListViewItem(itemTitle);
                    listPlaylist.Items.Add(item);
                }
            }
        }

        /*functions called upon events*/
        private void play()
        {
            // Acts as a play/pause toggle keyed on the state string this form stores in the
            // engine. With an empty playlist and no "playing" state, nothing happens.
            if (engine.getPlayerState() == "playing")
            {
                engine.pause();
                thumbButtonPlay.Icon = System.Drawing.Icon.FromHandle(Properties.Resources.pplay16.GetHicon());
                thumbButtonPlay.Tooltip = "Play";
                // Hands the bar's current value to the engine as the position to resume from.
                engine.setCurrentPosition(barProgress.Value);
                timer.Enabled = false;
                engine.setPlayerState("paused");
            }
            else if (engine.getItemsNumber() != 0)
            {
                // Maximum must be set from the new duration before the timer starts writing
                // positions into barProgress.Value. A TrackBar throws if Value exceeds Maximum.
                engine.play(engine.getCurrentPlaylistItemNumber());
                barProgress.Maximum = (int)engine.getCurrentDuration();
                timer.Enabled = true;
                thumbButtonPlay.Icon = System.Drawing.Icon.FromHandle(Properties.Resources.ppause16.GetHicon());
                thumbButtonPlay.Tooltip = "Pause";
                /*highlighting certain item in the Listview to be the one being played*/
                listPlaylist.Items[engine.getCurrentPlaylistItemNumber()].BackColor = SystemColors.Highlight;
                /*retrieving information about media being played*/
                labelTitle.Text = engine.getCurrentItemInfo("Title");
                labelArtist.Text = engine.getCurrentItemInfo("Artist");
                labelAlbum.Text = engine.getCurrentItemInfo("Album");
                // engine.play does not set this string here, so every path that starts playback
                // sets it explicitly; play() reads it on the next call.
                engine.setPlayerState("playing");
            }
        }

        /// <summary>
        /// Advances one item only when one exists. For example, with 3 items and current index 2, 2
        /// &lt; 2 is false and nothing changes.
        /// </summary>
        private void playNext()
        {
            if (engine.getCurrentPlaylistItemNumber() < engine.getItemsNumber() - 1 && engine.getItemsNumber() != 0)
            {
                // The old row is un-highlighted before engine.play changes the index; the lines
                // after read the index back from the engine to highlight the new row.
                listPlaylist.Items[engine.getCurrentPlaylistItemNumber()].BackColor = SystemColors.Window;
                engine.stop();
                engine.play(engine.getCurrentPlaylistItemNumber() + 1);

                listPlaylist.Items[engine.getCurrentPlaylistItemNumber()].BackColor = SystemColors.Highlight;

                labelTitle.Text = engine.getCurrentItemInfo("Title");
                labelArtist.Text = engine.getCurrentItemInfo("Artist");
                labelAlbum.Text = engine.getCurrentItemInfo("Album");
                barProgress.Maximum = (int)engine.getCurrentDuration();

                engine.setPlayerState("playing");
                timer.Enabled = true;
            }
        }

        /// <summary>
        /// Steps back one item only when the current index is above 0. For example, at index 0 the
        /// call does nothing.
        /// </summary>
        private void playPrevious()
        {
            if (engine.getCurrentPlaylistItemNumber() < engine.getItemsNumber() && engine.getCurrentPlaylistItemNumber() > 0)
            {
                listPlaylist.Items[engine.getCurrentPlaylistItemNumber()].BackColor = SystemColors.Window;
                engine.stop();
                engine.play(engine.getCurrentPlaylistItemNumber() - 1);

                listPlaylist.Items[engine.getCurrentPlaylistItemNumber()].BackColor = SystemColors.Highlight;

                labelTitle.Text = engine.getCurrentItemInfo("Title");
                labelArtist.Text = engine.getCurrentItemInfo("Artist");
                labelAlbum.Text = engine.getCurrentItemInfo("Album");
                barProgress.Maximum = (int)engine.getCurrentDuration();

                timer.Enabled = true;
                engine.setPlayerState("playing");
            }
        }

        /// <summary>
        /// The count guard keeps the row lookup in range; the bar is reset to its minimum, so a
        /// later play starts the display from the left.
        /// </summary>
        private void stop()
        {
            if (engine.getItemsNumber() > 0)
            {
                listPlaylist.Items[engine.getCurrentPlaylistItemNumber()].BackColor = SystemColors.Window;
                engine.stop();
                timer.Enabled = false;
                barProgress.Value = barProgress.Minimum;
            }
        }

        /*handlers for events*/
        private void timer_Tick(object sender, EventArgs e)
        {
            // Treats the last unit of the duration as the end of the track. For example, with a
            // duration of 180, a position of 179 is not below 179, so the else branch runs.
            if (engine.getCurrentPosition() < (int)engine.getCurrentDuration() - 1)
            {
                barProgress.Value = (int)engine.getCurrentPosition();
            }
            else
            {
                // At the end of a track the next item plays if one exists; otherwise stop()
                // disables the timer and resets the bar.
                if (engine.getCurrentPlaylistItemNumber() < engine.getItemsNumber() - 1)
                {
                    playNext();
                }
                else
                {
                    stop();
                }
            }
        }

        /// <summary>
        /// Fires when the user releases the bar after clicking or dragging. It seeks the engine to
        /// the bar's value and restarts playback of the current item. It works with
        /// barProgress_MouseDown, which paused the timer.
        /// </summary>
        private void barProgress_MouseCaptureChanged(object sender, EventArgs e)
        {
            barProgress.Maximum = (int)engine.getCurrentDuration();
            engine.jumpToPosition(barProgress.Value);
            engine.play(engine.getCurrentPlaylistItemNumber());
            timer.Enabled = true;
        }

        private void barProgress_MouseDown(object sender, MouseEventArgs e)
        {
            // Stops the timer while the user holds the bar, so timer_Tick does not overwrite the
            // value being dragged.
            timer.Enabled = false;
        }

        /// <summary>
        /// Switches playback to the double-clicked row. MultiSelect is false, so SelectedIndices[0]
        /// is the single chosen row.
        /// </summary>
        private void listPlaylist_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (engine.getItemsNumber() != 0)
            {
                stop();
                listPlaylist.Items[engine.getCurrentPlaylistItemNumber()].BackColor = SystemColors.Window;
                engine.setCurrentItem(listPlaylist.SelectedIndices[0]);
                play();
                listPlaylist.Items[engine.getCurrentPlaylistItemNumber()].BackColor = SystemColors.Highlight;
            }
        }

        private void formMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Tears down the ribbon framework that was set up in the constructor with
            // InitFramework.
            ribbon.DestroyFramework();
        }

        /// <summary>
        /// Called through IRibbonForm with the ribbon's new height, which becomes the splitter
        /// distance of splitRibbon.
        /// </summary>
        public void RibbonHeightUpdated(int newHeight)
        {
            splitRibbon.SplitterDistance = newHeight;
        }
        /*EVENTS*/
        /*FILES*/
        private void buttonOpenFiles_OnExecute(PropertyKeyRef key, PropVariantRef currentValue, IUISimplePropertySet commandExecutionProperties)
        {
            open();
        }

        private void buttonOpenFolder_OnExecute(PropertyKeyRef key, PropVariantRef currentValue, IUISimplePropertySet commandExecutionProperties)
        {
            openFolder();
        }

        private void buttonQuit_OnExecute(PropertyKeyRef key, PropVariantRef currentValue, IUISimplePropertySet commandExecutionProperties)
        {
            MS.Quit();
        }

        /*PLAYBACK*/
        private void buttonPlay_OnExecute(PropertyKeyRef key, PropVariantRef currentValue, IUISimplePropertySet commandExecutionProperties)
        {
            play();
        }

        private void buttonStop_OnExecute(PropertyKeyRef key, PropVariantRef currentValue, IUISimplePropertySet commandExecutionProperties)
        {
            stop();
        }

        private void buttonPrevious_OnExecute(PropertyKeyRef key, PropVariantRef currentValue, IUISimplePropertySet commandExecutionProperties)
        {
            playPrevious();
        }

        private void buttonNext_OnExecute(PropertyKeyRef key, PropVariantRef currentValue, IUISimplePropertySet commandExecutionProperties)
        {
            playNext();
        }

        /*WINDOW*/
        private void buttonReduce_OnExecute(PropertyKeyRef key, PropVariantRef currentValue, IUISimplePropertySet commandExecutionProperties)
        {
            // Hides the window and shows the tray icon; notifyIcon_Click reverses both.
            this.Hide();
            notifyIcon.Visible = true;
            if (!trayedBefore)
            {
                // The balloon is requested for 5000 ms.
                notifyIcon.ShowBalloonTip(5000, "MediaStorm reduced to tray",
                    "MediaStorm is now in the tray icon. Click on the icon to show it again",
                    ToolTipIcon.Info);
                trayedBefore = true;
            }
        }

        private void buttonTogglePlaylist_OnExecute(PropertyKeyRef key, PropVariantRef currentValue, IUISimplePropertySet commandExecutionProperties)
        {
            // Flips the playlist's visibility and keeps isPlaylistShowed in step with it.
            if (isPlaylistShowed == true)
            {
                listPlaylist.Visible = false;
                isPlaylistShowed = false;
            }
            else
            {
                listPlaylist.Visible = true;
                isPlaylistShowed = true;
            }
        }

        private void buttonMinimalMode_OnExecute(PropertyKeyRef key, PropVariantRef currentValue, IUISimplePropertySet commandExecutionProperties)
        {
            // Shows the shared minimal window before hiding this one, so a window stays on screen.
            formMinimalMode.Show();
            this.Hide();
        }
        /*PLAYLIST*/
        private void buttonAppendFiles_OnExecute(PropertyKeyRef key, PropVariantRef currentValue, IUISimplePropertySet commandExecutionProperties)
        {
            // Unlike open(), this keeps the existing playlist and current index and adds the new
            // files to them. The ListView is then rebuilt from the full engine playlist so row
            // indices still match engine indices.
            if (dialogOpenFile.ShowDialog() == DialogResult.OK)
            {
                engine.stop();
                listPlaylist.Items.Clear();

                engine.addToPlaylist(dialogOpenFile.FileNames);
                for (int i = 0; i < engine.getItemsNumber(); i++)
                {
                    String itemTitle = engine.getFileInfo(engine.getPlaylistItem(i), "Title");
                    ListViewItem item = new ListViewItem(itemTitle);
                    listPlaylist.Items.Add(item);
                }
            }
        }

        private void buttonAppendFolder_OnExecute(PropertyKeyRef key, PropVariantRef currentValue, IUISimplePropertySet commandExecutionProperties)
        {
            if (dialogBrowseFolder.ShowDialog() == DialogResult.OK)
            {
                engine.stop();
                ListViewItem item;
                // Adds every *.mp3 under the folder, subfolders included, to the existing
                // playlist, then rebuilds the whole ListView.
                string[] mp3files = Directory.GetFiles(dialogBrowseFolder.SelectedPath, "*.mp3", SearchOption.AllDirectories);
                engine.addToPlaylist(mp3files);

                listPlaylist.Items.Clear();
                for (int i = 0; i < engine.getItemsNumber(); i++)
                {
                    String itemTitle = engine.getFileInfo(engine.getPlaylistItem(i), "Title");
                    item = new ListViewItem(itemTitle);
                    listPlaylist.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Clears both the ListView and the engine playlist, and resets the index to 0 so the next
        /// load starts at the first item.
        /// </summary>
        private void buttonErasePlaylist_OnExecute(PropertyKeyRef key, PropVariantRef currentValue, IUISimplePropertySet commandExecutionProperties)
        {
            listPlaylist.Items.Clear();
            engine.erasePlaylist();
            engine.setCurrentItem(0);
        }
        /*ADVANCED*/
        private void buttonOpenCDAudio_OnExecute(PropertyKeyRef key, PropVariantRef currentValue, IUISimplePropertySet commandExecutionProperties)
        {
            // Playback is stopped and the playlist emptied before engine.LoadCD fills it again.
            // The ListView is then filled from the engine in the same way as a file load.
            listPlaylist.Items.Clear();
            engine.stop();
            engine.setCurrentItem(0);
            engine.erasePlaylist();
            engine.LoadCD();
            for (int i = 0; i < engine.getItemsNumber(); i++)
            {
                String itemTitle = engine.getFileInfo(engine.getPlaylistItem(i), "Title");
                ListViewItem item = new ListViewItem(itemTitle);
                listPlaylist.Items.Add(item);
            }
        }

        private void buttonSavePlaylistM3U_OnExecute(PropertyKeyRef key, PropVariantRef currentValue, IUISimplePropertySet commandExecutionProperties)
        {
            // The filter is set on each call because the same save dialog is shared with the PLS
            // command.
            dialogSaveFile.Filter = "Playlist file (*.m3u)|*.m3u";
            if (dialogSaveFile.ShowDialog() == DialogResult.OK)
            {
                engine.savePlaylistM3U(dialogSaveFile.FileName);
            }
        }

        private void buttonSavePlaylistPLS_OnExecute(PropertyKeyRef key, PropVariantRef currentValue, IUISimplePropertySet commandExecutionProperties)
        {
            // Overwrites the M3U filter left by the other save command on the shared dialog.
            dialogSaveFile.Filter = "Playlist file (*.pls)|*.pls";
            if (dialogSaveFile.ShowDialog() == DialogResult.OK)
            {
                engine.savePlaylistPLS(dialogSaveFile.FileName);
            }
        }

        /// <summary>
        /// Restores and focuses the window hidden by buttonReduce_OnExecute, then removes the tray
        /// icon until the next reduce.
        /// </summary>
        private void notifyIcon_Click(object sender, EventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.Activate();
            notifyIcon.Visible = false;

        }

        /// <summary>
        /// The taskbar buttons call the same methods as the ribbon commands, so both behave the
        /// same; play() also swaps this button's icon and tooltip.
        /// </summary>
        private void thumbButtonPlay_Click(object sender, EventArgs e)
        {
            play();
        }

        private void thumbButtonNext_Click(object sender, EventArgs e)
        {
            playNext();
        }

        private void thumbButtonPrevious_Click(object sender, EventArgs e)
        {
            playPrevious();
        }

    }
}
