using System;
using System.Collections.Generic;
using Microsoft.Win32;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Models;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// A servo unit with one axis of a stand-in model (NBX-S01A unless told), the services the table editor (031)
    /// resolves, and its model opened as TableEditViewModel.AddComponent opens it. The layouts
    /// (Database\Add\TENBX-S01A_0, Database\ProductDatabase for the other models) ship with 031 and
    /// are found through the DataPath the installer writes.
    /// </summary>
    internal class TableEditDrive : FunctionDrive, IDisposable
    {
        private const string SubKey = @"SOFTWARE\Ixbeza electric corp.\SigmaWinPlus7";
        private const string Key = @"HKEY_LOCAL_MACHINE\" + SubKey;
        private readonly object _oldDataPath = Registry.GetValue(Key, "DataPath", null);
        public ObservableTableEditModel Model;

        public TableEditDrive(int model = 0) : base(new Texts(), model, true)
        {
            // The installer's data folder: the layout databases are copied beside the tests.
            Registry.SetValue(Key, "DataPath", AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
            // As FunctionConnect does: the axis carries its axis info.
            var info = new EvlavanServoAXIS_INFO();
            Assert.Equal(1u, Servo.YeGetConnectAxisInfoIF(Index, ref info));
            Components.SetComponentAxisInfo(Axis, info);
        }

        /// <summary>
        /// The editor (open mode 0) on a function (1 unless told), as TableEditViewModel.AddComponent opens it:
        /// begin, then init (layout, cells). Its parameter check (CheckParamValue) holds a WPF
        /// dialog, and passes at once but for function 1 on series 13 and 14.
        /// </summary>
        public ObservableTableEditModel Open(uint function = 1u)
        {
            var slots = new List<uint> { Axis };
            Model = new ObservableTableEditModel(Container);
            Model.OpenMode = 0;
            Model.FunctionNo = function;
            Model.Extension = string.Empty;
            Assert.Equal(1u, Model.TableEditBegin(slots));
            Model.TableEditInit(slots);
            return Model;
        }

        /// <summary>Puts the DataPath back as it was.</summary>
        public void Dispose()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SubKey, true))
            {
                if (_oldDataPath == null)
                {
                    key.DeleteValue("DataPath", false);
                }
                else
                {
                    key.SetValue("DataPath", _oldDataPath);
                }
            }
        }

        /// <summary>The cell of parameter id in the first table of frame 0.</summary>
        public ItemParameterEditValue Cell(uint id)
        {
            object tag = null;
            Model.SetBindColumn(Axis, 0, 0, 0, ref tag);
            return ((List<ItemParameterEditValue>)tag).Find(c => c.ParameterId == id);
        }
    }
}
