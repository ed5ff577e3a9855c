/*
 * Decodes the lines of an encoded firmware file into address, length and data records for
 * download. Each line begins with a marker: '+' lines are data records whose hex fields are
 * unmasked by XOR with an 8-digit value on the same line, '#' lines carry the flash check value
 * and, in HexReload, key words, '*' lines carry STM settings, and other lines are skipped. GetHex
 * chooses the decoder from Common.chipType and Common.unlockKeyAddr, may put a key record first,
 * and stores the records in Common.hexStructs and Common.hexLength. The decoders also write shared
 * values into Common as they parse.
 */
using TalviVia.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TalviVia.MyClass
{
    /// <summary>
    /// 对Hex文件进行整合,返回一个地址加数据的结构体
    /// </summary>
    public class HexStruct
    {
        /// <summary>
        /// Four address bytes, most significant first.
        /// </summary>
        public byte[] Addr
        {
            get;
            set;
        }
        /// <summary>
        /// For data records it counts 16-bit words: the decoders read RecordLength*4 hex digits, so
        /// Data holds twice that many bytes.
        /// </summary>
        public byte[] RecordLength
        {
            get;
            set;
        }
        public byte[] Data
        {
            get;
            set;
        }
    }
    /// <summary>
    /// HEX文件转化为可下载的数据
    /// </summary>
    public class HexClass
    {
        /// <summary>
        /// Holds the result of the last GetHex call; HexReload and HexReload_STM build their own
        /// local lists, which GetHex assigns here.
        /// </summary>
        private static List<HexStruct> hexStructs = new List<HexStruct>();
        /// <summary>
        /// 读取hex文件，返回当前地址以及数据内容
        /// </summary>
        /// <param name="lines"></param>
        /// <param name="offsetAddr">偏移地址，即hex改动地址</param>
        /// <param name="addr">起始地址</param>
        /// <returns></returns>
        public static List<HexStruct> HexReload(string[] lines, string offsetAddr, string addr, HexStruct hexStructKey)
        {
            // This local list shadows the static field, so every call starts empty and the caller
            // keeps the result.
            List<HexStruct> hexStructs = new List<HexStruct>();
            //遍历hex文件中的每一项
            foreach (string line in lines)
            {
                // Every line needs at least one character, since an empty line makes Substring
                // throw.
                if (line.Substring(0, 1) == "+")
                {
                    HexStruct hexStruct = new HexStruct();
                    // Characters 1 to 8 are the line's XOR value, 9 to 16 the masked address and
                    // 17 to 18 the masked record length, all hex.
                    uint offSetHexAddr = Convert.ToUInt32(line.Substring(1, 8), 16);

                    uint offSetAddr = Convert.ToUInt32(line.Substring(9, 8), 16);
                    byte offSetRecord = Convert.ToByte(line.Substring(17, 2), 16);

                    byte[] b_record = new byte[1];
                    // Only the low byte of the XOR value unmasks the length, e.g. 0x13 with
                    // 0x12345611 gives 0x02.
                    b_record[0] = (byte)((offSetRecord ^ offSetHexAddr) & 0xff);

                    hexStruct.RecordLength = b_record;

                    // The address is unmasked with the full 32-bit value, e.g. 0x12310678 with
                    // 0x12345678 gives 00055000 and the bytes 00 05 50 00; padding to eight digits
                    // keeps the four bytes aligned.
                    string addrt = Convert.ToString((long)(offSetHexAddr ^ offSetAddr), 16).PadLeft(8, '0').ToUpper();
                    byte[] b_addr = new byte[4];
                    b_addr[0] = Convert.ToByte(addrt.Substring(0, 2), 16);
                    b_addr[1] = Convert.ToByte(addrt.Substring(2, 2), 16);
                    b_addr[2] = Convert.ToByte(addrt.Substring(4, 2), 16);
                    b_addr[3] = Convert.ToByte(addrt.Substring(6, 2), 16);
                    hexStruct.Addr = b_addr;


                    // Data is RecordLength*4 hex digits from character 19 on, and a line shorter
                    // than that throws.
                    string dataValue = line.Substring(19, b_record[0] * 4);
                    // Because the length is a multiple of 4, this branch sees 4 digits when
                    // RecordLength is 1; the value is XORed with the XOR value cut to its width,
                    // e.g. ABCD with 0x12345678 uses 0x5678 and gives FDB5.
                    if (dataValue.Length < 8)
                    {
                        uint data = Convert.ToUInt32(dataValue, 16);
                        uint key;
                        if (dataValue.Length == 6)
                            key = 0xffffff;
                        else if (dataValue.Length == 4)
                            key = 0xffff;
                        else if (dataValue.Length == 2)
                            key = 0xff;
                        else
                            key = 0xffffffff;
                        string xValue = Convert.ToString((long)(data ^ (offSetHexAddr & key)), 16).PadLeft(dataValue.Length, '0').ToUpper();
                        dataValue = dataValue.Remove(0, dataValue.Length);
                        dataValue += xValue;
                    }
                    else
                    {
                        // Only the last 8 digits are unmasked and earlier digits pass as read,
                        // e.g. 12345678ABCD with 0x11111111 becomes 12344769BADC.
                        string xValue = Convert.ToString((long)(Convert.ToUInt32(dataValue.Substring(dataValue.Length - 8, 8), 16) ^ offSetHexAddr), 16).PadLeft(8, '0').ToUpper();
                        dataValue = dataValue.Remove(dataValue.Length - 8, 8);
                        dataValue += xValue;
                    }

                    //再转回数组
                    byte[] b_data = new byte[dataValue.Length / 2];
                    // Two hex digits make one byte, kept in file order.
                    for (int pos = 0; pos < dataValue.Length; pos += 2)
                    {
                        b_data[pos / 2] = Convert.ToByte(dataValue.Substring(pos, 2), 16);
                    }
                    hexStruct.Data = b_data;
                    hexStructs.Add(hexStruct);
                }
                else if (line.Substring(0, 1) == "#")
                {
                    // Characters 1 to 8 are this line's XOR value and 9 to 16 the masked flash
                    // check value, which is stored big-endian in Common.flashCheck.
                    uint offSetRecordFlash = Convert.ToUInt32(line.Substring(1, 8), 16);

                    uint flashCheckValue = Convert.ToUInt32(line.Substring(9, 8), 16) ^ offSetRecordFlash;
                    Common.flashCheck = new byte[4];
                    Common.flashCheck[0] = (byte)((flashCheckValue & 0xff000000) >> 24);
                    Common.flashCheck[1] = (byte)((flashCheckValue & 0xff0000) >> 16);
                    Common.flashCheck[2] = (byte)((flashCheckValue & 0xff00) >> 8);
                    Common.flashCheck[3] = (byte)(flashCheckValue & 0xff);

                    // Characters 17 to 48 hold four masked 32-bit words; each is unmasked
                    // separately and rejoined as 8 uppercase hex digits before GetSecretKey
                    // receives them.
                    string keyValue = line.Substring(17, 32);
                    //对KEY进行反转，还原成真实值
                    string keyValueRe = "";
                    for (int i = 0; i < keyValue.Length; i += 8)
                    {
                        uint keyValueI = Convert.ToUInt32(keyValue.Substring(i, 8), 16) ^ offSetRecordFlash;
                        keyValueRe += Convert.ToString((long)keyValueI, 16).PadLeft(8, '0').ToUpper();
                    }
                    //从加密文件中确定密钥具体
                    Common.secretKeyStr = DownloadForm.downloadForm.GetSecretKey(keyValueRe);
                    byte[] length_Key = new byte[1];
                    length_Key[0] = (byte)(Common.secretKeyStr.Length / 4);
                    // A key record takes its length and bytes from DownloadForm and is inserted
                    // first, so it precedes all data records; when hexStructKey is null nothing is
                    // added.
                    if (hexStructKey != null)
                    {
                        hexStructKey.RecordLength = length_Key;
                        hexStructKey.Data = DownloadForm.downloadForm.SecretKeyToByte();
                        hexStructs.Insert(0, hexStructKey);
                    }
                }
            }
            return hexStructs;
        }
        /// <summary>
        /// 读取STM32hex文件，返回当前地址以及数据内容
        /// </summary>
        /// <param name="lines"></param>
        /// <returns></returns>
        public static List<HexStruct> HexReload_STM(string[] lines)
        {
            // Decodes records the same way as HexReload, but adds '*' settings lines and a
            // word-level XOR step, and its '#' lines set only the flash check value.
            List<HexStruct> hexStructs = new List<HexStruct>();
            //遍历hex文件中的每一项
            foreach (string line in lines)
            {
                if (line.Substring(0, 1) == "*")
                {
                    // Fields are split on '|' into six settings in fixed order, and fewer than six
                    // fields throws IndexOutOfRangeException.
                    string[] strs = line.Substring(1).Split('|');
                    Common.settings.Product_Name = strs[0];
                    Common.settings.MCU_App_Size = strs[1];
                    Common.settings.MCU_App_Start = strs[2];
                    Common.settings.MCU_Delay_Time = strs[3];
                    Common.settings.Flash_Size = strs[4];
                    Common.settings.Flash_Delay_Time = strs[5];
                }
                else if (line.Substring(0, 1) == "+")
                {
                    HexStruct hexStruct = new HexStruct();
                    uint offSetHexAddr = Convert.ToUInt32(line.Substring(1, 8), 16);

                    uint offSetAddr = Convert.ToUInt32(line.Substring(9, 8), 16);
                    byte offSetRecord = Convert.ToByte(line.Substring(17, 2), 16);

                    byte[] b_record = new byte[1];
                    b_record[0] = (byte)((offSetRecord ^ offSetHexAddr) & 0xff);

                    hexStruct.RecordLength = b_record;

                    string addrt = Convert.ToString((long)(offSetHexAddr ^ offSetAddr), 16).PadLeft(8, '0').ToUpper();
                    byte[] b_addr = new byte[4];
                    b_addr[0] = Convert.ToByte(addrt.Substring(0, 2), 16);
                    b_addr[1] = Convert.ToByte(addrt.Substring(2, 2), 16);
                    b_addr[2] = Convert.ToByte(addrt.Substring(4, 2), 16);
                    b_addr[3] = Convert.ToByte(addrt.Substring(6, 2), 16);
                    hexStruct.Addr = b_addr;


                    string dataValue = line.Substring(19, b_record[0] * 4);
                    if (dataValue.Length < 8)
                    {
                        uint data = Convert.ToUInt32(dataValue, 16);
                        uint key;
                        if (dataValue.Length == 6)
                            key = 0xffffff;
                        else if (dataValue.Length == 4)
                            key = 0xffff;
                        else if (dataValue.Length == 2)
                            key = 0xff;
                        else
                            key = 0xffffffff;
                        string xValue = Convert.ToString((long)(data ^ (offSetHexAddr & key)), 16).PadLeft(dataValue.Length, '0').ToUpper();
                        dataValue = dataValue.Remove(0, dataValue.Length);
                        dataValue += xValue;
                    }
                    else
                    {
                        string xValue = Convert.ToString((long)(Convert.ToUInt32(dataValue.Substring(dataValue.Length - 8, 8), 16) ^ offSetHexAddr), 16).PadLeft(8, '0').ToUpper();
                        dataValue = dataValue.Remove(dataValue.Length - 8, 8);
                        dataValue += xValue;
                    }

                    // After the line XOR, each 4-digit group other than 0000 and 5B38 is XORed
                    // with 0x5B38, e.g. 1234 becomes 490C.
                    StringBuilder sb = new StringBuilder();
                    //模糊数据除去
                    for (int pos = 0; pos < dataValue.Length; pos += 4)
                    {
                        uint singleData = Convert.ToUInt32(dataValue.Substring(pos, 4), 16);
                        switch (singleData)
                        {
                            case 0://模糊值0
                                break;
                            case 0x5B38://模糊值1
                                break;
                            default:
                                singleData = singleData ^ 0x5B38;
                                break;
                        }
                        // Groups are padded back to four digits so byte pairs stay aligned, e.g.
                        // 0xFF becomes 00ff before the final ToUpper.
                        string singStr = Convert.ToString((long)singleData, 16).PadLeft(4, '0');
                        sb.Append(singStr);
                    }
                    dataValue = sb.ToString().ToUpper();

                    //再转回数组
                    byte[] b_data = new byte[dataValue.Length / 2];
                    for (int pos = 0; pos < dataValue.Length; pos += 2)
                    {
                        // The one-digit branch runs only if dataValue has odd length.
                        if (dataValue.Substring(pos).Length < 2)
                        {
                            b_data[pos / 2] = Convert.ToByte(dataValue.Substring(pos), 16);
                        }
                        else
                        {
                            b_data[pos / 2] = Convert.ToByte(dataValue.Substring(pos, 2), 16);
                        }
                    }
                    hexStruct.Data = b_data;
                    hexStructs.Add(hexStruct);
                }
                else if (line.Substring(0, 1) == "#")
                {
                    uint offSetRecordFlash = Convert.ToUInt32(line.Substring(1, 8), 16);

                    uint flashCheckValue = Convert.ToUInt32(line.Substring(9, 8), 16) ^ offSetRecordFlash;
                    Common.flashCheck = new byte[4];
                    Common.flashCheck[0] = (byte)((flashCheckValue & 0xff000000) >> 24);
                    Common.flashCheck[1] = (byte)((flashCheckValue & 0xff0000) >> 16);
                    Common.flashCheck[2] = (byte)((flashCheckValue & 0xff00) >> 8);
                    Common.flashCheck[3] = (byte)(flashCheckValue & 0xff);
                }
            }
            return hexStructs;
        }
        /// <summary>
        /// 读取Hex文件
        /// </summary>
        /// <param name="hexArray"></param>
        /// <returns></returns>
        public static bool GetHex(string[] hexArray)
        {
            // The shared list is cleared first, so when the unlock address is unknown and false is
            // returned, Common.hexStructs keeps its earlier array.
            hexStructs.Clear();
            if (Common.chipType == 0)
            {
                // Comparison is exact and case-sensitive, and each known address builds a key
                // record at that address, big-endian, e.g. 00 33 FF F8.
                if (Common.unlockKeyAddr.Equals("0X33FFF8"))
                {
                    HexStruct hexStruct = new HexStruct();
                    byte[] b_unlockKeyAddr = new byte[4];
                    b_unlockKeyAddr[0] = 0x00;
                    b_unlockKeyAddr[1] = 0x33;
                    b_unlockKeyAddr[2] = 0xff;
                    b_unlockKeyAddr[3] = 0xf8;
                    hexStruct.Addr = b_unlockKeyAddr;
                    hexStructs = HexReload(hexArray, "0033", "FFF8", hexStruct);
                }
                else if (Common.unlockKeyAddr.Equals("0X3F7FF8"))
                {
                    HexStruct hexStruct = new HexStruct();
                    byte[] b_unlockKeyAddr = new byte[4];
                    b_unlockKeyAddr[0] = 0x00;
                    b_unlockKeyAddr[1] = 0x3F;
                    b_unlockKeyAddr[2] = 0x7F;
                    b_unlockKeyAddr[3] = 0xf8;
                    hexStruct.Addr = b_unlockKeyAddr;
                    hexStructs = HexReload(hexArray, "003F", "7FF8", hexStruct);
                }
                else if (Common.unlockKeyAddr.Equals("0X078040"))
                {
                    // This address gets no key record, so only the file's records are returned.
                    hexStructs = HexReload(hexArray, "0007", "8040", null);
                }
                else
                {
                    return false;
                }
            }
            else if (Common.chipType == 1)
            {
                // Any chipType other than 0 or 1 leaves the list empty and still returns true.
                hexStructs = HexReload_STM(hexArray);
            }
            // ToArray copies the list, so a later Clear does not change Common.hexStructs.
            Common.hexStructs = hexStructs.ToArray();
            Common.hexLength = Common.hexStructs.Length;
            return true;
        }
    }
}
