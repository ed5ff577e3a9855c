using System;
using System.IO.Ports;

namespace TalviVia.MyClass
{
    /// <summary>
    /// The serial port of the burn flows. Mono raises no DataReceived, so arriving bytes are read
    /// when the receive timer asks for them. A reply is complete once the line has been quiet for
    /// RX_QUIET_MS after its last byte, or once it fills the buffer; no more is read until ClrRxdata.
    /// </summary>
    public class SerialPortService
    {
        private const int RX_QUIET_MS = 10;
        private SerialPort port;
        private readonly Com_StructDef com = new Com_StructDef();

        public void Init(string portName, int baudRate, int dataBits, StopBits stopBits, Parity parity)
        {
            port = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
        }

        public bool IsOpen()
        {
            return port != null && port.IsOpen;
        }

        public void OpenPort()
        {
            port.Open();
            ClrRxdata();
        }

        public void ClosePort()
        {
            lock (com)
            {
                if (IsOpen())
                {
                    port.Close();
                }
            }
        }

        public void TxData(byte[] data)
        {
            port.Write(data, 0, data.Length);
        }

        public void ChangeBaudRate(int baudRate)
        {
            port.BaudRate = baudRate;
        }

        /// <summary>
        /// 1 once a reply is complete. While SerialService.receiveType is 1 its bytes are in
        /// Com_StructDef.bootList, otherwise in GetRxData.
        /// </summary>
        public int GetRxOverFlag()
        {
            Receive();
            return com.f_RxOver;
        }

        public byte[] GetRxData()
        {
            Receive();
            return com.f_RxOver == 1 ? com.RxBuffer : null;
        }

        public int GetRxLength()
        {
            return com.f_RxOver == 1 ? com.RxLength : 0;
        }

        public void ClrRxdata()
        {
            lock (com)
            {
                com.f_RxOver = 0;
                com.RxIndex = 0;
                com.RxLength = 0;
                com.RxStart = 0;
            }
        }

        private void Receive()
        {
            lock (com)
            {
                if (com.f_RxOver == 1 || !IsOpen())
                {
                    return;
                }
                long now = DateTime.Now.Ticks / 10000;
                int count = port.BytesToRead;
                if (count > 0)
                {
                    byte[] data = new byte[count];
                    Array.Resize(ref data, port.Read(data, 0, count));
                    if (SerialService.receiveType == 1)
                    {
                        Com_StructDef.bootList.AddRange(data);
                    }
                    else
                    {
                        Com_StructDef.Com_RxCaching(com, data);
                    }
                    com.RxStart = now;
                }
                else if (com.RxStart > 0 && now - com.RxStart >= RX_QUIET_MS)
                {
                    com.RxLength = com.RxIndex;
                    com.f_RxOver = 1;
                }
            }
        }
    }
}
