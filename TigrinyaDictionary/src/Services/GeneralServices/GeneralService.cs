/*
 * Offers two stateless helpers: one turns an English language name into its two-letter code, and
 * one opens the system share sheet with the store link for the current platform.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Essentials;
using System.Threading.Tasks;

namespace TigrinyaDictionary.Services.GeneralServices
{
    public class GeneralService : IGeneralService
    {
        public string GetLanguageCode(string language)
        {
            string languageCode = string.Empty;
            // Matching is exact and case-sensitive: "French" gives "fr", while "french", null or
            // any unlisted name falls to default and returns the empty string set above.
            switch (language)
            {
                case "Arabic":
                    languageCode = "ar";
                    break;
                case "Amharic":
                    languageCode = "am";
                    break;
                case "Dutch":
                    languageCode = "nl";
                    break;
                case "English":
                    languageCode = "en";
                    break;
                case "French":
                    languageCode = "fr";
                    break;
                case "German":
                    languageCode = "de";
                    break;
                case "Hebrew":
                    languageCode = "he";
                    break;
                case "Italian":
                    languageCode = "it";
                    break;
                case "Norwegian":
                    // Norwegian maps to the Bokmål code nb rather than the general no.
                    languageCode = "nb";
                    break;
                case "Spanish":
                    languageCode = "es";
                    break;
                case "Swedish":
                    languageCode = "sv";
                    break;
                case "Somali":
                    languageCode = "so";
                    break;
                case "Swahili":
                    languageCode = "sw";
                    break;
                case "Tigrinya":
                    // There are fourteen names in all, and adding a language needs a new case
                    // here.
                    languageCode = "ti";
                    break;

                default:
                    break;
            }


            return languageCode;
        }

        public async Task ShareDownlodLink()
        {
            // The link stays empty on any platform other than iOS and Android, and that empty Uri
            // is still passed to the share request.
            string link = string.Empty;
            if(Device.RuntimePlatform == Device.iOS)
            {
                link = "https://apps.apple.com/gb/app/tigrinya-dictionary/idYOUR_IOS_APP_ID";
            }
            else if(Device.RuntimePlatform  == Device.Android)
            {
                link = "https://play.google.com/store/apps/details?id=com.companyname.TigrinyaDictionary";
            }
           
            // Awaits the share sheet, which shows the title and subject alongside the link.
            await Share.RequestAsync(new ShareTextRequest
            {
                Uri = link,
                Title = "Tigrinya Dictionary App",
                Subject = "Download Tigrinya Dictionary App for Mobile, desktop and laptob devices"
            });
        }
    }
}
