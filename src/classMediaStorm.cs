/*
 * Wraps application shutdown, which Quit hands to the Windows Forms Application.Exit.
 */
using System.Windows.Forms;

namespace MediaStorm
{
    public class classMediaStorm
    {
        public classMediaStorm()
        {

        }

        public void Quit()
        {
            Application.Exit();
        }
    }
}
