using System;

namespace Host
{
    /// <summary>
    /// Scene Runner: not built yet, so loading it prints that there is no such scene.
    /// </summary>
    public static class RunnerScene
    {
        public static readonly Action Build = null;
    }
}
