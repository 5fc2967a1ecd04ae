namespace TigrinyaDictionary.ViewModels
{
    /// <summary>
    /// Gives the About page its title.
    /// </summary>
    public class AboutViewModel
    {
        public string Title { get; set; } = "About";
    }
}
