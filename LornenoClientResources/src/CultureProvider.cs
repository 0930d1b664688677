/*
 * Exposes the calling thread's current culture through a static property; instances hold no state.
 */
using System.Globalization;
using System.Threading;

namespace Lorneno.Client.Resources
{
    public class CultureProvider
    {
        public CultureProvider()
        {
        }

        public static CultureInfo CurrentCulture
        {
            // Read on each access, so each thread gets its own culture.
            get { return Thread.CurrentThread.CurrentCulture; }
        }
    }
}
