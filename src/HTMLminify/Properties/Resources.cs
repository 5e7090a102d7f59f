// Stand-in: the images behind these accessors are hidden and not in the source. Each is a blank
// placeholder of one plain colour, so the buttons stay visible and tell their states apart.
using System.Drawing;

namespace HTMLminify.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank(int red, int green, int blue)
        {
            Bitmap image = new Bitmap(48, 48);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.FromArgb(red, green, blue));
            }
            return image;
        }

        internal static Bitmap close_button_normal { get { return Blank(90, 90, 95); } }
        internal static Bitmap close_button_over { get { return Blank(130, 130, 135); } }
        internal static Bitmap close_button_down { get { return Blank(60, 60, 65); } }

        // Clear button.
        internal static Bitmap dw() { return Blank(110, 110, 115); }
        internal static Bitmap dx() { return Blank(150, 150, 155); }
        internal static Bitmap dv() { return Blank(80, 80, 85); }

        // Run button, and its second set shown while a batch can be canceled.
        internal static Bitmap dr() { return Blank(0, 140, 200); }
        internal static Bitmap ds() { return Blank(40, 170, 230); }
        internal static Bitmap dq() { return Blank(0, 100, 150); }
        internal static Bitmap dl() { return Blank(190, 40, 40); }
        internal static Bitmap dm() { return Blank(230, 70, 70); }
        internal static Bitmap oi() { return Blank(150, 20, 20); }

        // Menu button, and its second normal image shown when an update is reported.
        internal static Bitmap dp() { return Blank(70, 70, 75); }
        internal static Bitmap dt() { return Blank(100, 100, 105); }
        internal static Bitmap dn() { return Blank(50, 50, 55); }
        internal static Bitmap du() { return Blank(200, 30, 30); }
    }
}
