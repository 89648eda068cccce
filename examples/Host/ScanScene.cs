using System;

namespace Host
{
    /// <summary>
    /// Scene Scan: not built yet, so loading it prints that there is no such scene.
    /// </summary>
    public static class ScanScene
    {
        public static readonly Action Build = null;
    }
}
