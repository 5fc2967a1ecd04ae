namespace TigrinyaDictionary.Models
{
    /// <summary>
    /// Menu entry kinds; HomeMenuItem.Id picks the page to open.
    /// </summary>
    public enum MenuItemType
    {
        Favorites,
        WordOfTheDay,
        DictionaryLanguage,
        PlayTigrignaGame,
        AppTour,
        RateApp,
        PrivacyPolicy,
        Terms,
        OtherApps,
        EmeddDictionary,

    }

    public class HomeMenuItem
    {
        public MenuItemType Id { get; set; }

        public string Title { get; set; }

        public string Icon { get; set; }
    }
}
