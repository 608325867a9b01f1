namespace NorroBex.Infrastructure.Extensions
{
    using System.Collections.Generic;

    /// <summary>
    /// Keeps the LocalizeExtension instances so that a culture change can update all their
    /// targets. Extensions whose targets are gone are dropped every cleanupInterval registrations.
    /// </summary>
    public class MarkupExtensionManager
    {
        private List<LocalizeExtension> _extensions = new List<LocalizeExtension>();
        private int _cleanupInterval;
        private int _cleanupCount;

        public MarkupExtensionManager(int cleanupInterval)
        {
            _cleanupInterval = cleanupInterval;
        }

        /// <summary>
        /// Updates the targets of all registered extensions.
        /// </summary>
        public void UpdateAllTargets()
        {
            foreach (LocalizeExtension extension in _extensions.ToArray())
            {
                extension.UpdateTargets();
            }
        }

        /// <summary>
        /// Registers an extension.
        /// </summary>
        public void RegisterExtension(LocalizeExtension extension)
        {
            if (_cleanupCount > _cleanupInterval)
            {
                _extensions.RemoveAll(e => !e.IsTargetAlive);
                _cleanupCount = 0;
            }
            _extensions.Add(extension);
            _cleanupCount++;
        }
    }
}
