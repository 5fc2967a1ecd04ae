// The phone: a console stand-in for an Android device. It launches the activity marked
// MainLauncher, sends the page lifecycle a platform sends (Appearing and Disappearing of the
// pages it shows, a renderer for each element that has an exported one), and shows the screen
// by printing the visible page's texts, then alerts, popups and notifications as they come.
// Its network reaches the web-API stand-in. A user works it with the commands in Help.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using TigrinyaDictionary.Services.HttpClientServices;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Device
{
    public class Phone
    {
        public const string Help = "Commands: show | menu | back | outside | tap <text or name> | type <name or placeholder> <text> | search <name> | pick <name> <item> | check <name> | quit";

        private readonly Dictionary<Element, IVisualElementRenderer> renderers = new Dictionary<Element, IVisualElementRenderer>();
        private readonly HashSet<Page> watchedPages = new HashSet<Page>();

        public static async Task Main(string[] args)
        {
            var phone = new Phone();
            phone.Launch();
            await phone.Settle();
            phone.Show();
            Console.WriteLine(Help);
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                Console.WriteLine("> " + line);
                try
                {
                    await phone.Run(line.Trim());
                }
                catch (Exception ex)
                {
                    Console.WriteLine("[phone] " + ex.Message);
                }
                await phone.Settle();
                phone.Show();
            }
        }

        private MasterDetailPage Root => Xamarin.Forms.Application.Current.MainPage as MasterDetailPage;

        /// <summary>
        /// Starts the app as the launcher does, then connects its network to the web APIs.
        /// </summary>
        public void Launch()
        {
            // The app's data folder, which a phone makes when it installs the app.
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine($"[alert] {alert.Title}: {alert.Message} ({alert.Cancel})");
                alert.SetResult(false);
            });
            var activityType = Assembly.Load("TigrinyaDictionaryDroid").GetTypes()
                .First(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            ((Activity)Activator.CreateInstance(activityType)).PerformCreate(null);
            ((HttpClientService)DependencyService.Get<IHttpClientService>())._client = new HttpClient(new WebApis.WebApiHandler());

            var root = Xamarin.Forms.Application.Current.MainPage;
            root.PropertyChanging += (sender, e) =>
            {
                if (e.PropertyName == nameof(MasterDetailPage.Detail))
                {
                    Root.Detail.SendDisappearing();
                }
            };
            root.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(MasterDetailPage.Detail))
                {
                    Appear(Root.Detail);
                }
            };
            Appear(root);
            if (Root != null)
            {
                Appear(Root.Master);
                Appear(Root.Detail);
            }
        }

        /// <summary>
        /// Sends Appearing to a page and, within a navigation page, to the page on top; a page
        /// pushed or popped later gets its own.
        /// </summary>
        private void Appear(Page page)
        {
            if (page is NavigationPage navigation && watchedPages.Add(navigation))
            {
                navigation.PropertyChanging += (sender, e) =>
                {
                    if (e.PropertyName == nameof(NavigationPage.CurrentPage))
                    {
                        navigation.CurrentPage?.SendDisappearing();
                    }
                };
                navigation.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == nameof(NavigationPage.CurrentPage) && navigation.CurrentPage != null)
                    {
                        Appear(navigation.CurrentPage);
                    }
                };
            }
            // A page with a renderer is platform-enabled; only then does it send its alerts.
            page.IsPlatformEnabled = true;
            page.SendAppearing();
            if (page is NavigationPage shown && shown.CurrentPage != null)
            {
                Appear(shown.CurrentPage);
            }
        }

        /// <summary>
        /// Waits while the app's own work (database, web APIs) finishes.
        /// </summary>
        public Task Settle()
        {
            return Task.Delay(400);
        }

        /// <summary>
        /// The page the user sees: the top popup, else the menu while it is open, else the page
        /// on top of the detail.
        /// </summary>
        public Page VisiblePage
        {
            get
            {
                var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
                if (popup != null)
                {
                    return popup;
                }
                if (Root == null)
                {
                    return Xamarin.Forms.Application.Current.MainPage;
                }
                if (Root.IsPresented)
                {
                    return Root.Master;
                }
                return Root.Detail is NavigationPage navigation ? navigation.CurrentPage : Root.Detail;
            }
        }

        public async Task Run(string command)
        {
            var parts = command.Split(new[] { ' ' }, 2);
            var argument = parts.Length > 1 ? parts[1] : string.Empty;
            var page = VisiblePage;
            switch (parts[0])
            {
                case "show":
                    break;
                case "menu":
                    Root.IsPresented = true;
                    break;
                case "back":
                    await ((NavigationPage)Root.Detail).PopAsync();
                    break;
                case "outside":
                    await ((PopupPage)page).SendBackgroundClick();
                    break;
                case "tap":
                    Tap(page, argument);
                    break;
                case "type":
                    var typed = SplitLast(page, argument);
                    ((InputView)typed.Element).Text = typed.Text;
                    break;
                case "search":
                    ((SearchBar)Find(page, argument)).OnSearchButtonPressed();
                    break;
                case "pick":
                    var picked = SplitLast(page, argument);
                    ((Picker)picked.Element).SelectedItem = picked.Text;
                    break;
                case "check":
                    var box = (CheckBox)Find(page, argument);
                    box.IsChecked = !box.IsChecked;
                    break;
                default:
                    Console.WriteLine(Help);
                    break;
            }
        }

        /// <summary>
        /// "type MainSearchBar ho use" names the element by its first word.
        /// </summary>
        private (Element Element, string Text) SplitLast(Page page, string argument)
        {
            var parts = argument.Split(new[] { ' ' }, 2);
            return (Find(page, parts[0]), parts.Length > 1 ? parts[1] : string.Empty);
        }

        /// <summary>
        /// A tap on a button, on a view with a tap gesture, on a list item or on a menu entry,
        /// found by its name or the text it shows.
        /// </summary>
        private void Tap(Page page, string target)
        {
            foreach (var element in Visible(page))
            {
                if (element is ListView list && list.ItemsSource != null)
                {
                    var item = list.ItemsSource.Cast<object>().FirstOrDefault(i => ItemText(list, i).Contains(target));
                    if (item != null)
                    {
                        list.SelectedItem = item;
                        return;
                    }
                }
                if (NameOf(page, element) == target || TextOf(element) == target)
                {
                    if (element is Button button)
                    {
                        button.SendClicked();
                        return;
                    }
                    for (var view = element as View; view != null; view = view.Parent as View)
                    {
                        var gesture = view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                        if (gesture != null)
                        {
                            gesture.Command?.Execute(gesture.CommandParameter);
                            gesture.SendTapped(view);
                            return;
                        }
                    }
                }
            }
            throw new InvalidOperationException($"nothing to tap shows \"{target}\"");
        }

        private Element Find(Page page, string name)
        {
            return Visible(page).FirstOrDefault(element => NameOf(page, element) == name || (element as InputView)?.Placeholder == name)
                ?? throw new InvalidOperationException($"no element \"{name}\" on the screen");
        }

        /// <summary>
        /// The visible elements of a page, in the order they are drawn.
        /// </summary>
        private IEnumerable<Element> Visible(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                yield break;
            }
            yield return element;
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
            {
                foreach (var descendant in Visible(child))
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// The x:Name of an element, from the fields of the page or view that holds it.
        /// </summary>
        private static string NameOf(Page page, Element element)
        {
            for (var owner = element.Parent; owner != null; owner = owner.Parent)
            {
                for (var type = owner.GetType(); type.Assembly != typeof(Element).Assembly; type = type.BaseType)
                {
                    var field = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(f => typeof(Element).IsAssignableFrom(f.FieldType) && ReferenceEquals(f.GetValue(owner), element));
                    if (field != null)
                    {
                        return field.Name;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The text an element shows; an icon font's glyph is written as its code, "\uf144".
        /// </summary>
        private static string TextOf(Element element)
        {
            switch (element)
            {
                case Label label:
                    return Glyphs(label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(span => span.Text)) : label.Text);
                case Button button:
                    return Glyphs(button.Text);
                default:
                    return null;
            }
        }

        private static string Glyphs(string text)
        {
            return text == null ? null : string.Concat(text.Select(c => c >= '\ue000' && c <= '\uf8ff' ? $"\\u{(int)c:x4}" : c.ToString()));
        }

        /// <summary>
        /// The texts of one list item, drawn with the list's own template.
        /// </summary>
        private string ItemText(ItemsView<Cell> list, object item)
        {
            return ItemText(list.ItemTemplate, list, item);
        }

        private string ItemText(DataTemplate template, BindableObject list, object item)
        {
            if (template is DataTemplateSelector selector)
            {
                template = selector.SelectTemplate(item, list);
            }
            if (template == null)
            {
                return item.ToString();
            }
            var content = template.CreateContent();
            var root = (Element)((content as ViewCell)?.View ?? content);
            root.Parent = (Element)list;
            ((BindableObject)content).BindingContext = item;
            return string.Join(" | ", Visible(root).Select(TextOf).Where(text => !string.IsNullOrWhiteSpace(text)));
        }

        /// <summary>
        /// Prints the visible page; each element that has an exported renderer gets it first.
        /// </summary>
        public void Show()
        {
            var page = VisiblePage;
            Console.WriteLine($"==== {page.GetType().Name} {page.Title} {string.Join(" ", page.ToolbarItems.Select(item => item.Text))}");
            foreach (var element in Visible(page))
            {
                Render(element);
                var line = Describe(page, element);
                if (line != null)
                {
                    var name = NameOf(page, element);
                    Console.WriteLine("  " + (name != null ? name + ": " : string.Empty) + line);
                }
            }
        }

        private void Render(Element element)
        {
            if (element is VisualElement visual && !renderers.ContainsKey(element)
                && Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element, global::Android.App.Application.Context) is IVisualElementRenderer renderer)
            {
                renderers[element] = renderer;
                renderer.SetElement(visual);
            }
        }

        private string Describe(Page page, Element element)
        {
            switch (element)
            {
                case Label label:
                    return string.IsNullOrWhiteSpace(TextOf(label)) ? null : TextOf(label);
                case Button button:
                    return "[" + TextOf(button) + "]";
                case SearchBar searchBar:
                    return $"search box \"{searchBar.Text}\" ({searchBar.Placeholder})";
                case Editor editor when renderers.TryGetValue(editor, out var renderer) && renderer is EditorRenderer drawn:
                    var border = drawn.Control.Background as global::Android.Graphics.Drawables.GradientDrawable;
                    return $"editor \"{drawn.Control.Text}\" (hint \"{drawn.Control.Hint}\", {drawn.Control.MaxLines} lines"
                        + (border != null ? $", border radius {border.CornerRadius})" : ")");
                case InputView input:
                    return $"text box \"{input.Text}\" ({input.Placeholder})";
                case Picker picker:
                    return $"picker <{picker.SelectedItem}>";
                case CheckBox checkBox:
                    return checkBox.IsChecked ? "[x]" : "[ ]";
                case ListView list when list.ItemsSource != null:
                    // A list turned upside down draws its first item at the bottom.
                    var items = list.ItemsSource.Cast<object>();
                    return "list:" + string.Concat((list.Rotation == 180 ? items.Reverse() : items).Select(item => "\n      - " + ItemText(list, item)));
                case ItemsView view when view.ItemsSource != null:
                    return "list:" + string.Concat(view.ItemsSource.Cast<object>().Select(item => "\n      - " + ItemText(view.ItemTemplate, view, item)));
                default:
                    return null;
            }
        }
    }
}
