/*
 * Serial terminal window. The open button opens or closes a port using the port and baud rate
 * chosen on the form. Incoming bytes collect in one buffer and are redrawn in the chosen receive
 * format. Send box text is either encoded or parsed as space-separated hex before it is written.
 * The sendMode field records which format the send box text is in, and both sending and mode
 * switching rely on it.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace YYTools
{
    /// <summary>
    /// MainWindow: opens a serial port, shows the bytes it receives and sends the send box.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly SerialPort serialPort = new SerialPort();
        /// <summary>
        /// The same encoding is used to encode sent text, to decode received bytes for display, and
        /// to convert the send box between modes.
        /// </summary>
        private readonly Encoding encoding = Encoding.Default;
        /// <summary>
        /// Holds every byte received so far; it is only modified inside dispatcher callbacks, so
        /// always on the UI thread.
        /// </summary>
        private readonly List<byte> bytesBuffer = new List<byte>();
        private SendMode sendMode = SendMode.Character;

        public MainWindow()
        {
            InitializeComponent();
            portComboBox.ItemsSource = SerialPort.GetPortNames();
            receiveModeComboBox.ItemsSource = Enum.GetValues(typeof(ReceiveMode));
            receiveModeComboBox.SelectedItem = ReceiveMode.Character;
            sendModeComboBox.ItemsSource = Enum.GetValues(typeof(SendMode));
            sendModeComboBox.SelectedItem = sendMode;
            serialPort.DataReceived += SerialPort_DataReceived;
        }

        private void OpenButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (serialPort.IsOpen)
                {
                    serialPort.Close();
                }
                else
                {
                    serialPort.PortName = (string)portComboBox.SelectedItem;
                    serialPort.BaudRate = int.Parse(baudRateTextBox.Text);
                    serialPort.Open();
                }
                // This runs only after either branch succeeds, so the label matches the port's
                // real state; if int.Parse or Open throws, the label stays unchanged.
                openButton.Content = serialPort.IsOpen ? "Close" : "Open";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //- 串口线程读取数据，在UI线程加入缓冲区并显示
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            byte[] buffer = new byte[serialPort.BytesToRead];
            // Read may return fewer bytes than requested, so only the first count bytes are
            // appended below.
            int count = serialPort.Read(buffer, 0, buffer.Length);
            Dispatcher.BeginInvoke(new Action(() =>
            {
                bytesBuffer.AddRange(buffer.Take(count));
                ShowReceivedText();
            }));
        }

        private void ReceiveModeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowReceivedText();
        }

        private void ShowReceivedText()
        {
            // The whole buffer is re-rendered each time, so switching receive mode reformats all
            // data received so far.
            receiveTextBox.Text = Utilities.BytesToText(bytesBuffer, (ReceiveMode)receiveModeComboBox.SelectedItem, encoding);
            receiveTextBox.ScrollToEnd();
        }

        private void SendModeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SendMode mode = (SendMode)sendModeComboBox.SelectedItem;
            if (mode == sendMode) return;
            try
            {
                sendTextBox.Text = Utilities.ToSpecifiedText(sendTextBox.Text, mode, encoding);
                sendMode = mode;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Restoring the old selection fires this handler again, but the early return stops
                // it because the mode already equals sendMode.
                sendModeComboBox.SelectedItem = sendMode;
            }
        }

        //- Hex模式下发送十六进制文本所表示的字节，而非其编码
        private void SendButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // In Hex mode each space-separated token is parsed as one byte, so "41 54 0D 0A"
                // sends 0x41, 0x54, 0x0D, 0x0A; a token such as "4G" or "100" throws before
                // anything is written.
                byte[] bytes = sendMode == SendMode.Hex
                    ? sendTextBox.Text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(item => Convert.ToByte(item, 16)).ToArray()
                    : encoding.GetBytes(sendTextBox.Text);
                serialPort.Write(bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
