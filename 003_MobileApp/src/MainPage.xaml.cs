/*
 * Shows a menu beside a detail area. Choosing a menu entry creates a fresh page from the entry's
 * TargetType and shows it as the detail.
 */
using MobileApp.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : MasterDetailPage
    {
        public MainPage()
        {
            InitializeComponent();

            masterPage.listView.ItemSelected += OnItemSelected;

            if (Device.RuntimePlatform == Device.UWP)
            {
                MasterBehavior = MasterBehavior.Popover;
            }
        }

        private void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as MasterPageItem;
            if (item != null)
            {
                // TargetType must be a Page with a public parameterless constructor, or the
                // creation or the cast throws.
                Detail = new NavigationPage((Page)Activator.CreateInstance(item.TargetType));
                // Clearing the selection lets the same entry raise ItemSelected again next time,
                // and setting IsPresented to false closes the menu.
                masterPage.listView.SelectedItem = null;
                IsPresented = false;
            }
        }
    }
}
