/*
 * Holds one tracked Outlook item's details as public fields and serializes them to JSON text.
 */
using System;
using Microsoft.Office.Interop.Outlook;
using Newtonsoft.Json;

namespace TorleRen.Common
{
    public enum CancelPolicy
    {
        Never,
        Prompt,
        ByConversation
    }
    public class InternalItemData
    {
        public CancelPolicy CancelPolicy;
        public OlTaskStatus StatusOfTask;
        public OlItemType ItemType;
        public DateTime FollowupDate = DateTime.Now;
        public string Sender = string.Empty;
        public string Category = string.Empty;
        public string MailItemEntryID = string.Empty;
        public string MailItemStoreID = string.Empty;
        public string Subject = string.Empty;
        public bool UseReminder = true;
        public string Content = string.Empty;
        /// <summary>
        /// Being readonly, this keeps the construction time for the object's whole life.
        /// </summary>
        public readonly DateTime TimeStamp = DateTime.Now;
        /// <summary>
        /// Json.NET writes every public field, including the readonly TimeStamp, and writes enum
        /// values as numbers by default.
        /// </summary>
        public string GetXml()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
