/*
 * Writes a safety-module password to the servo of one axis and then polls the servo for the
 * outcome. The constructor resolves the servo, component, resource and application-info services
 * from the Unity container and fixes the axis number once, so both public methods address the same
 * axis. SetServoPackPassword performs a three-step register write sequence and reports a failed
 * step to the user in a modal error box. GetServoPackPasswordSettingResult is the follow-up step:
 * it blocks the calling thread while it repeatedly reads a status register until it sees
 * completion, error, a read failure or its read limit.
 */
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Windows.Forms;

namespace NorroBex.Modules.SafetyRelated.Models
{
    /// <summary>
    /// InputPasswordWindow Model Class
    /// </summary>
    class InputPasswordWindowModel
    {
        //=============================================
        // Local Variable definition
        //=============================================
        #region *** Local Variable definition ***

        // NorroBex Function
        private readonly IComponentService _ComponentService;
        private readonly IFunctionServo _FunctionServo;
        private readonly IResourceService _ResourceService;
        private readonly IApplicationInfoService _ApplicationInfoService;

        //uint
        private uint _ComponentId = 0;

        //ushort
        private ushort _AxisNumber = 0;
        /// <summary>
        /// Passed as the last argument of every YeCommandSetDataIF write in this class.
        /// </summary>
        private const ushort PRIORITY = 8;

        #endregion

        //=============================================
        // Constant definition
        //=============================================
        #region *** Constant definition ***
        /// <summary>
        /// Setting Execution Settings Reference Method
        /// </summary>
        private enum ServoPackPasswordSettingStatus : ushort
        {
            //not running
            RUNNING = 0,
            //complete
            COMPLETE = 1,
            //error
            ERROR = 7,
        }

        /// <summary>
        /// SERVO_ADDRESS FOR SAFETY PASSWORD
        /// </summary>
        private enum ServoPackAddress : uint
        {
            /// <summary>
            /// MODE_SETTING, SAFETY_MODULE_MODE_REQUEST and OPERATION_SETTING are written, in that
            /// order, by SetServoPackPassword. SAFETY_MODULE_PW_SETTING_STATUS is only read, by the
            /// polling method.
            /// </summary>
            MODE_SETTING = 0x80001000,
            OPERATION_SETTING = 0x80001002,
            SAFETY_MODULE_MODE_REQUEST = 0x80001100,
            SAFETY_MODULE_PW_SETTING_STATUS = 0x80001112,
        }

        /// <summary>
        /// Servo Pack Modes Configuration
        /// </summary>
        enum ServoPackSettingValue : uint
        {
            //Access setting mode
            ACCESS_MODE = 0x00001040,
            //Setup Execution
            SETTING_RUN = 0x00000001,
            //Edit mode
            EDIT_MODE = 0x00000000,
        }

        #endregion

        //=============================================
        // Resources
        //=============================================
        #region *** Resources ***
        // Linked resource name
        private readonly string _ResxName = "NorroBex.Modules.SafetyRelated.Properties.Resources";
        #endregion

        //=============================================
        // Constructor
        //=============================================
        #region *** Constructor ***
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container"></param>
        /// <param name="componentId"></param>
        public InputPasswordWindowModel(IUnityContainer container, uint componentId)
        {
            _ComponentId = componentId;
            _ComponentService = container.Resolve<IComponentService>();
            _FunctionServo = container.Resolve<IFunctionServo>();
            _ResourceService = container.Resolve<IResourceService>();
            _ApplicationInfoService = container.Resolve<IApplicationInfoService>();

            // The axis index is narrowed to ushort because the servo data calls take a ushort
            // axis; an index above 65535 would wrap.
            uint changeAxisNo = _ComponentService.GetComponent(_ComponentId).GetAxisIndex();
            _AxisNumber = (ushort)changeAxisNo;
        }
        #endregion

        //=============================================
        // Public method
        //=============================================
        #region *** Public method ***

