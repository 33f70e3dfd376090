/*
 * Shows a fixed two-entry category list and pushes the restaurant or POI page for the tapped
 * entry.
 */
using System;
using MobileApp.ViewModels;

using Xamarin.Forms;
using Newtonsoft.Json;
using MobileApp.Model;

namespace MobileApp.Views
{
    public partial class Types : ContentPage
    {
        public Types()
        {
            InitializeComponent();
            BindingContext = new TypesViewModel();
            // Runs after InitializeComponent, which creates the ListViewTypes control that
            // GetTypes fills.
            GetTypes();
        }

        public void GetTypes()
        {
            // Json.NET accepts the single quotes and converts the quoted Id values to int.
            var content = "{'records':[{'Id':'1','Name':'Restaurants'},{'Id':'2','Name':'POIs'}]}";
            TypesModel obj = JsonConvert.DeserializeObject<TypesModel>(content);
            ListViewTypes.ItemsSource = obj.Records;
        }

        private async void TypesButtonClicked(object sender, EventArgs args)
        {
            Button button = (Button)sender;
            var selected_value = button.CommandParameter;
            // Only "1" opens Restaurants, and every other value opens Pois. A null parameter would
            // make ToString throw.
            if (selected_value.ToString() == "1")
            {
               await Navigation.PushAsync(new Restaurants());
            }
            else
            {
               await Navigation.PushAsync(new Pois());
            }
            
        }
    }
}
