/*
 * Builds fixed-size command packets for a USB HID instrument from Form1's controls and exchanges
 * them with the device. The settings methods fill an EEPROM structure from the form, serialize it
 * into a PFX_USB_SETTINGS_PACKET and pass it to SendCommandAsync, which writes the packet as
 * sixteen 64-byte output reports. CheckResponseAsync then reads sixteen input reports back, joins
 * their payloads into one response packet and hands it to HandleResponse, which picks an action by
 * the command word and updates the form. The field intLastCommandSent links the two halves.
 * SendCommandAsync records the command, a response is acted on only while its command word
 * matches, and a match sets blnCorrectCommandRecieved and resets the field to -1. Each sender here
 * awaits SendCommandAsync and then CheckResponseAsync on the same HIDDeviceData entry, and
 * WaitForPreviousReadWrite polls the flag before diagnostic commands go out.
 */
using System;
using System.Runtime.InteropServices;
using MethodInvoker = System.Windows.Forms.MethodInvoker;

namespace PFXiConfig
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Fills a CUSER_EEPROM from the Program tab controls, sends it with
        /// PFX_CMD_SET_USER_EEPROM and returns true only when both the write and the read-back of
        /// the reply succeed. A text box that fails to parse throws out of the method before
        /// anything is sent, so the returned task faults instead of yielding false.
        /// </summary>
        private async Task<bool> SetInstrumentUserSettings()
        {
            PFX_USB_SETTINGS_PACKET sUsbCmd = new PFX_USB_SETTINGS_PACKET();
            CUSER_EEPROM sUser = new CUSER_EEPROM();

            sUsbCmd.wCommand = PFX_CMD_SET_USER_EEPROM;
            // The data size starts as the structure size, and SendCommandAsync adds the length of
            // ucaBuffer to it before writing.
            sUsbCmd.wDataSize = (ushort)Marshal.SizeOf(typeof(CUSER_EEPROM));

            sUser.ucKeypadBeep = 1;

            // There is one flag byte per slot, 64 slots in all. Slots past the end of the scale
            // list are sent as 0, and so are Indeterminate items.
            sUser.ucaEnabledScalesIndex = new byte[64];
            // Flags are read by list index, so slot i always mirrors list item i; reordering the
            // list changes which slot each scale lands in.
            for (int i = 0; i < sUser.ucaEnabledScalesIndex.Length; ++i)
            {
                if (i < chlbScales.Items.Count)
                {
                    if (chlbScales.GetItemCheckState(i) == CheckState.Checked)
                        sUser.ucaEnabledScalesIndex[i] = 1;
                    else
                        sUser.ucaEnabledScalesIndex[i] = 0;
                }
                else
                    sUser.ucaEnabledScalesIndex[i] = 0;
            }

            sUser.ucLanguage = 0;
            // SelectedIndex is cast straight to a byte, so each combo box's item order must match
            // the codes the instrument expects. With nothing selected, -1 becomes 255 in the
            // default unchecked context.
            sUser.ucObserver = (byte)cmbProgram_Observer.SelectedIndex;
            sUser.ucIlluminant = (byte)cmbProgram_Illuminant.SelectedIndex;

            sUser.ucPathLengthIndex = (byte)cmbProgram_CellPathLength.SelectedIndex;
            // The user path length is parsed with the current culture and stored as the four raw
            // bytes of a float, in machine byte order.
            sUser.ucUserPathLength = BitConverter.GetBytes(float.Parse(txtProgram_UserPathLength.Text));

            // Convert.ToByte on a bool gives 1 when checked and 0 when not; the other check boxes
            // below are stored the same way.
            sUser.ucCellPathUnits = Convert.ToByte(chbProgram_PathLengthUnitsMetric.Checked);
            sUser.ucCellPathCorrection = 0;
            sUser.ucDHCP = 0;
            sUser.ucUserIDSelection = (byte)cmbProgram_UserIDEntry.SelectedIndex;
            sUser.ucSampleIDSelection = (byte)cmbProgram_UserSampliIDEntry.SelectedIndex;

            sUser.ucMeasAveraging = Convert.ToByte(chbProgram_Averageing.Checked);
            sUser.wNoOfMeasToAverage = ushort.Parse(txtProgram_NoMeasuresToAvg.Text);
            sUser.ucMeasAverageMethod = (byte)cmbProgram_AveragringMethod.SelectedIndex;

            string strRight, strLeft;
            // The interval text is read by fixed position: characters 0-1 are minutes and 3-4 are
            // seconds, whatever the separator is. So strRight holds the minutes and strLeft the
            // seconds. For "05:30" the instrument gets 5 minutes and 30 seconds, and text shorter
            // than five characters throws ArgumentOutOfRangeException.
            strRight = txtProgram_AvgInterval.Text.Substring(0, 2);
            strLeft = txtProgram_AvgInterval.Text.Substring(3, 2);
            sUser.ucMeasIntervalMin = Byte.Parse(strRight);
            sUser.ucMeasIntervalSec = Byte.Parse(strLeft);

            sUser.ucMeasLogging = Convert.ToByte(chbProgram_MeasurementLogging.Checked);
            sUser.ucMeasLogPort = (byte)cmbProgram_LogTo.SelectedIndex;

            // These fields are not taken from the form; every save writes the same constants.
            sUser.ucDateFormat = 0;
            sUser.ucDecSeparator = 0;
            sUser.ucEventLogging = 0;
            sUser.ucDisplaySleepTime = 9;
            sUser.ucHeaterEnable = Convert.ToByte(chbProgram_HeaterOn.Checked);
            // byte.Parse accepts only 0 to 255, so a larger or non-numeric target temperature
            // throws before the packet is built.
            sUser.ucHeaterTargetTemp = byte.Parse(txtProgram_HeaterTargetTemp.Text);
            sUser.wDefaultDilutionFactor = 1;
            sUser.ucBrixIndex = 0;
            // BitConverter.GetBytes is given the int 1 here, so the four bytes hold an integer 1,
            // not a float.
            sUser.ucaDefaultBrixValue = BitConverter.GetBytes(1);

            // The serialized structure becomes the packet payload; SendCommandAsync pads it to
            // 1024 bytes.
            sUsbCmd.ucaBuffer = StructureToByteArray(sUser);
            bool blnSuccess = false;

            // The status text goes through Invoke so the label changes on the UI thread, and
            // DoEvents lets the form repaint before the writes run.
            this.Invoke(new MethodInvoker(delegate
            {
                DisplayStatus("Sent User Eeprom....", Color.Green);
            }));

            Application.DoEvents();
            // The reply is read only if every write succeeded. Both calls use the device chosen by
            // HIDDeviceData.iDevice.
            if (await SendCommandAsync(sUsbCmd, HIDDeviceData.Device[HIDDeviceData.iDevice]))
            {
                blnSuccess = await CheckResponseAsync(HIDDeviceData.Device[HIDDeviceData.iDevice]);
            }

            return blnSuccess;
        }

        /// <summary>
        /// Fills a FACTORY_EEPROM from the Program tab and sends it with
        /// PFX_CMD_SET_FACTORY_EEPROM, then reads the reply. Unlike the diagnostic commands, it
        /// does not wait on WaitForPreviousReadWrite and does not disable the diagnostics controls.
        /// The result is true only when the write and the reply read both succeed.
        /// </summary>
        private async Task<bool> SetInstrumentFactorySettings()
        {
            PFX_USB_SETTINGS_PACKET sUsbCmd = new PFX_USB_SETTINGS_PACKET();
            FACTORY_EEPROM sFact = new FACTORY_EEPROM();
            sFact.sScalesUnlock = new SCALES_LOCK_STAT();

            sUsbCmd.wCommand = PFX_CMD_SET_FACTORY_EEPROM;
            sUsbCmd.wDataSize = (ushort)Marshal.SizeOf(typeof(FACTORY_EEPROM));

            sFact.uiSerialNo = int.Parse(txtProgram_SerialNo.Text.Trim());
            // SelectedValue must be a numeric string. The parsed int is cast to a byte, which
            // keeps only its low 8 bits.
            sFact.ucInstrumentType = (byte)int.Parse(cmbInstrumentType.SelectedValue.ToString());
            sFact.ucaMACAddress = new byte[6];

            string[] substrings = txtProgram_MAC.Text.Split(':');
            // The MAC text is split on colons and stored last group first. "00:11:22:33:44:55"
            // gives ucaMACAddress[0] = 0x55 through [5] = 0x00. More than six groups throws
            // IndexOutOfRangeException, fewer leave the trailing bytes zero, and a group that is
            // not hex throws FormatException.
            Array.Reverse(substrings);

            for (int i = 0; i < substrings.Length; i++)
            {
                sFact.ucaMACAddress[i] = (byte)Convert.ToInt32(substrings[i], 16);
            }

            sFact.ucHeaterFitted = Convert.ToByte(cbxHeaterFitted.Checked);

            sFact.waCentreWavelengths = new ushort[16];
            for (int i = 0; i < dgvFilterWheel.Rows.Count; ++i)
            {
                // Wavelengths are stored in tenths, truncated to ushort, so 520.56 becomes 5205.
                // The grid may not have more rows than 16, and an empty cell throws.
                sFact.waCentreWavelengths[i] =
                    (ushort)(double.Parse(dgvFilterWheel.Rows[i].Cells[1].Value.ToString()) * 10);
            }

            // The unlock mask is four 32-bit words, one bit for each of 128 possible scales.
            sFact.sScalesUnlock.uiLock = new uint[4] { 0, 0, 0, 0 };

            // Item i sets bit i % 32 of word i / 32. For example, a checked item 37 ORs 1 << 5 =
            // 0x20 into uiLock[1]. Indeterminate items are skipped and unchecked ones OR in 0, so
            // only checked items set bits. A list longer than 128 items would index past the array
            // and throw.
            for (int i = 0; i < chlbScales.Items.Count; ++i)
            {
                if (chlbScales.GetItemCheckState(i) !=
                    CheckState.Indeterminate)
                    sFact.sScalesUnlock.uiLock[i / 32] |=
                        (uint)((chlbScales.GetItemCheckState(i)
                                == CheckState.Checked) ? 1 << (i % 32) : 0);
            }

            // The per-slot flags repeat the same checked state one byte per slot for 64 slots, as
            // in the user settings.
            sFact.ucaSelectedScalesIndex = new byte[64];
            for (int i = 0; i < sFact.ucaSelectedScalesIndex.Length; ++i)
            {
                if (i < chlbScales.Items.Count)
                {
                    if (chlbScales.GetItemCheckState(i) == CheckState.Checked)
                        sFact.ucaSelectedScalesIndex[i] = 1;
                    else
                        sFact.ucaSelectedScalesIndex[i] = 0;
                }
                else
                    sFact.ucaSelectedScalesIndex[i] = 0;
            }
            sUsbCmd.ucaBuffer = StructureToByteArray(sFact);
            bool blnSuccess = false;

            this.Invoke(new MethodInvoker(delegate
            {
                DisplayStatus("Sent Factory Eeprom....", Color.Green);
            }));
            Application.DoEvents();
            if (await SendCommandAsync(sUsbCmd, HIDDeviceData.Device[HIDDeviceData.iDevice]))
            {
                blnSuccess = await CheckResponseAsync(HIDDeviceData.Device[HIDDeviceData.iDevice]);
            }
            return blnSuccess;
        }

        /// <summary>
        /// Sends the filter wheel command given in usAction and reads its reply, with the
        /// diagnostics controls disabled for the exchange. If no matched reply arrives within
        /// WaitForPreviousReadWrite's three seconds, the error is shown beside btn and false is
        /// returned without sending.
        /// </summary>
        private async Task<bool> FilterWheelMovementAsync(Button btn, ushort usAction)
        {
            DisableDiagnostics(true);
            errorProvider1.SetError(btn, "");
            if (!await WaitForPreviousReadWrite())
            {
                DisableDiagnostics(false);
                errorProvider1.SetError(btn, "Timmed out");
                return false;
            }

            PFX_USB_SETTINGS_PACKET sUsbCmd = new PFX_USB_SETTINGS_PACKET();
            sUsbCmd.wCommand = usAction;
            sUsbCmd.wDataSize = (ushort)Marshal.SizeOf(typeof(PFX_USB_COMMAND_PACKET));
            // Every action except homing carries the step count from the text box as a 4-byte int.
            // For 200 steps, the buffer holds 200 in four bytes and SendCommandAsync adds 4 to
            // wDataSize. Homing leaves the buffer null, so the size and buffer go out unchanged.
            if (PFX_CMD_SET_FW_HOME != usAction)
                sUsbCmd.ucaBuffer = BitConverter.GetBytes(int.Parse(txtDiagnosticsStepsEdit.Text.Trim()));

            bool blnSuccess = false;
            if (await SendCommandAsync(sUsbCmd, HIDDeviceData.Device[HIDDeviceData.iDevice]))
            {
                blnSuccess = await CheckResponseAsync(HIDDeviceData.Device[HIDDeviceData.iDevice]);
            }

            DisableDiagnostics(false);
            return blnSuccess;
        }

        /// <summary>
        /// Requests the factory EEPROM from the instrument. The data is not returned here: while
        /// CheckResponseAsync runs, HandleResponse passes the reply to GetEEPROMData. The bool
        /// tells only whether the exchange completed.
        /// </summary>
        private async Task<bool> getEEPROMDataFromInstrument()
        {
            DisableDiagnostics(true);

            if (!await WaitForPreviousReadWrite())
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    DisplayStatus("GET get EEPROM timed out....", Color.Red);
                }));
                Application.DoEvents();

                DisableDiagnostics(false);
                return false;
            }

            // blCritical is held true only for the span of the send and reply read, and it is
            // cleared again before returning.
            blCritical = true;

            PFX_USB_SETTINGS_PACKET sUsbCmd = new PFX_USB_SETTINGS_PACKET();
            sUsbCmd.wCommand = PFX_CMD_GET_FACTORY_EEPROM;
            sUsbCmd.wDataSize = (ushort)Marshal.SizeOf(typeof(FACTORY_EEPROM));

            bool blnSuccess = false;
            if (await SendCommandAsync(sUsbCmd, HIDDeviceData.Device[HIDDeviceData.iDevice]))
            {
                blnSuccess = await CheckResponseAsync(HIDDeviceData.Device[HIDDeviceData.iDevice]);
            }

            blCritical = false;
            DisableDiagnostics(false);
            return blnSuccess;
        }

        /// <summary>
        /// Reports whether the reply to an earlier command has been matched. It polls
        /// blnCorrectCommandRecieved for up to three seconds, then pauses intStatusPeriod
        /// milliseconds before returning true. It returns false at once when the time runs out.
        /// </summary>
        private async Task<bool> WaitForPreviousReadWrite()
        {
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            // The loop neither awaits nor sleeps, so it keeps the calling thread busy, and only a
            // change to the flag from another thread can end it before three seconds.
            while (watch.Elapsed.TotalSeconds < 3)
            {
                if (blnCorrectCommandRecieved)
                    break;
            }
            watch.Stop();

            if (!blnCorrectCommandRecieved)
                return false;

            // The extra pause uses the same intStatusPeriod that CheckResponseAsync uses as its
            // per-report read timeout.
            await Task.Delay(intStatusPeriod);

            return true;
        }

        /// <summary>
        /// Adds every byte of packetArray into a UInt32 that wraps on overflow and subtracts the
        /// total from 0xFFFFFFFF, which equals its bitwise complement. Bytes {0x01, 0x02, 0x03} sum
        /// to 6 and give 0xFFFFFFF9.
        /// </summary>
        private UInt32 CalcChecksum(byte[] packetArray, UInt32 Size)
        {
            UInt32 temp = 0;

            foreach (byte x in packetArray)
            {
                temp += x;
            }

            return 0xFFFFFFFF - temp;
        }

        /// <summary>
        /// Returns a new array holding first followed by second; neither input is changed, and a
        /// null argument throws.
        /// </summary>
        public static byte[] CombineByteArray(byte[] first, byte[] second)
        {
            byte[] ret = new byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, ret, 0, first.Length);
            Buffer.BlockCopy(second, 0, ret, first.Length, second.Length);
            return ret;
        }

        /// <summary>
        /// Serializes a settings packet and writes it to the device as sixteen output reports. The
        /// work runs synchronously and the method returns a completed task. The result is false
        /// when serialization yields nothing, when any WriteFile call fails or when an exception is
        /// thrown, and true otherwise.
        /// </summary>
        private Task<bool> SendCommandAsync(PFX_USB_SETTINGS_PACKET sCmd, HID_DEVICE HID_Device)
        {
            if (sCmd.ucaBuffer != null)
            {
                int predataSize = sCmd.ucaBuffer.Length;
                // A payload is zero-padded to 1024 bytes, and a longer one is cut to 1024.
                // wDataSize grows by the payload's original length, so a 4-byte step count turns a
                // size S into S + 4.
                Array.Resize<byte>(ref sCmd.ucaBuffer, 1024);
                sCmd.wDataSize = (ushort)(sCmd.wDataSize + predataSize);
            }

            byte[] byColBuffer = StructureToByteArray(sCmd);
            // The command is recorded before any write. A failed WriteFile returns false with it
            // still set; only the exception path below resets it to -1.
            intLastCommandSent = sCmd.wCommand;

            if (byColBuffer.Length == 0)
                return Task.FromResult(false);

            UInt32 iWritten = 0;

            try
            {
                int x = 0;
                byte[] byChunk = new byte[0];

                // The packet goes out as 16 reports of 64 bytes each. The serialized packet must
                // hold at least their product, or Array.Copy throws and the catch below returns
                // false.
                for (int n = 0; n < 16; n++)
                {
                    byChunk = new byte[64];
                    Array.Copy(byColBuffer, x, byChunk, 0, 64);
                    byte[] inData_out = new byte[byChunk.Length + 1];
                    // Each report is 65 bytes: the report ID 0x12 followed by 64 packet bytes. The
                    // length passed to WriteFile is the device's OutputReportByteLength, not the
                    // array length.
                    inData_out[0] = 0x12; // Report ID
                    for (int i = 0; i < byChunk.Length; i++)
                    {
                        if (i + 1 < byColBuffer.Length)
                            inData_out[i + 1] = byChunk[i];
                    }
                    if (!WriteFile(HID_Device.Pointer, inData_out, HID_Device.Caps.OutputReportByteLength, ref iWritten, IntPtr.Zero))
                    {
                        Marshal.GetLastWin32Error();
                        return Task.FromResult(false);
                    }
                    // Chunk n covers bytes 64n to 64n + 63, so the sixteen chunks send exactly the
                    // first 1024 serialized bytes and nothing past them.
                    x += 64;
                }
            }
            catch
            {
                Marshal.GetLastWin32Error();
                ////************************************************
                //// Due to changing status message everytime there
                //// is an error, need to have a way to reset this
                //// so that only the correct response to last 
                //// command sent is handled and not random 
                //// status messages causing an error to be logged 
                //// and status updated unnecessarily
                ////************************************************
                intLastCommandSent = -1;
                return Task.FromResult(false);
            }

            return Task.FromResult(true);

        }

        /// <summary>
        /// Reads sixteen input reports, each with its own event and unmanaged buffer, waiting up to
        /// intStatusPeriod milliseconds for each, so a silent device holds the caller for about
        /// sixteen of those periods. It returns true whenever no exception escapes, even when no
        /// data arrived. Whether the reply matched is reported through blnCorrectCommandRecieved,
        /// not through the result.
        /// </summary>
        private Task<bool> CheckResponseAsync(HID_DEVICE HID_Device)
        {
            byte[] arrReport = new byte[0];
            UInt32 uiBytesRead = 0;

            try
            {
                for (int ChunkNum = 0; ChunkNum < 16; ChunkNum++)
                {
                    SECURITY_ATTRIBUTES mySecurityAttributes = new SECURITY_ATTRIBUTES();
                    NativeOverlapped myHidOverlapped = new NativeOverlapped();
                    int intTimeout = intStatusPeriod;
                    mySecurityAttributes.lpSecurityDescriptor = IntPtr.Zero;
                    mySecurityAttributes.bInheritHandle = true;
                    mySecurityAttributes.nLength = Marshal.SizeOf(mySecurityAttributes);

                    myHidOverlapped.OffsetLow = 0;
                    myHidOverlapped.OffsetHigh = 0;
                    myHidOverlapped.EventHandle = CreateEvent(ref mySecurityAttributes, Convert.ToInt32(false), Convert.ToInt32(true), string.Empty);

                    byte[] byReport = new byte[HID_Device.Caps.InputReportByteLength];
                    IntPtr p = Marshal.AllocHGlobal(byReport.Length);
                    try
                    {
                        // When ReadFile returns true, the read finished at once and uiBytesRead
                        // already holds the count. When it returns false, the read is treated as
                        // pending and the event is waited on.
                        if (!ReadFile(HID_Device.Pointer, p, HID_Device.Caps.InputReportByteLength, out uiBytesRead, ref myHidOverlapped))
                        {
                            UInt32 dwResult = WaitForSingleObject(myHidOverlapped.EventHandle, intTimeout);
                            switch (dwResult)
                            {
                                case WAIT_OBJECT_0:
                                    this.Invoke(new MethodInvoker(delegate
                                    {
                                        DisplayStatus("USB read Success....", Color.Green);
                                    }));
                                    // bWait is false because the event has already signalled.
                                    // uiBytesRead receives the byte count used by the copy below.
                                    GetOverlappedResult(HID_Device.Pointer, ref myHidOverlapped, out uiBytesRead, false);
                                    break;

                                case WAIT_TIMEOUT:
                                    this.Invoke(new MethodInvoker(delegate
                                    {
                                        DisplayStatus("USB timeout....", Color.Orange);
                                    }));
                                    // An empty byReport marks this chunk as missing, so nothing is
                                    // appended for it.
                                    byReport = new byte[0];
                                    break;

                                case WAIT_FAILED:
                                    this.Invoke(new MethodInvoker(delegate
                                    {
                                        DisplayStatus("USB wait failed....", Color.Orange);
                                    }));
                                    byReport = new byte[0];
                                    break;

                                default:
                                    this.Invoke(new MethodInvoker(delegate
                                    {
                                        DisplayStatus("USB no data read....", Color.Orange);
                                    }));
                                    byReport = new byte[0];
                                    break;
                            }
                            Application.DoEvents();
                        }

                        // Copies only the bytes the read reported from unmanaged memory into the
                        // managed report.
                        Marshal.Copy(p, byReport, 0, (int)uiBytesRead);
                    }
                    catch
                    {
                        // A failed read or copy is a missing chunk, not a report of zeros.
                        byReport = new byte[0];
                    }

                    // Missing chunks are not filled with zeros. arrReport just ends up shorter,
                    // and later chunks move down by 64 bytes in the assembled packet.
                    if (byReport.Length > 0)
                    {
                        byte[] chunk = new byte[64];

                        // Byte 0 is the report ID and is dropped, and the next 64 bytes are
                        // payload. A report shorter than 65 bytes makes this copy throw, and the
                        // outer catch then returns false.
                        Array.Copy(byReport, 1, chunk, 0, 64);

                        arrReport = CombineByteArray(arrReport, chunk);
                    }

                    // Ends this chunk's read and releases its event. The unmanaged buffer is freed
                    // next, once per iteration.
                    CloseDeviceIO(HID_Device.Pointer, ref myHidOverlapped);
                    Marshal.FreeHGlobal(p);
                }
            }
            catch
            {
                Marshal.GetLastWin32Error();
                return Task.FromResult(false);
            }

            // When every chunk was missing, no response is decoded and nothing is handled, but the
            // method still returns true.
            if (arrReport.Length > 0)
            {
                PFX_RESPONSE_PACKET sResp = (PFX_RESPONSE_PACKET)ByteArrayToStructure(arrReport, new PFX_RESPONSE_PACKET());
                // HandleResponse has to run before intLastCommandSent is reset below. It repeats
                // the same match against intLastCommandSent and would drop the response once that
                // holds -1. Being async void, only its part up to the first await runs before the
                // next line.
                HandleResponse(sResp);
                // Only a response whose command word matches the last one sent marks the exchange
                // complete, and then the last-command slot is cleared for the next send.
                if (intLastCommandSent == sResp.wCommand)
                {
                    blnCorrectCommandRecieved = true;
                    intLastCommandSent = -1;
                }
            }
            return Task.FromResult(true);
        }

        private static void CloseDeviceIO(IntPtr device, ref NativeOverlapped overlapped)
        {
            // A read still pending on the device is cancelled and waited for, so it cannot write
            // into the buffer or the overlapped structure once they are reused. CancelIoEx exists
            // only from Windows Vista, major version 6, onward. Errors from CloseHandle are
            // ignored.
            if (Environment.OSVersion.Version.Major > 5)
            {
                CancelIoEx(device, ref overlapped);
                // With bWait true, this blocks until the cancelled read has actually finished. The
                // byte count is discarded.
                GetOverlappedResult(device, ref overlapped, out _, true);
            }

            try
            {
                CloseHandle(overlapped.EventHandle);
            }
            catch
            { }
        }

        /// <summary>
        /// Acts on a decoded response, chosen by its command word. Replies that do not match the
        /// last command sent are ignored. Command words with no case, and cases with empty bodies,
        /// do nothing beyond the final DoEvents. Because it is async void, callers cannot await it
        /// or catch exceptions it throws after an await.
        /// </summary>
        private async void HandleResponse(PFX_RESPONSE_PACKET sResp)
        {
            if (sResp.wCommand != intLastCommandSent)
                return;

            switch (sResp.wCommand)
            {
                case PFX_CMD_GET_STATUS:
                    {
                        // Invoke needs a window handle, so status replies are dropped until the
                        // handle exists; the other cases call Invoke without this check.
                        if (this.IsHandleCreated)
                        {
                            this.Invoke(new MethodInvoker(delegate
                            {
                                StatusResponse(sResp);
                            }));
                        }
                        break;
                    }
                case PFX_CMD_SET_BACK_LIGHT_ON:
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            DisplayStatus("Lamp on....", Color.Green);
                        }));
                        break;
                    }
                case PFX_CMD_SET_BACK_LIGHT_OFF:
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            DisplayStatus("Lamp Off....", Color.Green);
                        }));
                        break;
                    }
                case PFX_CMD_SET_BACK_LIGHT:
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            DisplayStatus("BACK LIGHT....", Color.Green);
                        }));
                        break;
                    }
                case PFX_CMD_GET_MEAS_PARAM:
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            ADD_MEAS_PARAM(sResp);
                        }));
                        break;
                    }
                case PFX_CMD_GET_ADC:
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            DisplayStatus("GET ADC....", Color.Green);
                        }));
                        // The ADC, ADC table, SD card and base transmission cases disable
                        // diagnostics and wait for the matched-reply flag before using the data.
                        // On timeout they show a red message, re-enable diagnostics and return
                        // before the final DoEvents.
                        DisableDiagnostics(true);

                        if (!await WaitForPreviousReadWrite())
                        {
                            this.Invoke(new MethodInvoker(delegate
                            {
                                DisplayStatus("GET ADC timed out....", Color.Red);
                            }));
                            DisableDiagnostics(false);

                            return;
                        }

                        this.Invoke(new MethodInvoker(delegate
                        {
                            GET_ADC(sResp);
                        }));
                        DisableDiagnostics(false);

                        break;
                    }
                case PFX_CMD_GET_ADC_TABLE:
                    {
                        DisableDiagnostics(true);
                        if (!await WaitForPreviousReadWrite())
                        {
                            this.Invoke(new MethodInvoker(delegate
                            {
                                DisplayStatus("GET ADC table timed out....", Color.Red);
                            }));
                            DisableDiagnostics(false);
                            return;
                        }

                        this.Invoke(new MethodInvoker(delegate
                        {
                            GET_ADC_TABLE(sResp);
                        }));
                        DisableDiagnostics(false);
                        break;
                    }
                case PFX_CMD_GET_SD_CARD_PARAM:
                    {
                        DisableDiagnostics(true);
                        if (!await WaitForPreviousReadWrite())
                        {
                            this.Invoke(new MethodInvoker(delegate
                            {
                                DisplayStatus("GET SD CARD PARAM timed out....", Color.Red);
                            }));
                            DisableDiagnostics(false);
                            return;
                        }
                        // Unlike the ADC cases, SD_CARD_PARAM and SaveRefReadButton are called
                        // directly rather than through Invoke.
                        SD_CARD_PARAM(sResp);
                        DisableDiagnostics(false);
                        break;
                    }
                case PFX_CMD_SET_LCD_TEST_ON:
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            DisplayStatus("LCD TEST ON....", Color.Green);
                        }));
                        break;
                    }

                case PFX_CMD_SET_LCD_TEST_OFF:
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            DisplayStatus("LCD TEST OFF....", Color.Green);
                        }));
                        break;
                    }
                case PFX_CMD_SET_LCD_REDRAW:
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            DisplayStatus("LCD REDRAW....", Color.Green);
                        }));
                        break;
                    }
                case PFX_CMD_SET_DATE_TIME:
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            DisplayStatus("Sent set date time....", Color.Green);
                        }));
                        break;
                    }
                case PFX_CMD_SET_USER_EEPROM:
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            DisplayStatus("Sent User Eeprom....", Color.Green);
                        }));
                        break;
                    }
                case PFX_CMD_SET_FACTORY_EEPROM:
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            DisplayStatus("Sent Factory Eeprom....", Color.Green);
                        }));
                        break;
                    }
                case PFX_CMD_SET_FW_HOME:
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            DisplayStatus("Send filter wheel to Home...", Color.Green);
                        }));
                        break;
                    }
                case PFX_CMD_SET_FW_STEPS:
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            // The message shows whatever the steps box holds when the reply
                            // arrives, not necessarily the value that was sent.
                            DisplayStatus("Moveing filter wheel " + txtDiagnosticsStepsEdit.Text + " steps.....", Color.Green);
                        }));
                        break;
                    }
                case PFX_CMD_SET_FW_STEPS_ROTATE:
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            DisplayStatus("Rotating filter wheel " + txtDiagnosticsStepsEdit.Text + " times.....", Color.Green);
                        }));
                        break;
                    }
                case PFX_CMD_SET_FW_POSITIONING:
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            DisplayStatus("Moveing filter wheel to filter " + txtDiagnosticsStepsEdit.Text + " .....", Color.Green);
                        }));
                        break;
                    }
                case PFX_CMD_GET_BASE_TRANSMISSIONS:
                    {
                        DisableDiagnostics(true);
                        if (!await WaitForPreviousReadWrite())
                        {
                            this.Invoke(new MethodInvoker(delegate
                            {
                                DisplayStatus("GET BASE TRANSMISS timed out....", Color.Red);
                            }));
                            DisableDiagnostics(false);
                            return;
                        }
                        SaveRefReadButton(sResp);
                        DisableDiagnostics(false);
                        break;
                    }
                case PFX_CMD_GET_FACTORY_EEPROM:
                    {
                        // The EEPROM reply goes to GetEEPROMData at once, with no wait on the
                        // matched-reply flag.
                        GetEEPROMData(sResp);
                        break;
                    }
                // These command words are recognised but need no action on the host.
                case PFX_CMD_GET_TEST_COMPLETE_STATUS:
                    {
                        break;
                    }
                case PFX_CMD_GET_TEST_ADC1:
                    {
                        break;
                    }
                case PFX_CMD_GET_TEST_KEYPAD:
                    {
                        break;
                    }
                case PFX_CMD_GET_TEST_SERIAL_NUMBER:
                    {
                        break;
                    }
                case PFX_CMD_GET_TEST_LCD:
                    {
                        break;
                    }
                case PFX_CMD_GET_TEST_MEDIUM:
                    {
                        break;
                    }
                case PFX_CMD_SET_ZERO_OFFSET_ZERO_LIGHT:
                    {
                        break;
                    }
                case PFX_CMD_SET_ZERO_OFFSET_DARK_CURRENT:
                    {
                        break;
                    }
                case PFX_CMD_GET_TEST_USB:
                    {
                        break;
                    }
                case PFX_CMD_GET_RAW_SAMPLE:
                    {
                        break;
                    }
                case PFX_CMD_GET_BACK_LIGHT:
                    {
                        break;
                    }
                case PFX_CMD_GET_LCD_TEST:
                    {
                        break;
                    }
                case PFX_CMD_SET_FW_TEST:
                    {
                        break;
                    }
                case PFX_CMD_SET_FW_COMPLETE:
                    {
                        break;
                    }

            }
            // DoEvents runs for every case that reaches the end of the switch, including ignored
            // and empty ones.
            Application.DoEvents();
        }

        /// <summary>
        /// Decodes the status payload, maps the instrument mode to text and updates the status
        /// label, lamp label and lamp button. The colour is set to green before the switch, so a
        /// mode with no case shows "Unknown" in green; only the error mode shows red.
        /// </summary>
        private void StatusResponse(PFX_RESPONSE_PACKET sResp)
        {
            string strLamp = "Off", strStatus = "Unknown";
            System.Drawing.Color LampColour = Color.Black, StatusColour = Color.Red;
            PFX_USB_STATUS_PACKET sStatus = new PFX_USB_STATUS_PACKET();

            sStatus = (PFX_USB_STATUS_PACKET)ByteArrayToStructure(sResp.ucaBuffer, sStatus);

            StatusColour = Color.Green;

            switch (sStatus.iInstrumentMode)
            {
                case PFX_IMODE_IDLE:
                    strStatus = "Idle....";
                    break;
                case PFX_IMODE_ZERO_OFFSET:
                    strStatus = "Zero Offset";
                    break;
                case PFX_IMODE_READING:
                    strStatus = "Reading";
                    // A Reading status sets blnReadTaken; nothing in this method clears it.
                    blnReadTaken = true;
                    break;
                case PFX_IMODE_USER_EDIT:
                    strStatus = "User Edit";
                    break;
                case PFX_IMODE_ADJUST_GAIN:
                    strStatus = "AD Gain Setting";
                    break;
                case PFX_IMODE_SEEKING_HOME:
                    strStatus = "Seeking Home...";
                    break;
                case PFX_IMODE_ERROR:
                    {
                        strStatus = "Error";
                        StatusColour = Color.Red;
                        break;
                    }
                case PFX_IMODE_SAMPLE_ID_INPUT:
                    strStatus = "Awaiting Sample ID Input...";
                    break;
                case PFX_IMODE_USER_ID_INPUT:
                    strStatus = "Awaiting User ID Input...";
                    break;
                case PFX_IMODE_AVERAGING:
                    strStatus = "Averaging Readings....";
                    break;
                case PFX_IMODE_TESTING:
                    strStatus = "Keypad Test....";
                    break;
                case PFX_IMODE_INPUT_BRIX:
                    strStatus = "Awaiting Brix Value Input...";
                    break;
                case PFX_IMODE_INPUT_DILUTION_FACT:
                    strStatus = "Awaiting Dilution Value Input...";
                    break;
                case PFX_IMODE_CALIBRATION_MODE:
                    strStatus = "Remote Calibration In Progress...";
                    break;
            }

            if (sStatus.bLampOn)
            {
                strLamp = "On";
                LampColour = Color.Gold;
                // The button text is set directly, which is sound because HandleResponse calls
                // this method inside Invoke, on the UI thread.
                btnDiagnosticsLamp.Text = "Turn Lamp Off";
            }
            else
            {
                strLamp = "Off";
                LampColour = Color.Black;
                btnDiagnosticsLamp.Text = "Turn Lamp On";
            }

            // Any exception from these Invoke calls, such as one raised when the window handle no
            // longer exists, is swallowed.
            try
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    DisplayStatus(strStatus, StatusColour);
                }));

                this.Invoke(new MethodInvoker(delegate
                {
                    LampStatus(strLamp, LampColour);
                }));
                Application.DoEvents();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Decodes the measurement parameters and writes them as lines of text into the diagnostics
        /// box, then fills the upgrade form for the reported serial number. Being async void, it
        /// returns to its Invoke caller at the first await, before FillDiagnosticsUpgradeForm
        /// finishes.
        /// </summary>
        private async void ADD_MEAS_PARAM(PFX_RESPONSE_PACKET sResp)
        {
            ADD_MEAS_INFO_PARAMS sParams = (ADD_MEAS_INFO_PARAMS)ByteArrayToStructure(sResp.ucaBuffer, new ADD_MEAS_INFO_PARAMS());
            txtDiagnosticsMeasurementData.Text = "";
            // The fixed-size char arrays are null-padded. Replace removes every null character,
            // including any in the middle of the text.
            string strInstType = new string(sParams.caInstTypeStr).Replace("\0", "");
            txtDiagnosticsMeasurementData.Text = "Instrument Type : " + strInstType + " \r\n";
            txtDiagnosticsMeasurementData.Text += "Serial Number : " + sParams.uiSerNo + " \r\n";

            // The date parts are joined with backslashes and no zero padding. Day 5, month 3, year
            // 24, hour 9, minute 7 prints as "5\3\24 9:7".
            txtDiagnosticsMeasurementData.Text += "Date/Time of Measurement : " + sParams.sDateTime.ucDay + "\\" +
                            sParams.sDateTime.ucMonth + "\\" +
                            sParams.sDateTime.ucYear + " " +
                            sParams.sDateTime.ucHour + ":" + sParams.sDateTime.ucMin + "\r\n";

            txtDiagnosticsMeasurementData.Text += "Path Length (mm) : " + sParams.fPathLength + " \r\n";
            // Any nonzero ucPLUnits prints Imperial and 0 prints Metric.
            txtDiagnosticsMeasurementData.Text += "Instrument Path Length Units : " + (Convert.ToBoolean(sParams.ucPLUnits) ? "Imperial" : "Metric") + " \r\n";

            string[] illuminant = { "A", "B", "C", "D65" };
            // Indexes 0 to 3 map to A, B, C and D65; any other value gives an empty line. This
            // line carries no label.
            txtDiagnosticsMeasurementData.Text += (sParams.ucIlluminant < 4 ? illuminant[sParams.ucIlluminant] : "") + " \r\n";
            // 0 is shown as the 2 degree observer, and every other value as 10.
            txtDiagnosticsMeasurementData.Text += "Observer : " + (sParams.ucObserver == 0 ? "2" : "10") + " \r\n";
            string strSampleID = new string(sParams.caSampleID).Replace("\0", "");
            txtDiagnosticsMeasurementData.Text += "Sample ID : " + strSampleID + " \r\n";
            string strUserID = new string(sParams.caUserID).Replace("\0", "");
            txtDiagnosticsMeasurementData.Text += "User ID : " + strUserID + " \r\n";
            txtDiagnosticsMeasurementData.Text += "Dilution Factor : " + sParams.usDilutionFact + " \r\n";
            txtDiagnosticsMeasurementData.Text += "Brix : " + sParams.fBrix + " \r\n";
            txtDiagnosticsMeasurementData.Text += "Averaging : " + sParams.iAveraging + " \r\n";
            txtDiagnosticsMeasurementData.Text += "Heater Temperature : " + sParams.fHeaterTemp + " \r\n";
            string strFWVersion = new string(sParams.caFirmWareVer).Replace("\0", "");
            txtDiagnosticsMeasurementData.Text += "Firmware Version : " + strFWVersion + " \r\n";
            // The serial number shown here and the one passed below come from the same decoded
            // field.
            txtDiagnosticsUpgradeSerialNumber.Text = sParams.uiSerNo.ToString();

            await FillDiagnosticsUpgradeForm((int)sParams.uiSerNo);
        }

        private void GET_ADC(PFX_RESPONSE_PACKET sResp)
        {
            // The first four bytes of the payload are read as an Int32 in machine byte order, so
            // the buffer must hold at least four bytes.
            int ADCValue = BitConverter.ToInt32(sResp.ucaBuffer, 0);
            txtDiagnosticsRawADC.Text = ADCValue.ToString();
        }
    }
}
