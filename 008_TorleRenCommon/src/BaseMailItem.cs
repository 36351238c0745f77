namespace TorleRen.Common
{
    /// <summary>
    /// Base class for the mail and calendar items
    /// </summary>
    public abstract class BaseMailItem
    {
        /// <summary>
        /// Has no state of its own; it exists only as the shared base type of the mail and calendar
        /// item classes.
        /// </summary>
        protected BaseMailItem()
        {
        }
    }
}
