// Stand-in for Prism 5 (Microsoft.Practices.Prism.IActiveAware): a view or view model that regions
// tell when it becomes active or inactive.
using System;

namespace Microsoft.Practices.Prism
{
    public interface IActiveAware
    {
        bool IsActive { get; set; }

        event EventHandler IsActiveChanged;
    }
}
