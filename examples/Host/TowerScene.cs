using System;

namespace Host
{
    /// <summary>
    /// Scene Tower: not built yet, so loading it prints that there is no such scene.
    /// </summary>
    public static class TowerScene
    {
        public static readonly Action Build = null;
    }
}
