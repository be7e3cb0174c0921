/*
 * Grid view whose content comes from its paired XAML markup.
 */
using Xamarin.Forms;

namespace OBRETOR.Views.Payments
{
	public partial class PaymentHistory : Grid
	{
		public PaymentHistory()
		{
			// Builds the XAML-declared children; without this the grid stays empty.
			InitializeComponent();
		}
	}
}
