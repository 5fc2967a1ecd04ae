/*
 * Declares sharing a download link and mapping a language name to a code.
 */
using System.Threading.Tasks;

namespace TigrinyaDictionary.Services.GeneralServices
{
    public interface IGeneralService
    {
        Task ShareDownlodLink();
        string GetLanguageCode(string language);
    }
}
