/*
 * Typed wrappers that read and write the current request's session state by key, casting on read.
 */
using System.Web;

namespace MELLALIN.Support
{
    public class SessionManager
    {
        public static T Get<T>(string key)
        {
            return (T)HttpContext.Current.Session[key];
        }

        public static void Set<T>(string key, T value)
        {
            HttpContext.Current.Session[key] = value;
        }
    }
}
