/*
 * Internal hook through which a handler receives the chart's event streams.
 */
using System;

namespace Enchart2dSharp.Chart.Controller
{
    internal interface IEnChartHandler :IDisposable
    {
        void OnAttached(IEnChartEvents events);
    }
}
