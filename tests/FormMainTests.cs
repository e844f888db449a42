/*
 * Each test starts MediaStorm's main window and works it only through the Ui helpers: pressing
 * ribbon, taskbar and minimal-mode buttons, answering the modal dialogs, raising mouse events and
 * waiting while messages pump. It then checks the playlist rows, the labels, the progress bar, the
 * row highlight and the engine's state. Ui.Answer or Ui.Cancel must come before the Press that
 * opens a dialog. Press blocks inside the modal dialog, and only the timer queued beforehand can
 * close it. Tracks are short silent mp3 files written into a per-test temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MediaStorm;
using Xunit;

/// <summary>
/// The jobs of MediaStorm, each started from the main window's ribbon strip as a user would.
/// </summary>
public class FormMainTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test writes its tracks into a fresh
    /// random folder.
    /// </summary>
    private readonly string folder = Ui.Folder();

    public void Dispose()
    {
        Ui.CloseAll();
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// Opens Alpha (tagged) and b (untagged), 4 seconds each, through the Open files dialog.
    /// </summary>
    private formMain StartWithTwoTracks(int seconds = 4)
    {
        // Alpha is tagged; b has no tags, so its title falls back to the file name "b".
        Ui.Track(folder, "a.mp3", seconds, "Alpha");
        Ui.Track(folder, "b.mp3", seconds, null);
        formMain form = Ui.Start();
        // The first text typed is the folder itself, which moves the dialog there; the second
        // names both files, so they are opened as one selection.
        Ui.Answer(folder, "\"a.mp3\" \"b.mp3\"");
        Ui.Press(form, "Open files");
        return form;
    }

    [Fact]
    public void StartShowsTheRibbonAnEmptyPlaylistAndTheTaskbarButtons()
    {
        formMain form = Ui.Start();

        Assert.Equal("Media Storm", form.Text);
        // Ui.Buttons walks the controls in order, so this also fixes the order in which the ribbon
        // buttons were created.
        Assert.Equal(new[] { "Open files", "Open folder", "Quit", "Play / Pause", "Stop", "Previous", "Next", "Reduce to tray",
            "Show / hide playlist", "Minimal mode", "Append files", "Append folder", "Erase playlist", "Open CD audio",
            "Save playlist (M3U)", "Save playlist (PLS)" }, Array.ConvertAll(Ui.Buttons(form), b => b.Text));
        Assert.Empty(Ui.Rows(form));
        Assert.True(Ui.Find<TrackBar>(form, "barProgress").Visible);
        Assert.Equal(new[] { "Previous", "Play", "Next" }, Array.ConvertAll(Ui.Buttons(Ui.Taskbar()), b => b.Text));
    }

    [Fact]
    public void OpenFilesReplacesThePlaylistAndAppendFilesFollowsIt()
    {
        formMain form = StartWithTwoTracks();
        Assert.Equal(new[] { "Alpha", "b" }, Ui.Rows(form));
        Ui.Press(form, "Play / Pause");
        // Item 1 is made current so the cancelled dialog below can be seen to keep it.
        Ui.Press(form, "Next");

        // A cancelled dialog leaves the playing item current.
        Ui.Cancel();
        Ui.Press(form, "Open files");
        Assert.Equal(1, form.engine.getCurrentPlaylistItemNumber());

        Ui.Answer(folder, "\"b.mp3\"");
        Ui.Press(form, "Open files");
        Assert.Equal(new[] { "b" }, Ui.Rows(form));
        // Opening files replaces the playlist, so playback stops and the current item goes back to
        // 0.
        Assert.Equal("stopped", form.engine.getPlayerState());
        Assert.Equal(0, form.engine.getCurrentPlaylistItemNumber());

        Ui.Answer(folder, "\"a.mp3\" \"b.mp3\"");
        Ui.Press(form, "Append files");
        // Appending keeps the existing row and allows the same file to appear twice.
        Assert.Equal(new[] { "b", "Alpha", "b" }, Ui.Rows(form));
        Assert.Equal(3, form.engine.getItemsNumber());
    }

    [Fact]
    public void OpenFolderAndAppendFolderTakeTheMp3FilesOfItsSubfolders()
    {
        Ui.Track(folder, "a.mp3", 4, "Alpha");
        // A track in a subfolder and a text file check that the folder is searched recursively and
        // that only mp3 files are taken.
        Ui.Track(folder, "sub/c.mp3", 4, "Gamma");
        File.WriteAllText(Path.Combine(folder, "notes.txt"), "not media");
        formMain form = Ui.Start();
        ((FolderBrowserDialog)Ui.Field(form, "dialogBrowseFolder")).SelectedPath = folder;

        // The folder browser's private field was set to the folder beforehand, so the dialog is
        // accepted without typing anything.
        Ui.Answer();
        Ui.Press(form, "Open folder");
        // The rows are sorted before comparing, because this test does not depend on the order in
        // which the files are listed.
        Assert.Equal(new[] { "Alpha", "Gamma" }, Ui.Rows(form).OrderBy(t => t));

        Ui.Press(form, "Next");
        Ui.Cancel();
        Ui.Press(form, "Open folder");
        Assert.Equal(1, form.engine.getCurrentPlaylistItemNumber());

        Ui.Answer();
        Ui.Press(form, "Append folder");
        Assert.Equal(4, Ui.Rows(form).Length);
        // Appending the same folder lists the same two files again in the same order, so row 2
        // repeats row 0.
        Assert.Equal(Ui.Rows(form)[0], Ui.Rows(form)[2]);
    }

    [Fact]
    public void PlayShowsTheItemAndMovesTheBarPauseHoldsItAndPlayResumes()
    {
        formMain form = StartWithTwoTracks();
        TrackBar bar = Ui.Find<TrackBar>(form, "barProgress");

        Ui.Press(form, "Play / Pause");
        Assert.True(Ui.Highlighted(form, 0));
        Assert.Equal(new[] { "Alpha", "Alpha artist", "Alpha album" },
            new[] { Ui.Find<Label>(form, "labelTitle").Text, Ui.Find<Label>(form, "labelArtist").Text, Ui.Find<Label>(form, "labelAlbum").Text });
        // Track writes a little over four seconds of frames, so the bar's maximum of 4 matches the
        // duration in whole seconds.
        Assert.Equal(4, bar.Maximum);
        Assert.Equal("Pause", Ui.Buttons(Ui.Taskbar())[1].Text);
        // Until pumps messages while it waits, which lets the form's timer move the bar.
        Assert.True(Ui.Until(() => bar.Value >= 1, 2000));

        Ui.Press(form, "Play / Pause");
        int paused = bar.Value;
        Assert.Equal("Play", Ui.Buttons(Ui.Taskbar())[1].Text);
        // A condition that is never true turns Until into a 1.2-second wait that still pumps
        // messages; the paused bar and position must not move during it.
        Ui.Until(() => false, 1200);
        Assert.Equal(paused, bar.Value);
        Assert.Equal(paused, form.engine.getCurrentPosition());

        Ui.Press(form, "Play / Pause");
        Assert.Equal("playing", form.engine.getPlayerState());
        // Resuming continues from the paused position instead of restarting at 0.
        Assert.InRange(form.engine.getCurrentPosition(), paused, paused + 0.5);
        Assert.True(Ui.Until(() => bar.Value > paused, 1500));
    }

    [Fact]
    public void StopPutsTheBarBackAndClearsTheHighlight()
    {
        formMain form = StartWithTwoTracks();
        TrackBar bar = Ui.Find<TrackBar>(form, "barProgress");
        Ui.Press(form, "Play / Pause");
        Assert.True(Ui.Until(() => bar.Value >= 1, 2000));

        Ui.Press(form, "Stop");

        Assert.Equal(0, bar.Value);
        Assert.False(Ui.Highlighted(form, 0));
        Assert.Equal("stopped", form.engine.getPlayerState());
        Assert.Equal(0, form.engine.getCurrentPosition());
    }

    [Fact]
    public void NextAndPreviousMoveThroughThePlaylistAndStopAtItsEnds()
    {
        formMain form = StartWithTwoTracks();
        Ui.Press(form, "Play / Pause");

        Ui.Press(form, "Next");
        Assert.True(Ui.Highlighted(form, 1));
        Assert.False(Ui.Highlighted(form, 0));
        Assert.Equal("b", Ui.Find<Label>(form, "labelTitle").Text);
        Ui.Press(form, "Next");
        // Next on the last item stays on it, and Previous on the first item stays on item 0
        // without stopping playback.
        Assert.Equal(1, form.engine.getCurrentPlaylistItemNumber());

        Ui.Press(form, "Previous");
        Assert.True(Ui.Highlighted(form, 0));
        Assert.False(Ui.Highlighted(form, 1));
        Assert.Equal("Alpha", Ui.Find<Label>(form, "labelTitle").Text);
        Ui.Press(form, "Previous");
        Assert.Equal(0, form.engine.getCurrentPlaylistItemNumber());
        Assert.Equal("playing", form.engine.getPlayerState());
    }

    [Fact]
    public void ATrackReachingItsEndPlaysTheNextAndTheLastStops()
    {
        // Two-second tracks let the automatic move to the next item, and the stop after the last
        // one, both happen within the waits below.
        formMain form = StartWithTwoTracks(2);
        Ui.Press(form, "Play / Pause");

        Assert.True(Ui.Until(() => Ui.Highlighted(form, 1), 2500));
        // The extra wait checks that the second track keeps playing after the switch.
        Ui.Until(() => false, 500);
        Assert.Equal("playing", form.engine.getPlayerState());
        Assert.Equal("b", Ui.Find<Label>(form, "labelTitle").Text);

        // Nothing wraps around: once the last track ends, playback stops and its highlight is
        // cleared.
        Assert.True(Ui.Until(() => form.engine.getPlayerState() == "stopped", 2500));
        Assert.False(Ui.Highlighted(form, 1));
    }

    [Fact]
    public void DoubleClickingARowPlaysIt()
    {
        formMain form = StartWithTwoTracks();
        ListView list = Ui.Find<ListView>(form, "listPlaylist");

        list.Items[1].Selected = true;
        // The protected OnMouseDoubleClick is called through reflection, acting on the row
        // selected above.
        Ui.Raise(list, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 10, 25, 0));

        Assert.Equal("playing", form.engine.getPlayerState());
        Assert.Equal(1, form.engine.getCurrentPlaylistItemNumber());
        Assert.True(Ui.Highlighted(form, 1));
        Assert.Equal("b", Ui.Find<Label>(form, "labelTitle").Text);
    }

    [Fact]
    public void DroppingTheBarGoesOnFromThere()
    {
        formMain form = StartWithTwoTracks();
        TrackBar bar = Ui.Find<TrackBar>(form, "barProgress");
        Ui.Press(form, "Play / Pause");

        // MouseDown, a new value, then the loss of mouse capture stand in for a drag of the bar;
        // the seek to 2 seconds happens on the drop, and playback continues from there on the same
        // item.
        Ui.Raise(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        bar.Value = 2;
        Ui.Raise(bar, "OnMouseCaptureChanged", EventArgs.Empty);

        Assert.InRange(form.engine.getCurrentPosition(), 2, 2.2);
        Assert.True(Ui.Until(() => form.engine.getCurrentPosition() > 2.4, 1000));
        Assert.Equal(0, form.engine.getCurrentPlaylistItemNumber());
    }

    [Fact]
    public void SavePlaylistWritesM3UAndPls()
    {
        formMain form = StartWithTwoTracks();
        string a = Path.Combine(folder, "a.mp3"), b = Path.Combine(folder, "b.mp3");

        Ui.Answer(Path.Combine(folder, "list.m3u"));
        Ui.Press(form, "Save playlist (M3U)");
        // M3U holds one full path per line and nothing else.
        Assert.Equal(new[] { a, b }, File.ReadAllLines(Path.Combine(folder, "list.m3u")));

        Ui.Answer(Path.Combine(folder, "list.pls"));
        Ui.Press(form, "Save playlist (PLS)");
        // PLS entries are numbered from 1, and each title is the one shown in the list, so the
        // untagged file is titled "b".
        Assert.Equal(new[] { "[Playlist]", "File1=" + a, "Title1=Alpha", "File2=" + b, "Title2=b", "NumberOfEntries=2", "Version=2" },
            File.ReadAllLines(Path.Combine(folder, "list.pls")));
    }

    [Fact]
    public void OpenCDAudioWithoutADriveEmptiesThePlaylist()
    {
        formMain form = StartWithTwoTracks();

        Ui.Press(form, "Open CD audio");

        Assert.Empty(Ui.Rows(form));
        Assert.Equal(0, form.engine.getItemsNumber());
    }

    [Fact]
    public void ErasePlaylistEmptiesItAndPlayThenDoesNothing()
    {
        formMain form = StartWithTwoTracks();
        Ui.Press(form, "Next");
        // Item 1 is made current before erasing, so appending afterwards shows that erasing also
        // resets the current item to 0.
        Ui.Press(form, "Stop");

        Ui.Press(form, "Erase playlist");
        Ui.Press(form, "Play / Pause");

        Assert.Empty(Ui.Rows(form));
        Assert.Equal(0, form.engine.getItemsNumber());
        Assert.Equal("stopped", form.engine.getPlayerState());

        // A file appended after erasing is the first item again.
        Ui.Answer(folder, "\"a.mp3\"");
        Ui.Press(form, "Append files");
        Ui.Press(form, "Play / Pause");
        Assert.True(Ui.Highlighted(form, 0));
    }

    [Fact]
    public void ReduceToTrayHidesTheWindowUntilTheTrayIconIsClicked()
    {
        formMain form = Ui.Start();
        // The tray icon is read from the form's private notifyIcon field.
        NotifyIcon tray = (NotifyIcon)Ui.Field(form, "notifyIcon");

        Ui.Press(form, "Reduce to tray");
        Assert.False(form.Visible);
        Assert.True(tray.Visible);

        // NotifyIcon's protected OnClick is raised through reflection, as a click on the tray icon
        // would.
        Ui.Raise(tray, "OnClick", EventArgs.Empty);
        Assert.True(form.Visible);
        Assert.False(tray.Visible);
    }

    [Fact]
    public void ShowHidePlaylistTogglesThePlaylist()
    {
        formMain form = Ui.Start();
        ListView list = Ui.Find<ListView>(form, "listPlaylist");

        Ui.Press(form, "Show / hide playlist");
        Assert.False(list.Visible);
        Ui.Press(form, "Show / hide playlist");
        Assert.True(list.Visible);
    }

    [Fact]
    public void MinimalModeSwapsWindowsAndItsPlayButtonFollowsPlayback()
    {
        formMain form = StartWithTwoTracks();

        Ui.Press(form, "Minimal mode");
        // Single also checks that pressing the button opened exactly one minimal window.
        Form minimal = Application.OpenForms.OfType<formMinimal>().Single();
        Assert.False(form.Visible);
        Assert.True(minimal.Visible);

        Button play = Ui.Find<Button>(minimal, "buttonPlay");
        System.Drawing.Image playImage = play.BackgroundImage;
        play.PerformClick();
        Assert.Equal("playing", form.engine.getPlayerState());
        System.Drawing.Image pauseImage = play.BackgroundImage;
        // The background images are compared by reference: each press of the minimal window's play
        // button swaps the image to match the new state.
        Assert.NotSame(playImage, pauseImage);
        play.PerformClick();
        Assert.Equal("paused", form.engine.getPlayerState());
        Assert.NotSame(pauseImage, play.BackgroundImage);

        Ui.Find<Button>(minimal, "buttonMainMode").PerformClick();
        Assert.True(form.Visible);
        Assert.False(minimal.Visible);
    }

    [Fact]
    public void QuitEndsTheProgramAndClosingTheWindowReleasesTheRibbon()
    {
        // The program's own message loop, as Program.Main runs it, ends on Quit.
        formMain quitting = null;
        // The form is created and run on its own thread so that Application.Run has a message loop
        // for Quit to end; Quit is pressed once the window has first been shown.
        Thread program = new Thread(() =>
        {
            quitting = new formMain();
            quitting.Shown += (sender, e) => Ui.Press(quitting, "Quit");
            Application.Run(quitting);
        });
        program.Start();
        // A ten-second Join catches a loop that never ends, and a disposed form shows that it
        // closed when the loop returned.
        Assert.True(program.Join(10000));
        Assert.True(quitting.IsDisposed);

        formMain form = Ui.Start();
        // The parent of the ribbon buttons is the ribbon strip; after Close it no longer belongs
        // to the form, which shows that the ribbon framework was released.
        Control strip = Ui.Buttons(form)[0].Parent;
        form.Close();
        Assert.Null(strip.Parent);
    }

    [Fact]
    public void TaskbarButtonsPlayAndGoToTheNextItem()
    {
        formMain form = StartWithTwoTracks();

        Ui.Press(Ui.Taskbar(), "Play");
        Assert.Equal("playing", form.engine.getPlayerState());
        Assert.True(Ui.Highlighted(form, 0));

        Ui.Press(Ui.Taskbar(), "Next");
        Assert.True(Ui.Highlighted(form, 1));
        Assert.Equal(1, form.engine.getCurrentPlaylistItemNumber());
    }

    [Fact]
    public void PlaylistRefusesABatchPastItsCapacityAndAnswersErrorOutsideIt()
    {
        // The engine is used without a window here. A batch of 10001 entries is refused as a whole
        // and leaves the playlist empty. An index outside the playlist, including 0 on an empty
        // playlist, gives the text "Error".
        classStormEngine engine = new classStormEngine();

        Assert.ThrowsAny<ArgumentException>(() => engine.addToPlaylist(new string[10001]));
        Assert.Equal(0, engine.getItemsNumber());
        Assert.Equal("Error", engine.getPlaylistItem(-1));
        Assert.Equal("Error", engine.getPlaylistItem(0));
        Assert.Equal("Error", engine.getPlaylistItem(1));
    }
}
