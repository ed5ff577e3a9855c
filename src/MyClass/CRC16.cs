/*
 * Computes 16-bit check values for device data with the reflected polynomial 0xA001 and initial
 * value 0xFFFF, as in CRC-16/MODBUS; HexCheck also returns a running sum. Both methods are static
 * and keep no state.
 */
using TalviVia.Properties;
using System.Windows.Forms;

namespace TalviVia.MyClass
{
    class CRC16
    {
        /// <summary>
        /// CRC16校验生成
        /// </summary>
        /// <param name="arr_buff">生成的指令段</param>
        /// <param name="length">指令长度</param>
        /// <returns></returns>
        public static int CrcCalc_Table(int[] arr_buff, int length)
        {
            int crc = 0xffff;
            // length must not exceed arr_buff.Length, and a length of 0 returns 0xFFFF unchanged.
            for (int pos = 0; pos < length; pos++)
            {
                // Since & binds tighter than ^, only the low byte of the data is XORed into the
                // low byte of crc, e.g. 0xFFFF with 0x01 gives 0xFFFE, which then shifts to 0x7FFF
                // with no XOR.
                crc = (crc & 0xFF00) | (crc & 0x00FF ^ arr_buff[pos] & 0x00FF);
                for (int i = 0; i < 8; i++)
                {
                    if ((crc & 1) > 0)
                    {
                        crc >>= 1;
                        crc ^= 0xA001;
                    }
                    else
                    {
                        crc >>= 1;
                    }
                }
            }
            return crc;
        }
        /// <summary>
        /// hex校验和
        /// </summary>
        /// <param name="hexData"></param>
        /// <returns></returns>
        public static byte[] HexCheck(uint[] hexData)
        {
            uint crc = 0xFFFF;
            uint sumCrc = 0;
            byte[] hexCrc =new byte[4];
            for (int pos = 0; pos < hexData.Length; pos++)
            {
                sumCrc += hexData[pos];
                crc = crc ^ hexData[pos];

                for (int i = 0; i < 8; i++)
                {
                    if ((crc & 0x01) > 0)
                    {
                        crc = (crc >> 1) ^ 0xA001;
                    }
                    else {
                        crc >>= 1;
                    }
                }
            }
            // Bytes are big-endian: sum high, sum low, CRC high, CRC low; only the low 16 bits of
            // the sum survive, and an empty array gives 00 00 FF FF.
            hexCrc[0] = (byte)((sumCrc>>8)&0xff);
            hexCrc[1] = (byte)(sumCrc & 0xff);
            hexCrc[2] = (byte)((crc >> 8) & 0xff);
            hexCrc[3] = (byte)(crc & 0xff);
            return hexCrc;
        }
    }
}
