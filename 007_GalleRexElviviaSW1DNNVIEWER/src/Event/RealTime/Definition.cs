/*
 * Names the real-time event type and version, and takes its record limit from RegistryAccessor
 * once, before first use.
 */
using System;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.RealTime
{
    static class Definition
    {
        public static string EventType = "realtime";
        public static string Version = "1.0";
        public static int MaxRecord = RegistryAccessor.GetRealtimeEventMax();
    }
}
