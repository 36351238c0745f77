/*
 * Event arguments for a chart update; they carry no data beyond EventArgs.
 */
using System;

namespace TorleRen.WPFClient
{
    public class ChartUpdatedArgs: EventArgs
    {
        public ChartUpdatedArgs() : base()
        {

        }
    }
}
