using System;

namespace Host
{
    /// <summary>
    /// Scene BasketballClassic: not built yet, so loading it prints that there is no such scene.
    /// </summary>
    public static class BasketballClassicScene
    {
        public static readonly Action Build = null;
    }
}
