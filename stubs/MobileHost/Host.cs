// Host stand-in: starts the travel guide app the way a phone would, shows the current page as text
// and takes typed taps (a menu entry, a row's button, back, quit).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MobileApp;
using MobileApp.Models;
using MobileApp.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace MobileHost
{
    public static class Host
    {
        /// <summary>
        /// Sets up the platform and creates the app; apiAddress, when given, replaces the API's
        /// address in front of every path.
        /// </summary>
        public static App Start(string apiAddress)
        {
            Device.PlatformServices = new HostPlatform();
            DependencyService.Register<ISystemResourcesProvider, HostResources>();
            if (apiAddress != null)
            {
                App._DataAPIAddress = apiAddress.EndsWith("/") ? apiAddress : apiAddress + "/";
            }
            return new App();
        }

        /// <summary>
        /// The page on screen: the detail's top page of a menu page, or the page itself.
        /// </summary>
        public static Page CurrentPage(App app)
        {
            Page page = app.MainPage is MasterDetailPage main ? main.Detail : app.MainPage;
            return page is NavigationPage navigation ? navigation.CurrentPage : page;
        }

        public static List<MasterPageItem> Menu(App app)
        {
            return app.MainPage is MainPage main
                ? ((MasterPage)main.Master).listView.ItemsSource.Cast<MasterPageItem>().ToList()
                : new List<MasterPageItem>();
        }

        public static void TapMenu(App app, int index)
        {
            ((MasterPage)((MainPage)app.MainPage).Master).listView.SelectedItem = Menu(app)[index];
        }

        /// <summary>
        /// Every element of the page in order, list rows included.
        /// </summary>
        public static IEnumerable<Element> Elements(Element element)
        {
            yield return element;
            IEnumerable<Element> children = element is ListView list
                ? ((ITemplatedItemsView<Cell>)list).TemplatedItems.Cast<Element>()
                : ((IElementController)element).LogicalChildren;
            foreach (Element child in children.ToList())
            {
                foreach (Element descendant in Elements(child))
                {
                    yield return descendant;
                }
            }
        }

        public static List<Button> Buttons(Page page) => Elements(page).OfType<Button>().ToList();

        public static List<string> Texts(Page page) => Elements(page).OfType<Label>().Select(label => label.Text).ToList();

        /// <summary>
        /// Taps a button and waits for the page it opens to be filled.
        /// </summary>
        public static Page Tap(App app, Button button)
        {
            ((IButtonController)button).SendClicked();
            return WaitForPage(app);
        }

        /// <summary>
        /// Waits up to ten seconds for the current page's lists, which the pages fill after their
        /// requests, to have their items.
        /// </summary>
        public static Page WaitForPage(App app)
        {
            for (int i = 0; i < 200; i++)
            {
                Page page = CurrentPage(app);
                if (Elements(page).OfType<ListView>().All(list => list.ItemsSource != null))
                {
                    return page;
                }
                Thread.Sleep(50);
            }
            return CurrentPage(app);
        }

        public static string Show(App app)
        {
            Page page = WaitForPage(app);
            List<string> lines = new List<string> { "== " + page.Title + " ==" };
            int button = 0;
            foreach (Element element in Elements(page))
            {
                if (element is Label label && !string.IsNullOrEmpty(label.Text))
                {
                    lines.Add(label.Text);
                }
                else if (element is Button tap)
                {
                    lines.Add("[" + ++button + "] " + tap.Text);
                }
                else if (element is Image image && image.Source != null)
                {
                    lines.Add("(image " + (image.Source is UriImageSource uri ? uri.Uri.ToString() : ((FileImageSource)image.Source).File) + ")");
                }
            }
            List<MasterPageItem> menu = Menu(app);
            if (menu.Count > 0)
            {
                lines.Add("Menu: " + string.Join("  ", menu.Select((item, i) => "m" + (i + 1) + " " + item.Title)));
            }
            lines.Add("Type a button's number, m and a menu number, b for back or q to quit.");
            return string.Join(Environment.NewLine, lines);
        }

        public static void Main(string[] args)
        {
            App app = Start(args.Length > 0 ? args[0] : null);
            while (true)
            {
                Console.WriteLine(Show(app));
                Console.Write("> ");
                string input = Console.ReadLine()?.Trim();
                if (input == null || input == "q")
                {
                    return;
                }
                Page page = CurrentPage(app);
                List<Button> buttons = Buttons(page);
                if (input == "b")
                {
                    page.Navigation.PopAsync();
                }
                else if (input.StartsWith("m") && int.TryParse(input.Substring(1), out int entry) && entry >= 1 && entry <= Menu(app).Count)
                {
                    TapMenu(app, entry - 1);
                }
                else if (int.TryParse(input, out int number) && number >= 1 && number <= buttons.Count)
                {
                    Tap(app, buttons[number - 1]);
                }
            }
        }
    }
}
