using System;

namespace Host
{
    /// <summary>
    /// Scene Basketball: not built yet, so loading it prints that there is no such scene.
    /// </summary>
    public static class BasketballScene
    {
        public static readonly Action Build = null;
    }
}
