using System;

namespace Host
{
    /// <summary>
    /// Scene Labyrinth: not built yet, so loading it prints that there is no such scene.
    /// </summary>
    public static class LabyrinthScene
    {
        public static readonly Action Build = null;
    }
}
