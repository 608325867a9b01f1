/*
 * Checks the locks of ExclusiveControlService: a Mutex is handed out per control type and key, a
 * second taker is refused with code -1 while it is held, another spelling of the same path maps to
 * the same lock, and a released lock can be taken again. A parameter of the wrong kind yields no
 * lock.
 */
using System.Threading;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;
using Xunit;

namespace NorroBex.Tests
{
    public class ExclusiveControlServiceTests
    {
        [Fact]
        public void SecondHolderOfTheSameFileIsRefusedUntilTheFirstReleases()
        {
            var service = new ExclusiveControlService();
            string path = @"C:\Projects\Line1.ymw7";
            int first = 0, second = 0, third = 0;
            Mutex held = service.GetOwnership(ExclusiveControlType.OpenProjectFile, path, ref first);
            Assert.NotNull(held);
            Assert.Equal(0, first);

            // Another holder (another thread, as another program would be) is refused, also under another spelling of the path.
            Mutex refused = null;
            // A Mutex can be re-entered by the thread that owns it, so the refusal only shows on
            // another thread; this path differs in slashes and case.
            var other = new Thread(() => refused = service.GetOwnership(ExclusiveControlType.OpenProjectFile, "c:/projects/LINE1.YMW7", ref second));
            other.Start(); other.Join();
            Assert.Null(refused);
            Assert.Equal(-1, second);
            Assert.True(service.IsInUse(ExclusiveControlType.OpenProjectFile, path));

            // ReleaseMutex has to run on the thread that took the Mutex, which is the test thread
            // here.
            held.ReleaseMutex(); held.Dispose();
            Mutex again = null;
            // The thread takes and releases the lock itself, since a thread that ends while
            // holding a Mutex leaves it abandoned.
            other = new Thread(() => { again = service.GetOwnership(ExclusiveControlType.OpenProjectFile, path, ref third); again?.ReleaseMutex(); });
            other.Start(); other.Join();
            Assert.NotNull(again);
            Assert.Equal(0, third);
            again.Dispose();
        }

        [Fact]
        public void ParameterOfTheWrongKindGivesNoLock()
        {
            var service = new ExclusiveControlService();
            int code = 0;
            Assert.Null(service.GetOwnership(ExclusiveControlType.ConnectServoUSB, "not an axis", ref code));
            Assert.Equal(-1, code);
            Assert.Equal(string.Empty, service.GetIdString(ExclusiveControlType.OpenParameterFile, null));
            // The id string is built from the axis number 3 and the serial "S123".
            Assert.Equal("NorroBex_ConnectUSB_3_S123", service.GetIdString(ExclusiveControlType.USB, new EvlavanServoAXIS_INFO { axis = 3, cSerialNo = "S123" }));
        }
    }
}
