using System.Drawing;

namespace LanroVel.Consts
{
    public static class Segment
    {
        public static readonly string AppVerName = "LanroVel V" + typeof(Segment).Assembly.GetName().Version.ToString(3);
        public const string WebsiteUrl = "www.lanrovel.com";
        /// <summary>
        /// Window icon: a blank placeholder.
        /// </summary>
        public static Icon Icon
        {
            get
            {
                if (icon == null)
                    icon = Icon.FromHandle(new Bitmap(32, 32).GetHicon());
                return icon;
            }
        }
        private static Icon icon;
    }
}
