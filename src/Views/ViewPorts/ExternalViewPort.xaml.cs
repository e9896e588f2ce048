using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using MelvoDor.ViewModels;

namespace MelvoDor.Views.ViewPorts
{
	/// <summary>
	/// 使用一个窗体创建一个外部的VrModel
	/// </summary>
	public partial class ExternalViewPort : BaseDefine.WindowBase
	{
		/// <summary>
		/// 定义外部窗口视图模型
		/// </summary>
		readonly ViewPortViewModel viewModel;

        /// <summary>
        /// 外部窗口显示的3D对象
        /// </summary>
        private GeometryModel3D viewport;

        public GeometryModel3D Geometry
        {
            get
            {
                return viewport;
            }
            set
            {
                viewport = value;
            }
        }

		/// <summary>
		/// 使用一个窗体模型初始化ExternalViewPort类的一个新实例
		/// </summary>
		/// <param name="geometry">一个3D对象</param>
		public ExternalViewPort(GeometryModel3D geometry)
		{
            // Stored before InitializeComponent.
            this.viewport = geometry;
			// The main window must already exist. The cast yields null when its view is not a
			// ViewPortViewModel.
			this.viewModel = FrameworkElementExtensions.GetVrView(Application.Current.MainWindow) as ViewPortViewModel;
            InitializeComponent();
      }
    }
}
