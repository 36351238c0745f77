// Compile-only stand-in for Telerik's data filtering vocabulary (Telerik.Windows.Data) that the
// chart's filter descriptors take.
namespace Telerik.Windows.Data
{
    public enum FilterOperator
    {
        IsEqualTo,
        IsNotEqualTo
    }
}
