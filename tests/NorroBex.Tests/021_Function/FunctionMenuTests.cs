/*
 * Checks the function menu against a FunctionDrive. FuncDataManege, used through its Instance, is
 * filled from the Data folder beside the test binaries and then extended with the dynamic
 * functions the drive reports. FunctionMenuModel then decides which entries are enabled from the
 * drive's function locks and from the safety option flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Function.Models;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// The function menu (021): its data read from the shipped file with the drive's own functions
    /// added, and the rules that enable its entries (drive stand-in).
    /// </summary>
    [Collection("Drive")]
    public class FunctionMenuTests
    {
        private readonly FunctionDrive _drive = new FunctionDrive();

        [Fact]
        public void MenuIsReadFromTheShippedFileWithTheDrivesFunctionsAdded()
        {
            FuncDataManege data = FuncDataManege.Instance;
            data.ReadFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"));

            // As FunctionViewModel.AddServo asks the drive for its dynamic menu.
            ushort count = 0;
            // This is a two-step query: the first call gives the count, and the second fills an
            // array of that length by reference, so every slot is created beforehand.
            _drive.Servo.YeGetDynamicMenuNumberIF(_drive.Axis, ref count);
            var info = new EvlavanServoDynamicMenuInfo[count];
            for (int i = 0; i < count; i++)
            {
                info[i] = new EvlavanServoDynamicMenuInfo();
            }
            _drive.Servo.YeGetDynamicMenuInfoIF(_drive.Axis, count, ref info);
            data.AddSpecificFunction(info);

            var types = new List<FuncDataDispType>();
            Assert.True(data.GetDispTypeList(ref types));
            Assert.Equal(new[] { "Classic", "Cause", "Detail" }, types.ConvertAll(t => t.dispTypeId));

            var menu = new FuncDataDispMenu();
            Assert.True(data.GetDispMenuById("ALARM", ref menu));
            Assert.True(data.GetMultiControlByMenuId("Parameter"));
            // The id of an added entry is the enum name of its function id followed by its number;
            // for a name X and number 3, the id is "X3".
            string added = (SigmaFuncExecuteID)info[0].sfunction_id + info[0].func_no.ToString();
            Assert.True(data.GetDispMenuById(added, ref menu));
            Assert.Equal(info[0].func_name, menu.menuName);

            // The drive places it in the purpose tree and in the tile of its category.
            var items = new List<FuncDataItem>();
            Assert.True(data.GetDataItemListByDispTypeId(ref items, "Cause"));
            // tree_parent_no picks the item of the Cause view, and tree_child_no picks its content
            // entry.
            Assert.Contains(items[info[0].tree_parent_no].contentList[info[0].tree_child_no].useMenuList, m => m.menuId == added);
            Assert.True(data.GetDataItemListByDispTypeId(ref items, "Classic"));
            // In the Classic view, the entry sits in the first content of the item whose category
            // id is the decimal text of category_no.
            Assert.Contains(items.Find(i => i.itemCategoryId == info[0].category_no.ToString()).contentList[0].useMenuList, m => m.menuId == added);
        }

        [Fact]
        public void EntryIsEnabledOnlyWhileTheDriveCanRunItsFunction()
        {
            var menu = new FunctionMenuModel(_drive.Container);
            var axes = new List<uint> { _drive.Axis };
            Assert.True(menu.CanFuncExecute("ALARM", axes, true));
            Assert.True(menu.CanFuncExecute("TableEdit1", axes, true));

            // Locking ALARM on the drive's index turns only that entry off; TableEdit1 was enabled
            // before the lock.
            _drive.Compatible.SwFunctionLock(SigmaFuncExecuteID.ALARM, _drive.Index);
            Assert.False(menu.CanFuncExecute("ALARM", axes, true));

            Assert.False(menu.CanFuncExecute("ReadCorrectionParam", axes, false));
            // An id the menu does not know is reported as disabled rather than raising an error.
            Assert.False(menu.CanFuncExecute("NoSuchFunction", axes, true));
            // Exactly one of the calls above put an entry into HandedOn.
            Assert.Single(_drive.HandedOn);
        }

        [Fact]
        public void WithTheSafetyOptionAndNoLoginOnlyTheListedFunctionsStayEnabled()
        {
            var menu = new FunctionMenuModel(_drive.Container);
            // The cases differ one flag at a time. With the first flag true and the last false,
            // Parameter is refused, and ReadCorrectionParam is allowed only while the third flag
            // is true. Setting the last flag lets Parameter through.
            Assert.False(menu.CanFuncExecuteSafetyLimit(true, "Parameter", true, true, false));
            Assert.True(menu.CanFuncExecuteSafetyLimit(true, "ReadCorrectionParam", true, true, false));
            Assert.False(menu.CanFuncExecuteSafetyLimit(true, "ReadCorrectionParam", false, true, false));
            Assert.True(menu.CanFuncExecuteSafetyLimit(true, "Parameter", true, true, true));
            Assert.False(menu.CanFuncExecuteSafetyLimit(false, "OriginSet", true, false, false));
        }
    }
}
