/*
 * Code-behind for a user control that only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation
{
	public partial class Block : UserControl
	{
		public Block()
		{
			InitializeComponent();
		}
	}
}
