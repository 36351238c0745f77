/*
 * A window whose constructor only loads the component defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace TorleRen.WPFClient
{
	public partial class Window1 : Window
	{
		public Window1()
		{
			this.InitializeComponent();
		}
	}
}
