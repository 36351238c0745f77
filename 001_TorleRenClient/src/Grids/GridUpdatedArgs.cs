using System;

namespace TorleRen.Client.Grids
{
    /// <summary>
    /// The arguments of BaseGrid.GridUpdated, raised when the user changed the grid's categories.
    /// </summary>
    public class GridUpdatedArgs : EventArgs
    {
    }
}
