/*
 * Takes the private static CompareByModel of SupportModelViewModel as a Comparison and checks that
 * it returns zero for an item against itself, gives opposite signs when its arguments swap, and
 * sorts reboot-required items after an applied one.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using NorroBex.Functions.Jaltavia;
using NorroBex.ViewModels;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>008 support models: the order SupportModelViewModel sorts the model list in (CompareByModel).</summary>
    public class SupportModelTests
    {
        /// <summary>
        /// If the method is renamed or its signature changes, this initializer throws and the test
        /// fails before it runs.
        /// </summary>
        private static readonly Comparison<ItemIncDB> Compare = (Comparison<ItemIncDB>)Delegate.CreateDelegate(typeof(Comparison<ItemIncDB>),
            typeof(SupportModelViewModel).GetMethod("CompareByModel", BindingFlags.NonPublic | BindingFlags.Static));

        [Fact]
        public void ModelsNeedingARebootCompareConsistentlyAndSortLastByTypeAndName()
        {
            var newB = new ItemIncDB { Db_type = 5, Disp_str = "B", Status_id = SupportModelStatus.RebootEequired };
            var newA = new ItemIncDB { Db_type = 5, Disp_str = "A", Status_id = SupportModelStatus.RebootEequired };
            var applied = new ItemIncDB { Db_type = 9, Disp_str = "C", Status_id = SupportModelStatus.BeenApplied };

            Assert.Equal(0, Compare(newB, newB));
            Assert.Equal(-Math.Sign(Compare(newA, newB)), Math.Sign(Compare(newB, newA)));

            var list = new List<ItemIncDB> { newB, applied, newA };
            list.Sort(Compare);
            // The two reboot-required items sort after the applied one even though their Db_type,
            // 5, is lower than its 9, and A comes before B.
            Assert.Equal(new[] { applied, newA, newB }, list);
        }
    }
}
