// Stand-in for the Windows taskbar API (Microsoft.WindowsAPICodePack.Taskbar), which needs the
// Windows taskbar: only the members that MediaStorm calls. A window's thumbnail toolbar is a
// small separate window with one button per toolbar button.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public class TaskbarManager
    {
        public static TaskbarManager Instance { get; } = new TaskbarManager();

        public ThumbnailToolbarManager ThumbnailToolbars { get; } = new ThumbnailToolbarManager();
    }

    public class ThumbnailToolbarManager
    {
        /// <summary>
        /// Shows the stand-in thumbnail of the window with these buttons on it.
        /// </summary>
        public void AddButtons(IntPtr windowHandle, params ThumbnailToolbarButton[] buttons)
        {
            Form thumbnail = new Form();
            thumbnail.Text = Control.FromHandle(windowHandle).Text + " (taskbar)";
            thumbnail.StartPosition = FormStartPosition.Manual;
            thumbnail.Location = new Point(0, Screen.PrimaryScreen.WorkingArea.Bottom - 80);
            thumbnail.ClientSize = new Size(300, 50);
            FlowLayoutPanel strip = new FlowLayoutPanel();
            strip.Dock = DockStyle.Fill;
            thumbnail.Controls.Add(strip);
            foreach (ThumbnailToolbarButton button in buttons)
                strip.Controls.Add(button.button);
            thumbnail.Show();
        }
    }

    public class ThumbnailToolbarButton
    {
        internal readonly Button button = new Button();
        private Icon icon;

        public event EventHandler Click;

        public ThumbnailToolbarButton(Icon icon, string tooltip)
        {
            button.AutoSize = true;
            button.TextImageRelation = TextImageRelation.ImageBeforeText;
            button.Click += (sender, e) => Click?.Invoke(this, e);
            Icon = icon;
            Tooltip = tooltip;
        }

        public Icon Icon
        {
            get { return icon; }
            set
            {
                icon = value;
                button.Image = value.ToBitmap();
            }
        }

        public string Tooltip
        {
            get { return button.Text; }
            set { button.Text = value; }
        }
    }

    public class TabbedThumbnail
    {
        private IntPtr parentWindowHandle;
        private IntPtr windowHandle;

        public TabbedThumbnail(IntPtr parentWindowHandle, IntPtr windowHandle)
        {
            this.parentWindowHandle = parentWindowHandle;
            this.windowHandle = windowHandle;
        }
    }
}
