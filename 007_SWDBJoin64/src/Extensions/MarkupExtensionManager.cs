using System.Collections.Generic;

namespace SWDBJoin64.Extensions
{
    /// <summary>
    /// LocalizeExtension の管理クラス
    /// Keeps every LocalizeExtension so that a culture change can update all targets. Every
    /// cleanupInterval registrations, extensions whose targets are all gone are dropped.
    /// </summary>
    public class MarkupExtensionManager
    {
        private readonly List<LocalizeExtension> _extensions = new List<LocalizeExtension>();
        private readonly int _cleanupInterval;
        private int _cleanupCount;

        public MarkupExtensionManager(int cleanupInterval)
        {
            _cleanupInterval = cleanupInterval;
        }

        public void RegisterExtension(LocalizeExtension extension)
        {
            if (++_cleanupCount > _cleanupInterval)
            {
                _extensions.RemoveAll(e => !e.IsTargetAlive);
                _cleanupCount = 0;
            }
            _extensions.Add(extension);
        }

        public void UpdateAllTargets()
        {
            foreach (LocalizeExtension extension in _extensions.ToArray())
            {
                extension.UpdateTargets();
            }
        }
    }
}
