/*
 * Collects incoming serial bytes into one fixed buffer per receiver object and raises an overflow
 * flag once the shared size limit is reached.
 */
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace TalviVia.MyClass
{
    public class Com_StructDef
    {
        public int f_RxOver;
        public int RxLength;
        public int RxIndex;
        public long RxStart;
        public byte[] RxBuffer = new byte[COM_BUFSIZE];
        public static int COM_BUFSIZE = 1000;
        public static List<byte> bootList = new List<byte>();

        public static void Com_RxCaching(Com_StructDef Com, byte[] receivedData)
        {
            for (int i = 0; i < receivedData.Length; i++)
            {
                byte data = receivedData[i];
                // The bound is the static COM_BUFSIZE, not RxBuffer.Length; at RxIndex 998 with 5
                // bytes in, 2 are stored, then RxLength becomes 1000, f_RxOver becomes 1 and the
                // other 3 are dropped.
                if (Com.RxIndex >= Com_StructDef.COM_BUFSIZE)
                {
                    Com.RxLength = Com.RxIndex;
                    Com.f_RxOver = 1;
                    break;
                }
                Com.RxBuffer[Com.RxIndex] = data;
                Com.RxIndex++;
            }
        }
    }
}
