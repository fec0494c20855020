// Stand-in for Java's Locale (Mono.Android): the default locale follows the process's language
// (LANG), as Android's follows the phone's.
using System.Globalization;

namespace Java.Util
{
    public class Locale
    {
        readonly string name;

        Locale(string name)
        {
            this.name = name;
        }

        public static Locale Default
        {
            // "ru-RU" gives "ru_RU"; a C or POSIX locale has no name and counts as English.
            get
            {
                string culture = CultureInfo.CurrentCulture.Name;
                return new Locale(culture == "" ? "en" : culture.Replace('-', '_'));
            }
        }

        public override string ToString()
        {
            return name;
        }
    }
}
