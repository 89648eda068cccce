using System;

namespace Host
{
    /// <summary>
    /// Scene Darts: not built yet, so loading it prints that there is no such scene.
    /// </summary>
    public static class DartsScene
    {
        public static readonly Action Build = null;
    }
}
