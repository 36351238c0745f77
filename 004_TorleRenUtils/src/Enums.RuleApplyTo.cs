/*
 * Lists what a rule can apply to, numbered implicitly from None as 0 to Domain as 4.
 */
namespace TorleRen.Utils
{
    public partial class Enums
    {
        #region RuleApplyTo
        /// <summary>
        /// Abstract RuleApplyTo options
        /// </summary>
        public enum RuleApplyTo
        {
            None,
            Sender,
            AnyParticipant,
            Subject,
            Domain
        }
        #endregion
    }
}
