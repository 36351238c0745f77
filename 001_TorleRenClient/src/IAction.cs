using TorleRen.Common;

namespace TorleRen.Client
{
    /// <summary>
    /// Raised by a window that runs on its own UI thread to hand a rules update to the add-in.
    /// </summary>
    public delegate void UpdateRulesHandler(RuleDefinition[] rules, CloseFormHandler handler);

    /// <summary>
    /// Raised by a window that runs on its own UI thread to ask the add-in to index.
    /// </summary>
    public delegate void IndexingHandler();

    /// <summary>
    /// A window that forwards rule updates and indexing requests to the add-in through events.
    /// </summary>
    public interface IAction
    {
        event UpdateRulesHandler UpdateRulesEvent;
        event IndexingHandler IndexingEvent;
        void MarshalUIThreadRulesUpdateAction(RuleDefinition[] rules, CloseFormHandler handler);
    }
}
