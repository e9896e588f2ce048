/*
 * Exposes a static CurrentTheme property whose getter always returns null.
 */
using System.Windows;
using MelvoDor.Common;

namespace MelvoDor.BaseDefine
{
    public class ThemeManage
    {
        public static string CurrentTheme
        {
            get { return null; }
        }
    }
}
