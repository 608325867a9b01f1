using System;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// One reading made of a function ID, an address and a data value, all unsigned 32-bit.
    /// </summary>
    public class EvlavanServoRIPPLE_DATA_INFO
    {
        public UInt32 ulFuncID;			//! ID number
        public UInt32 ulAddress;		//! Address
        public UInt32 ulValue;			//! data value

        public EvlavanServoRIPPLE_DATA_INFO()
        {
            ulFuncID = 0;			//! ID number
            ulAddress = 0;			//! Address
            ulValue = 0;			//! data value
        }
    }
}
