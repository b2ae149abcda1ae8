/*
 * Defines the numbered actions, each with a Description string matching its own name, grouped in
 * blocks that start at 1000, 2000 and 3000.
 */
using System.ComponentModel;

namespace LanroVel
{
    public enum Actions
    {
        [Description("SYSTEM_EVENT")] SYSTEM_EVENT = 1000,

        /// <summary>
        /// Members after ADD_USER count up by one, so LOGIN is 2005 and CHANGE_SYSTEM_OPTINOS is
        /// 2013; inserting a member inside this block shifts every later value.
        /// </summary>
        [Description("ADD_USER")] ADD_USER = 2000,
        [Description("EDIT_USER")] EDIT_USER,
        [Description("LOCK_USER")] LOCK_USER,
        [Description("UNLOCK_USER")] UNLOCK_USER,
        [Description("CHANGE_PASSWORD")] CHANGE_PASSWORD,
        [Description("LOGIN")] LOGIN,
        [Description("LOGOUT")] LOGOUT,
        [Description("ADD_MEANING")] ADD_MEANING,
        [Description("EDIT_MEANING")] EDIT_MEANING,
        [Description("CHANGE_USER_MEANING")] CHANGE_USER_MEANING,
        [Description("DELETE_MEANING")] DELETE_MEANING,
        [Description("CHANGE_RIGHTS")] CHANGE_RIGHTS,
        [Description("CHANGE_SECURITY_POLICY")] CHANGE_SECURITY_POLICY,
        [Description("CHANGE_SYSTEM_OPTINOS")] CHANGE_SYSTEM_OPTINOS,

        /// <summary>
        /// The same implicit numbering applies here, so SIGN_DATA is 3003 and EXPORT_DATA is 3009.
        /// </summary>
        [Description("CONFIGURE_DEVICE")] CONFIGURE_DEVICE = 3000,
        [Description("DOWNLOAD_DATA")] DOWNLOAD_DATA,
        [Description("SAVE_DATA")] SAVE_DATA,
        [Description("SIGN_DATA")] SIGN_DATA,
        [Description("IMPORT_DATA")] IMPORT_DATA,
        [Description("DELETE_RECORD")] DELETE_RECORD,
        [Description("CARLIBRAYTION")] CARLIBRAYTION,
        [Description("QUICKFORMAT")] QUICKFORMAT,
        [Description("FIRMWAREUPGRADE")] FIRMWAREUPGRADE,
        [Description("EXPORT_DATA")] EXPORT_DATA

    }
}
