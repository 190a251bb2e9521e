/*
 * Holds one compile-time string constant.
 */
using System.Collections.Concurrent;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Windows.Forms;
using Ionic.Zip;

namespace WindowsApplication1
{
    public static class BrilelixConst
    {
        /// <summary>
        /// Const values are inlined into callers, so recompile dependents after changing it.
        /// </summary>
        public const string APP_TITLE = "BRILELIX";        
    }
}
