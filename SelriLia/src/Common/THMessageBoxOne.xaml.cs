/*
 * Code-behind for a WPF message dialog whose text is set through SetInfo; closing yields a true
 * DialogResult, and dragging the title bar moves the window.
 */
using System.Windows;
using System.Windows.Input;

namespace SelriLia.Common
{
	/// <summary>
	/// THMessageBoxOne.xaml 的交互逻辑
	/// </summary>
	public partial class THMessageBoxOne : Window
    {
        public MessageBoxResult Result = MessageBoxResult.None;
		public THMessageBoxOne()
		{
			this.InitializeComponent();
		}

		public void SetInfo(string str)
		{
			TextStr.Text = str;
		}

		private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
		{
            DialogResult = true;
		}


		private void OnTitleBarMouseMove(object sender, MouseEventArgs e)
		{
			// DragMove needs the left button held down, so moves without it are ignored.
			if (e.LeftButton == MouseButtonState.Pressed)
			{
				DragMove();
			}
		}
	}
}
