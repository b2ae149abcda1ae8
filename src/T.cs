using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using NGettext;

namespace LanroVel
{
    /// <summary>
    /// Translations: the msgids are the Chinese source strings. The catalog of CurrLang is read
    /// from locale/&lt;lang&gt;/LC_MESSAGES/LanroVel.mo beside the exe; without one the msgid comes back.
    /// </summary>
    public static class T
    {
        public static string DefaultLang = "zh";
        private static string currLang = DefaultLang;
        private static ICatalog catalog = new Catalog();

        public static string CurrLang
        {
            get { return currLang; }
            set
            {
                currLang = value;
                try
                {
                    catalog = new Catalog("LanroVel", Path.Combine(Application.StartupPath, "locale"), new CultureInfo(value));
                }
                catch (Exception)
                {
                    catalog = new Catalog();
                }
            }
        }

        public static string _(string text)
        {
            return catalog.GetString(text);
        }

        public static string _(string text, params object[] args)
        {
            return catalog.GetString(text, args);
        }
    }
}
