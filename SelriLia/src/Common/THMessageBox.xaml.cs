/*
 * Code-behind for a WPF dialog whose OK button closes it with a true DialogResult.
 */
using System.Windows;

namespace SelriLia.Common
{
	/// <summary>
	/// THMessageBox.xaml 的交互逻辑
	/// </summary>
	public partial class THMessageBox : Window
	{
		public MessageBoxResult Result = MessageBoxResult.None;
		public THMessageBox()
		{
			this.InitializeComponent();
		}

		private void OnBtnOkClicked(object sender, RoutedEventArgs e)
		{
            // Setting DialogResult works only when the window was opened with ShowDialog.
            DialogResult = true;
		}
	}
}
