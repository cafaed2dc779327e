using System.Windows;

namespace NAVSTAX_Configuration
{
	public partial class App : Application
	{
	}
}
