// Compile-only stand-in for Telerik's transition effects (Telerik.Windows.Controls.TransitionControl,
// .TransitionEffects) that RadTransitionControl takes. WPF never runs here, so nothing is animated.
namespace Telerik.Windows.Controls.TransitionControl
{
    /// <summary>How RadTransitionControl moves from the old content to the new.</summary>
    public abstract class TransitionProvider
    {
    }
}

namespace Telerik.Windows.Controls.TransitionEffects
{
    public class SlideAndZoomTransition : Telerik.Windows.Controls.TransitionControl.TransitionProvider
    {
    }
}
