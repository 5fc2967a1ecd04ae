/*
 * Lists thirteen menu entries as enum values; with no explicit numbers, Browse is zero and
 * Dictionary is twelve.
 */
using System.Collections.Generic;

namespace TigrinyaDictionary.Models
{
    public enum MenuItemType
    {
        Browse,
        About,
        Contact,
        Translate,
        Chat,
        Favorites,
        Recent,
        InviteFriends,
        Settings,
        Premium,
        Payment,
        MainChatPage,
        Dictionary
    }
}
