/*
 * Binds the page to the shared view model, marks its data loaded when first shown, opens the
 * details page for a tapped result, starts a feedback email, and runs a search when Enter is
 * pressed in the search box. A search posts an analytics event and calls the view model; the list
 * is refilled when the abbreviations service raises its Defined event.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Phone.Controls;
using dalridex.Abbreviations;
using galvaTec;

namespace galvaTec
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            InitializeComponent();
            this.DataContext = App.ViewModel;
            this.Loaded += new RoutedEventHandler(MainPage_Loaded);
        }

        // Load data for the ViewModel Items
        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            if (!App.ViewModel.IsDataLoaded)
            {
                // LoadData with no argument only sets IsDataLoaded; saved words are restored from
                // isolated storage only when App handles activation.
                App.ViewModel.LoadData();
            }
            // The loading indicator binds to the service object itself, so its display follows
            // that object's properties.
            this.pbLoading.DataContext = App.AbbreviationsAPI;
        }

        private void FirstListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Setting SelectedIndex to -1 below fires this handler again; returning here stops a
            // second navigation.
            if (FirstListBox.SelectedIndex == -1)
                return;

            // DetailsPage reads this number back as a position in App.ViewModel.Items, so it stays
            // valid only while the list is unchanged.
            NavigationService.Navigate(new Uri("/DetailsPage.xaml?selectedItem=" + FirstListBox.SelectedIndex, UriKind.Relative));

            // Reset selected index to -1 (no selection)
            FirstListBox.SelectedIndex = -1;
        }

        private void TextBlock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Microsoft.Phone.Tasks.EmailComposeTask email = new Microsoft.Phone.Tasks.EmailComposeTask();
            email.To = "feedback@mail.example";
            email.Subject = "dalridex Dictionary v" + tbVersion.Text;
            email.Show();
        }

        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.Focus();
                if (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
                {
                    Dictionary<string, string> atr = new Dictionary<string, string>();
                    atr.Add("SearchTerm", tbSearch.Text);
                    com.mtiks.winmobile.mtiks.Instance.postEventAttributes("Search", atr);
                    App.ViewModel.Search(tbSearch.Text);
                }
                else
                {
                    MessageBox.Show("No network connection found, dalridex Dictionary needs an internet connection to search for results");
                    return;
                }
            }
        }
    }
}
