/*
 * Shows a small borderless control bar for a player object shared with the parent form, and can
 * hand control back to that form. Where desktop composition is on, the constructor extends the
 * window frame down over the client area. Each paint then fills the frame margins with the
 * transparency key colour and stores those rectangles. The hit-test override uses the stored
 * rectangles so dragging those areas moves the window. The play button and activation both read
 * the player's state string to choose the play or pause icon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MediaStorm
{
    public partial class formMinimal : Form
    {
        private const int WM_NCHITTEST = 0x84;
        private const int HTCLIENT = 1;
        private const int HTCAPTION = 2;

        /// <summary>
        /// Frame widths passed to DWM; FitGlass sets them and Paint reads them.
        /// </summary>
        DWMApi.Margins marg;
        classStormEngine referencePlayer;
        Form parentForm;
        /// <summary>
        /// Glass areas in client coordinates, set only by Paint; until the first paint they are
        /// empty, so no point counts as glass.
        /// </summary>
        Rectangle topRect=Rectangle.Empty, botRect=Rectangle.Empty, lefRect=Rectangle.Empty, rigRect=Rectangle.Empty;

        public formMinimal(classStormEngine mediaPlayer, Form parentForm)
        {
            InitializeComponent();
            referencePlayer = mediaPlayer;
            this.parentForm = parentForm;
            FitGlass();
        }

        private void formMinimal_Paint(object sender, PaintEventArgs e)
        {
            SolidBrush sbrush = new SolidBrush(this.TransparencyKey);
            Graphics g = e.Graphics; 

            if (IsGlassEnabled())
            {
                topRect = new Rectangle(0, 0, ClientSize.Width, marg.Top);
                lefRect = new Rectangle(0, 0, marg.Left, ClientSize.Height);
                rigRect = new Rectangle(ClientSize.Width - marg.Right, 0, marg.Right, ClientSize.Height);
                // With Top, Left and Right at 0, only this rectangle has area; marg.Bottom is the
                // full window Height, which is larger than ClientSize.Height (89), so it starts
                // above the client top and covers the whole client area.
                botRect = new Rectangle(0, ClientSize.Height - marg.Bottom, ClientSize.Width, marg.Bottom);

                g.FillRectangle(sbrush, topRect);
                g.FillRectangle(sbrush, lefRect);
                g.FillRectangle(sbrush, rigRect);
                g.FillRectangle(sbrush, botRect);
            }
            sbrush.Dispose();
        }

        private void FitGlass()
        {
            if (!IsGlassEnabled())
                return;

            //extend frame
            marg.Top = 0;
            marg.Left = 0;
            marg.Right = 0;
            // Height includes the border, so the extended frame reaches the top of the client
            // area.
            marg.Bottom = this.Height;

            this.Paint += new PaintEventHandler(formMinimal_Paint);
            DWMApi.DwmExtendFrameIntoClientArea(this.Handle, ref marg);
        }

        private bool IsGlassEnabled()
        {
            // Composition APIs exist only from OS major version 6 onward, so older systems return
            // false before the call.
            if (System.Environment.OSVersion.Version.Major < 6)
                return false;

            bool enabled = false;
            DWMApi.DwmIsCompositionEnabled(ref enabled);
            return enabled;
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Runs after default handling so a plain client hit can be turned into a caption hit,
            // which lets the user drag the window by its glass.
            if (m.Msg == WM_NCHITTEST)
            {
                if (m.Result.ToInt32() == HTCLIENT)
                {
                    if (IsOnGlass((int)m.LParam.ToInt64()))
                        m.Result = new IntPtr(HTCAPTION);
                }
            }
        }

        private bool IsOnGlass(int lParam)
        {
            if (!IsGlassEnabled())
                return false;

            // lParam packs signed 16-bit screen coordinates; shifting left then right sign-extends
            // the low word, so 0xFFFB gives x = -5.
            int x = (lParam << 16) >> 16;
            int y = lParam >> 16;
            Point cPoint = PointToClient(new Point(x, y));
            if (topRect.Contains(cPoint) || lefRect.Contains(cPoint) || rigRect.Contains(cPoint) || botRect.Contains(cPoint))
                return true;

            return false;
        }

        private void play()
        {
            //play player

            if (referencePlayer.getPlayerState() == "playing")
            {
                referencePlayer.pause();
                referencePlayer.setPlayerState("paused");
                buttonPlay.BackgroundImage = Properties.Resources.pplay64;
            }
            else
            {
                // With an empty playlist, the click does nothing.
                if (referencePlayer.getItemsNumber() != 0)
                {
                    // Resumes by replaying the current playlist item, then records "playing" so
                    // the next click pauses.
                    referencePlayer.play(referencePlayer.getCurrentPlaylistItemNumber());
                    referencePlayer.setPlayerState("playing");
                    buttonPlay.BackgroundImage = Properties.Resources.ppause64;
                }
            }
        }

        private void buttonPlay_Click(object sender, EventArgs e)
        {
            play();
        }

        private void buttonMainMode_Click(object sender, EventArgs e)
        {
            Hide();
            parentForm.Show();
        }

        private void formMinimal_Activated(object sender, EventArgs e)
        {
            // Re-reads the shared player on each activation, so the icon follows state changes
            // made while this form was hidden.
            if (referencePlayer.getPlayerState() == "playing")
                buttonPlay.BackgroundImage = Properties.Resources.ppause64;
            else
                buttonPlay.BackgroundImage = Properties.Resources.pplay64;
        }
    }
}
