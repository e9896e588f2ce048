/*
 * A WPF Button that stores an image path string; the class itself never reads or applies it.
 */
using System.Windows.Controls;

namespace MelvoDor.BaseDefine
{
    public class ImageButton : Button
    {
        private string imgPath;

        public string ImgPath
        {
            get
            {
                return this.imgPath;
            }
            set
            {
                this.imgPath = value;
            }
        }
    }
}
