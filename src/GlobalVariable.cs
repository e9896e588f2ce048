/*
 * Process-wide static fields: the current play model, starting as VR, and three key strings, all
 * writable by any code.
 */
using System;
using WP.Base;

namespace MelvoDor
{
    public static class GlobalVariable
    {
        public static BaseDefine.PlayModel curPlayModel = BaseDefine.PlayModel.VR;

        public static String strPlayModelKey = @"playmodel";
        public static String strPlayListModelKey = @"playlistmodel";
        public static String strAutoUpdateKey = @"autoupdate"; 
    }
}
