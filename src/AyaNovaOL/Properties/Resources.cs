/*
 * Each property builds a new object on every access: a bitmap of the size in its name, or an icon
 * read from the embedded resource. Callers therefore never share one instance, and each caller
 * owns the object it gets.
 */
using System.Drawing;

namespace AyaNovaOL.Properties
{
    /// <summary>
    /// The add-in's pictures. The source does not hold them, so each is a blank placeholder
    /// of its size.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap OK24 { get { return new Bitmap(24, 24); } }
        internal static Bitmap Cancel24 { get { return new Bitmap(24, 24); } }
        internal static Bitmap Delete16 { get { return new Bitmap(16, 16); } }
        internal static Bitmap AyaNovaOLI64 { get { return new Bitmap(64, 64); } }
        internal static Bitmap Client32 { get { return new Bitmap(32, 32); } }
        internal static Bitmap HeadOffice32 { get { return new Bitmap(32, 32); } }
        internal static Bitmap Vendor32 { get { return new Bitmap(32, 32); } }
        internal static Icon ServiceWorkorder16icon { get { return BlankIcon(); } }
        internal static Icon ScheduleMarker16icon { get { return BlankIcon(); } }

        private static Icon BlankIcon()
        {
            // Both icon properties use this one manifest resource name, so each call opens a fresh
            // stream of the same icon.
            return new Icon(typeof(Resources).Assembly.GetManifestResourceStream("AyaNovaOL.Properties.Blank16.ico"));
        }
    }
}
