using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MediaStorm;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives MediaStorm's windows as a user would: presses buttons, answers the file dialogs and
/// waits while the program's own timer runs.
/// </summary>
static class Ui
{
    public static formMain Start()
    {
        Application.EnableVisualStyles();
        formMain form = new formMain();
        form.Show();
        return form;
    }

    public static void CloseAll()
    {
        foreach (Form form in new ArrayList(Application.OpenForms))
            form.Dispose();
    }

    public static T Find<T>(Control form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    public static object Field(object owner, string name)
    {
        return owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
    }

    /// <summary>
    /// Raises a control's own event, as a mouse or a click on it would.
    /// </summary>
    public static void Raise(object control, string method, EventArgs e)
    {
        control.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
    }

    public static Button[] Buttons(Control parent)
    {
        return parent.Controls.Cast<Control>().SelectMany(c => (c as Button) == null ? Buttons(c) : new[] { (Button)c }).ToArray();
    }

    public static void Press(Control parent, string label)
    {
        Buttons(parent).Single(b => b.Text == label).PerformClick();
    }

    public static Form Taskbar()
    {
        return Application.OpenForms.Cast<Form>().Single(f => f.Text.EndsWith("(taskbar)"));
    }

    public static string[] Rows(formMain form)
    {
        return Find<ListView>(form, "listPlaylist").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
    }

    public static bool Highlighted(formMain form, int row)
    {
        return Find<ListView>(form, "listPlaylist").Items[row].BackColor == System.Drawing.SystemColors.Highlight;
    }

    public static bool Until(Func<bool> condition, int milliseconds)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!condition() && watch.ElapsedMilliseconds < milliseconds)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return condition();
    }

    /// <summary>
    /// Answers the next dialog: each text is typed into its file name box and accepted in turn;
    /// with no text, the dialog is accepted as it stands.
    /// </summary>
    public static void Answer(params string[] texts)
    {
        OnDialog(dialog =>
        {
            foreach (string text in texts)
            {
                dialog.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = text;
                ((Button)dialog.AcceptButton).PerformClick();
            }
            if (texts.Length == 0)
                ((Button)dialog.AcceptButton).PerformClick();
        });
    }

    public static void Cancel()
    {
        OnDialog(dialog => ((Button)dialog.CancelButton).PerformClick());
    }

    private static void OnDialog(Action<Form> answer)
    {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 100;
        timer.Tick += (sender, e) =>
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
            if (dialog == null)
                return;
            timer.Dispose();
            answer(dialog);
        };
        timer.Start();
    }

    public static string Folder()
    {
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>
    /// Writes an mp3 of silent MPEG-1 Layer III frames (128 kbit/s, 44.1 kHz) lasting a little
    /// over the given seconds, tagged with the title, its artist and album where a title is given.
    /// </summary>
    public static string Track(string folder, string name, int seconds, string title)
    {
        string path = Path.Combine(folder, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        byte[] frame = new byte[417];
        frame[0] = 0xFF;
        frame[1] = 0xFB;
        frame[2] = 0x90;
        using (FileStream file = File.Create(path))
        {
            for (int i = 0; i <= seconds * 16000 / frame.Length + 1; i++)
                file.Write(frame, 0, frame.Length);
        }
        if (title != null)
        {
            using (TagLib.File tagged = TagLib.File.Create(path))
            {
                tagged.Tag.Title = title;
                tagged.Tag.Performers = new[] { title + " artist" };
                tagged.Tag.Album = title + " album";
                tagged.Save();
            }
        }
        return path;
    }
}
