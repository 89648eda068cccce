using System;

namespace Host
{
    /// <summary>
    /// Scene VR: not built yet, so loading it prints that there is no such scene.
    /// </summary>
    public static class VRScene
    {
        public static readonly Action Build = null;
    }
}
