using Microsoft.Office.Interop.Outlook;

namespace TorleRen.Utils
{
    /// <summary>
    /// Cleans a single mail item, optionally only as a suggestion
    /// </summary>
    /// <param name="mItem">The mail item to clean</param>
    /// <param name="isSuggest">Whether the cleaning is only suggested</param>
    /// <returns>The result of the cleaning</returns>
    public delegate bool CleanItemDel(MailItem mItem, bool isSuggest);
}
