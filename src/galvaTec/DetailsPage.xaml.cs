/*
 * Binds the page to the one shared list item whose position arrives as the selectedItem query
 * value.
 */
using System.Windows.Navigation;
using Microsoft.Phone.Controls;

namespace galvaTec
{
    public partial class DetailsPage : PhoneApplicationPage
    {
        public DetailsPage()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            string selectedIndex = "";
            if (NavigationContext.QueryString.TryGetValue("selectedItem", out selectedIndex))
            {
                // int.Parse throws on a non-numeric value, and an index outside Items throws on
                // the next line.
                int index = int.Parse(selectedIndex);
                DataContext = App.ViewModel.Items[index];
            }
        }
    }
}
