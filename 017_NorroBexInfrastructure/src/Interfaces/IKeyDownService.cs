/*
 * Exposes a key-down ICommand and a KeyDown method taking an untyped argument.
 */
using System.Windows.Input;

namespace NorroBex.Infrastructure.Interfaces
{
    public interface IKeyDownService
    {
        ICommand KeyDownCommand { get; }
        void KeyDown(object obj);
    }
}
