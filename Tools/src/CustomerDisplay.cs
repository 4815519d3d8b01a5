using System;
using System.IO.Ports;

namespace Tools
{
    /// <summary>
    ///     客户显示屏
    /// </summary>
    public class CustomerDisplay
    {
        /// <summary>
        /// ESC starts the screen-select and amount commands.
        /// </summary>
        private const char Esc = '\x1b';

        public CustomerDisplay()
            : this("COM1")
        {
        }

        /// <summary>
        ///     构造函数
        /// </summary>
        /// <param name="portName">端口号</param>
        public CustomerDisplay(string portName)
        {
            PortName = portName;
            // Defaults used for every Write: 2400 baud, 8 data bits, one stop bit. Parity keeps
            // the SerialPort default.
            BaudRate = 2400;
            DataBits = 8;
            StopBits = StopBits.One;
        }

        /// <summary>
        ///     端口号
        /// </summary>
        public string PortName { get; set; }

        /// <summary>
        ///     波特率
        /// </summary>
        public int BaudRate { get; set; }

        /// <summary>
        ///     数据位
        /// </summary>
        public int DataBits { get; set; }

        /// <summary>
        ///     停止符
        /// </summary>
        public StopBits StopBits { get; set; }

        /// <summary>
        ///     清空客户显示屏
        /// </summary>
        public void ClearDisplay()
        {
            Write('\x0C'.ToString());
        }

        /// <summary>
        ///     显示指定内容
        /// </summary>
        /// <param name="customerDisplayType">显示类型</param>
        public void DisplayCommand(CustomerDisplayType? customerDisplayType)
        {
            // With null or an unlisted type, screen 0 is selected and all four lamps are off.
            var screenId = 0;
            string stateLampCommand = GetStateLampCommand();

            if (customerDisplayType.HasValue)
            {
                switch (customerDisplayType.Value)
                {
                    case CustomerDisplayType.UnitPrice:
                        stateLampCommand = GetStateLampCommand(true, false, false, false);
                        screenId = 1;
                        break;
                    case CustomerDisplayType.TotalFee:
                        screenId = 2;
                        stateLampCommand = GetStateLampCommand(false, true, false, false);
                        break;
                    case CustomerDisplayType.ReceiveFee:
                        screenId = 3;
                        stateLampCommand = GetStateLampCommand(false, false, true, false);
                        break;
                    case CustomerDisplayType.Change:
                        screenId = 4;
                        stateLampCommand = GetStateLampCommand(false, false, false, true);
                        break;
                }
            }

            Write(stateLampCommand);
            // The lamp state is sent before the screen select. The screen id goes out as a digit,
            // so TotalFee sends ESC 's' '2'.
            Write(Esc.ToString() + 's' + screenId);
        }

        /// <summary>
        ///     显示一行数据
        /// </summary>
        /// <param name="content">金额</param>
        public void DisplayContent(decimal content)
        {
            // F2 always gives two decimals, so 12.5 is shown as "12.50". The decimal separator
            // follows the current culture. The command ends with a carriage return.
            string amountString = content.ToString("F2");
            Write(Esc + "QA" + amountString + '\r');
        }

        private string GetStateLampCommand(bool displayUnitLamp = false, bool displayTotalLamp = false, bool displayReceiveLamp = false, bool displayChangeLamp = false)
        {
            // Each flag becomes one char, 0x01 for on and 0x00 for off. They follow STX 'L' in the
            // order unit, total, receive, change. The total lamp alone gives 0x02 'L' 0x00 0x01
            // 0x00 0x00.
            Func<bool, string> getBytes = b => ((char)(b ? 0x01 : 0x00)).ToString();
            string stateLampCommand = '\x02'.ToString() + 'L';
            stateLampCommand += getBytes(displayUnitLamp);
            stateLampCommand += getBytes(displayTotalLamp);
            stateLampCommand += getBytes(displayReceiveLamp);
            stateLampCommand += getBytes(displayChangeLamp);
            return stateLampCommand;
        }

        private void Write(string text)
        {
            try
            {
                // The port is opened and closed on every call, so no handle is held between
                // commands. Errors are logged, not thrown, so a failed display write does not stop
                // the caller.
                SerialPort serialPort = new SerialPort();
                serialPort.PortName = PortName;
                serialPort.BaudRate = BaudRate;
                serialPort.StopBits = StopBits;
                serialPort.DataBits = DataBits;
                if (!serialPort.IsOpen)
                    serialPort.Open();
                serialPort.BaseStream.Flush();
                serialPort.Write(text);
                serialPort.Close();
                serialPort.Dispose();
            }
            catch (Exception ex)
            {
                LogHelper.ErrorFormat("串口发送数据异常，端口：{0}，波特率：{1}，停止位：{2}，数据：{3}，数据位：{4}，异常：{5}", PortName,
                                      BaudRate, StopBits, text, DataBits, ex);
            }
        }
    }
}