        /// <summary>
        /// Set Servo Pack password
        /// </summary>
        /// <param name="settingPassword"></param>
        /// <returns></returns>
        public bool SetServoPackPassword(int settingPassword)
        {
            //Setting Success
            bool ret = false;
            // Holds the return code of each servo write; 0 is treated as success and any other
            // value as failure.
            uint result = 0;

            //Setting the servo mode to the editing mode
            result = _FunctionServo.YeCommandSetDataIF(_AxisNumber,
                                              (uint)ServoPackAddress.MODE_SETTING,
                                              sizeof(ushort),
                                              (uint)ServoPackSettingValue.ACCESS_MODE,
                                              PRIORITY);

            // Each later write runs only if the previous call returned 0, so a failure stops the
            // sequence at that step and no later register is written.
            if (result == 0)
            {
                //Set Password
                result = _FunctionServo.YeCommandSetDataIF(_AxisNumber,
                                                  (uint)ServoPackAddress.SAFETY_MODULE_MODE_REQUEST,
                                                  sizeof(ushort),
                                                  (uint)settingPassword,
                                                  PRIORITY);

                //Password setting execution
                if (result == 0)
                {
                    // A zero return here only means the write call succeeded. Whether the password
                    // was actually applied is read afterward by GetServoPackPasswordSettingResult.
                    result = _FunctionServo.YeCommandSetDataIF(_AxisNumber,
                                                      (uint)ServoPackAddress.OPERATION_SETTING,
                                                      sizeof(ushort),
                                                      (uint)ServoPackSettingValue.SETTING_RUN,
                                                      PRIORITY);
                    if (result == 0)
                    {
                        //Setting Success
                        ret = true;
                    }
                    else
                    {
                        // A failure of the second or third write shows the same resource string;
                        // only a failure of the first write uses the MODE_FAILURE key.
                        string _Message
                            = _ResourceService.GetResourceString(_ResxName, "WARNING_ASMX_POSITION_RESET_OPERATION_FAILURE");
                        string _Caption = _ApplicationInfoService.GetApplicationTitle();
                        // MessageBox.Show is modal, so the method does not return false until the
                        // user closes the box.
                        MessageBox.Show(_Message, _Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    string _Message
                        = _ResourceService.GetResourceString(_ResxName, "WARNING_ASMX_POSITION_RESET_OPERATION_FAILURE");
                    string _Caption = _ApplicationInfoService.GetApplicationTitle();
                    MessageBox.Show(_Message, _Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                string _Message
                    = _ResourceService.GetResourceString(_ResxName, "WARNING_ASMX_POSITION_RESET_OPERATION_MODE_FAILURE");
                string _Caption = _ApplicationInfoService.GetApplicationTitle();
                MessageBox.Show(_Message, _Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The result is true only when all three writes returned 0.
            return ret;
        }

        /// <summary>
        /// Setup completion confirmation
        /// </summary>
        /// <returns></returns>
        public bool GetServoPackPasswordSettingResult()
        {
            // Two bytes match the ushort status size requested in each read, and BitConverter
            // reads the first two bytes as the status.
            byte[] val = new byte[2];

            //Setting Success
            bool result = false;
            uint ret = 0;

            //loop flag
            bool loopf = false;

            short loopCount = 0;
            //Maximum number of status reads
            //(loop exits if completion cannot be confirmed)
            int loopMax = 50;

            // The loop ends in four ways: status COMPLETE (returns true), status ERROR (false), a
            // nonzero return from the read (false), or the read limit (false unless the last read
            // was COMPLETE).
            while (loopf != true)
            {
                //Wait between reads
                //to prevent frequent communication with the servo
                System.Threading.Thread.Sleep(100);

                //Read Setting Completion Status

                ret = _FunctionServo.YeCommandGetDataIF(_AxisNumber,
                                           (uint)ServoPackAddress.SAFETY_MODULE_PW_SETTING_STATUS,
                                           sizeof(ushort),
                                           ref val);
                //unset loop exit if communication error
                if (ret != 0)
                {
                    break;
                }

                //complete conditions
                switch (BitConverter.ToUInt16(val, 0))
                {
                    // Any other value, including RUNNING (0), leaves loopf false, so polling
                    // continues.
                    case (ushort)ServoPackPasswordSettingStatus.COMPLETE:
                        //Setting Success
                        result = true;
                        loopf = true;
                        break;

                    case (ushort)ServoPackPasswordSettingStatus.ERROR:
                        loopf = true;
                        break;
                }

                //or loop end because timeout
                loopCount++;
                // loopCount is incremented before the test, so the loop stops after the 51st read,
                // when 51 > 50. With the 100 ms sleep before each read, that is at least about 5.1
                // s of blocking. A COMPLETE read on that last pass still returns true.
                if (loopMax < loopCount)
                {
                    break;
                }
            }

            return result;
        }
        #endregion
    }
}
