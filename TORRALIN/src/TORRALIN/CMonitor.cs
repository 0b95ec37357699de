namespace TORRALIN
{
    /// <summary>
    /// The connected monitor: Name is "UXTM", "UXIM", "UXIM_E" or "UNKNOWN" (set by
    /// TorraLin.getMonitorInformation and the manual model choice).
    /// </summary>
    public static class CMonitor
    {
        public static string Name;
        public static string portName;
    }
}
