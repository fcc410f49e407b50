// Stand-in for the maker's WELMERIA.Utilities library, which no registry serves: only the
// member that this project calls, writing each error to standard error for the operator.
using System;

namespace WELMERIA.Utilities
{
    public static class Logger
    {
        public static void ErrorLog(string message, string detail)
        {
            Console.Error.WriteLine("ERROR: " + message + (string.IsNullOrEmpty(detail) ? string.Empty : " " + detail));
        }
    }
}
