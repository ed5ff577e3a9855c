/*
 * Drives a firmware burn over a serial port: it fetches a hex image from a web service, then walks
 * a target device through handshake, boot loading, key exchange, unlock, erase, record-by-record
 * writing, verification and exit. Each Send_ or Wait_ method sets receiveType and often orderType,
 * transmits through SendMessage, SendOrder or SendOrder_STM, then polls a static flag until
 * success, a timeout, an error, a resend limit or a stop request. ReceiveMessage is the other
 * half: it checks each incoming frame's CRC, decrypts it once f_password is on, and hands it to
 * OrderExplain, which turns replies into those flags. The DownloadProcess_ methods fix the order
 * of the steps, and ResetFlag clears the shared state, as it does between the two boot stages of
 * DownloadProcess_034.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;

namespace TalviVia.MyClass
{
    /// <summary>
    /// All members used here are static, and the constructor is empty, so the class acts as one
    /// shared protocol state for the whole process rather than per instance.
    /// </summary>
    public class SerialService
    {
        /// <summary>
        /// ReceiveMessage increments this for every frame whose CRC doesn't match. Once it reaches
        /// 0xFFFF, the next error sets it back to 0 instead. Nothing in this class reads it back.
        /// </summary>
        public static int RX_CRCERROR = 0x00;       //串口接收CRC校验错误计数

        /// <summary>
        /// Selects how ReceiveMessage treats incoming bytes: 0 sends them to CheckExplain, 1 to
        /// BootExplain, and any other value to CRC-checked frame parsing. Each sending method sets
        /// it before it transmits, so the reply that follows is parsed in the right mode.
        /// </summary>
        public static int receiveType = 0;      //接收类型  0 握手 1 boot 2 orderType 
        /// <summary>
        /// Counts write acks (reply type 0x03, status 0x01) seen by OrderExplain during the current
        /// Send_Hex call. It drives write progress and sets f_hexfinish once it equals
        /// Common.hexLength.
        /// </summary>
        public static int c_sendhex = 0;

        /// <summary>
        /// The f_ flags below pass results from the receive path (CheckExplain, BootExplain,
        /// OrderExplain) to the waiting methods, which poll them. Waiters clear f_error and
        /// f_resend after reacting, and Send_Hex clears f_hex before each record. Every other flag
        /// stays true until ResetFlag.
        /// </summary>
        public static bool f_check = false;     //握手标志
        public static bool f_boot = false;      //BOOT
        /// <summary>
        /// A type 0x01 reply doesn't say which command it answers, so orderType records the pending
        /// one. OrderExplain reads it to pick the flag to set, and resets it to 0 after a success,
        /// or after a failure for values 1 and 2.
        /// </summary>
        public static int orderType = 0;        //擦除和退出boot区分特征  1 擦除 2 退出 3 多字节擦除 4 MCU擦除
        public static bool f_eraseflash = false;//擦除
        public static bool f_eraseflash_out = false;//外部FLASH擦除
        public static bool f_eraseflash_MCU = false;//FLASH擦除
        public static bool f_exitboot = false;  //退出boot
        public static bool f_unlock = false;    //解锁
        public static bool f_hex = false;       //烧录hex包
        public static bool f_hexfinish = false; //烧录完成
        public static bool f_baudrate = false;  //更换波特率
        public static bool f_random = false;    //获取随机数
        public static bool f_hexcheck = false;  //hex校验
        public static bool f_hexcheck_out = false;  //hex校验 多字节
        public static bool f_version = false;   //获取版本
        public static bool f_hardware = false;  //获取型号
        /// <summary>
        /// Besides marking the key exchange as acknowledged, this flag turns on payload encryption
        /// in both SendOrder methods and decryption in ReceiveMessage. Every frame after the 0x20
        /// ack passes through Common.DataEncryption or DataDecryption with Common.A1, A2 and B.
        /// </summary>
        public static bool f_password = false;   //密文
        /// <summary>
        /// Set when the device asks for a repeat: reply type 0x00, or type 0xFF with status 0x01.
        /// Most waiting loops consume it by clearing it, resending the same frame and restarting
        /// their timeout.
        /// </summary>
        public static bool f_resend = false;    //重发
        /// <summary>
        /// Set by any failure status the receive path recognises. Each waiting loop that checks it
        /// clears it and returns false, so one failure ends only the step that sees it.
        /// </summary>
        public static bool f_error = false;     //错误
        /// <summary>
        /// Asks the server for the hex image bound to Common.vkey and Common.softwareId. It returns
        /// true only when the status is "1", any pending image was parsed and no stop was
        /// requested. A new image is downloaded and parsed only while Common.f_hexChange is set;
        /// otherwise the data parsed earlier is kept and only the name and version are refreshed.
        /// Statuses 2 to 5 and any other status each show their own message and end in false.
        /// </summary>
        private static bool GetHexFile()
        {
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("vkey", Common.vkey);
            parameters.Add("authId", Common.softwareId);
            string url = Common.BaseUrl + "getHexFileByPc";
            //向服务器发起post请求
            try
            {
                // A null response means no reply could be read: the network hint is shown and the
                // caller takes its failure path.
                HttpWebResponse result = Http.CreatePostHttpResponse(url, parameters, 10000, null, null);
                //返回Json数据是否为空，不为空则转换为Json格式数据
                if (result == null)
                {
                    DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["network_hint"], true);
                    return false;
                }
                HexJson jsonobj = JsonExplain.StrToJson<HexJson>(Http.GetResponseString(result));
                //返回正常
                if (jsonobj.status.Equals("1"))
                {
                    // Name and version are stored before any download, so the caller's success
                    // line can show them even when the earlier image is reused.
                    Common.hexFileName = jsonobj.fileName;
                    Common.hexFileVersion = jsonobj.fileVersion;
                    if (Common.f_hexChange)
                    {
                        // Cleared before downloading. When this method returns false, the
                        // DownloadProcess_ callers set it back to true, so the next attempt
                        // fetches the image again.
                        Common.f_hexChange = false;
                        //下载Hex文件
                        string[] hex = Http.FileDownload(jsonobj.hexUrl, null);
                        //解析Hex文件
                        if (Common.chipType == 0)
                        {
                            // A false parse result, or a chipType other than 0 or 1, falls through
                            // to the final return false without a message here. The caller then
                            // shows load_file_fail.
                            if (HexClass.GetHex(hex))
                            {
                                // Even after a good parse, a stop requested in the meantime makes
                                // the result false. Callers treat that as a user stop rather than
                                // an error.
                                return Common.f_stopdownload ? false : true;
                            }
                        }
                        else if (Common.chipType == 1)
                        {
                            if (HexClass.GetHex(hex))
                            {
                                return Common.f_stopdownload ? false : true;
                            }
                        }
                    }
                    else {
                        // No new image is pending, so success depends only on whether a stop was
                        // requested.
                        return Common.f_stopdownload ? false : true;
                    }
                    
                }
                //账号正在使用中
                else if (jsonobj.status.Equals("2"))
                {
                    DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["hex_err_1"], true);
                }
                //系统自动删除未使用版本Hex文件
                else if (jsonobj.status.Equals("3"))
                {
                    DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["hex_err_2"], true);

                }
                //无烧录权限
                else if (jsonobj.status.Equals("4"))
                {
                    DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["hex_err_3"], true);

                }
                //授权时间已到期
                else if (jsonobj.status.Equals("5"))
                {
                    DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["hex_err_4"], true);
                }
                //参数错误
                else
                {
                    DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["hex_err_5"], true);
                }
            }
            catch (ThreadAbortException ex)
            {
                // A thread abort is only logged; unlike the general failure below, no UI message
                // is shown.
                Common.log.Error("Thread异常：" + ex.Message);
            }
            catch (Exception ex)
            {
                Common.log.Error("获取烧录权限网络异常：" + ex.Message);
                DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["check_network"], true);
            }

            // Reached by every unsuccessful path: error statuses, caught exceptions, and a failed
            // or skipped parse.
            return false;
        }

        //解析字节数据
        public static  HexStruct[] ByteToHexStructs(string[] s)
        {
            // Turns each hex-digit string into one HexStruct. Addresses run consecutively from
            // 0x10000000, stepping 0x10 per string, and RecordLength is fixed at 0x32 whatever the
            // data length.
            List<HexStruct> hexStructs = new List<HexStruct>();
            //设置初始地址
            Int32 num = 0x10000000;
            //循环解析
            for (int i = 0; i < s.Length; i++)
            {
                HexStruct hexStruct = new HexStruct();
                //设置默认长度0x32
                byte[] RecordLength = new byte[1];
                RecordLength[0] = 0x32;

                // t holds Length/4 bytes, and the loop fills it from digit pairs in the first half
                // of the string. For example, a 64-character string yields 16 bytes taken from
                // characters 0 to 31.
                byte[] t = new byte[(s[i].Length) / 4];
                //循环获取数据
                for (int j = 0; j < s[i].Length / 2; j += 2)
                {
                    if (s[i].Substring(j).Length >= 2)
                    {
                        t[j / 2] = Convert.ToByte(s[i].Substring(j, 2), 16);
                    }
                    else
                    {
                        t[j / 2] = Convert.ToByte(s[i].Substring(j), 16);
                    }
                }
                // The address is written big-endian from the 8-digit hex text of num. For example,
                // 0x10000000 gives bytes 10 00 00 00, and the next string gets 10 00 00 10.
                string str1 = Convert.ToString(num, 16);
                byte[] Addr = new byte[4];
                Addr[0] = Convert.ToByte(str1.Substring(0, 2), 16);
                Addr[1] = Convert.ToByte(str1.Substring(2, 2), 16);
                Addr[2] = Convert.ToByte(str1.Substring(4, 2), 16);
                Addr[3] = Convert.ToByte(str1.Substring(6, 2), 16);
                hexStruct.Data = t;
                hexStruct.RecordLength = RecordLength;
                hexStruct.Addr = Addr;
                hexStructs.Add(hexStruct);
                num = num + 0x10;
            }
            return hexStructs.ToArray();
        }

        //下载失败后调用次数增加
        private static void DealDownloadFail()
        {
            // Reports a failed or stopped burn to the addBurnNum endpoint with the same vkey and
            // authId as GetHexFile. It shows no UI: a null response, a status other than "1", or
            // an exception inside the request is only logged, so ExitDownload carries on to
            // StopDownload.
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("vkey", Common.vkey);
            parameters.Add("authId", Common.softwareId);
            string url = Common.BaseUrl + "addBurnNum";
            try
            {
                HttpWebResponse result = Http.CreatePostHttpResponse(url, parameters, 10000, null, null);
                //返回Json数据是否为空，不为空则转换为Json格式数据
                if (result == null)
                {

                    Common.log.Info((string)Common.Lang_H["network_hint"]);
                    return;
                }
                FailJson jsonobj = JsonExplain.StrToJson<FailJson>(Http.GetResponseString(result));
                //返回正常
                if (jsonobj.status.Equals("1"))
                {
                    return;
                }
                else
                {
                    // The rejected status is logged at debug level only, and the stop sequence
                    // continues.
                    Common.log.Debug(jsonobj.status + "：烧录次数添加失败!");
                }
            }
            catch (Exception ex)
            {
                Common.log.Error("烧录次数增加网络异常：" + ex.Message);
            }
        }

        //发送数据
        public static void SendMessage(byte[] TxBuffer)
        {
            // Sends the bytes raw, with no header, CRC or encryption. It carries the handshake
            // byte and the boot image, which go out before any framed traffic.
            DownloadForm.spService.TxData(TxBuffer);
        }
        #region 发送命令
        //发送主机命令及数据
        public static void SendOrder(byte[] TxBuffer, byte dataType)
        {
                // Builds the frame AA, length, type, data, CRC low, CRC high and sends it. For
                // example, one data byte 0x02 with type 1 gives AA 04 01 02 followed by the CRC. A
                // null buffer sends nothing; an empty one sends a frame with length 3.
                if (TxBuffer == null)
                {
                    return;
                }
                //定义数据长度
                int length = TxBuffer.Length;
                //定义包长度，类型1位，数据n位，长度2位
                byte maxLen = (byte)(1 + length + 2);

                // The length byte counts type, data and the two CRC bytes but not the AA header or
                // itself. Because it is a single byte, it can describe data of at most 252 bytes.
                byte[] t = { 0xAA, maxLen };//帧头0xAA, 字节数length，字节数源数据长度+4位(1字节类型，2字节检验)
                //加入类型
                byte[] s = Common.MergerArray(new byte[] { dataType }, TxBuffer);

                //加密
                if (f_password)
                {
                    // Only type and data are encrypted. The AA header and length stay in clear,
                    // and the CRC is computed afterwards over the encrypted bytes, so the receiver
                    // checks integrity before decrypting.
                    s = Common.DataEncryption(s, Common.A1, Common.A2, Common.B);
                }

                t = Common.MergerArray(t, s);
                //计算CRC,并输出两个8位CRC检验码
                int[] a = new int[t.Length];
                // CRC16.CrcCalc_Table takes ints, so each byte is masked to 0 to 255 and copied.
                // The CRC covers header, length and payload.
                for (int i = 0; i < a.Length; i++)
                {
                    a[i] = t[i] & 0xFF;
                }
                int Fcs = 0;
                byte[] u = new byte[2];
                Fcs = CRC16.CrcCalc_Table(a, a.Length);
                // The 16-bit CRC goes out low byte first, the same order ReceiveMessage expects
                // when it rebuilds Fcs1 * 256 + Fcs0.
                u[0] = (byte)(Fcs & 0xFF);
                u[1] = (byte)(Fcs >> 8);
                //生成最终发送数据
                byte[] sendBuffer = Common.MergerArray(t, u);
                DownloadForm.spService.TxData(sendBuffer);
            
        }

        /// <summary>
        /// Same framing as SendOrder with one extra byte after AA: the device model code learned
        /// from a 0x11 reply, or 0xFF before one arrives. The length byte moves to index 2 and is
        /// computed the same way, and the CRC covers all three header bytes.
        /// </summary>
        public static void SendOrder_STM(byte[] TxBuffer, byte dataType)
        {
            if (TxBuffer == null)
            {
                return;
            }
            //定义数据长度
            int length = TxBuffer.Length;
            //定义包长度，类型1位，数据n位，长度2位
            byte maxLen = (byte)(1 + length + 2);

            byte[] t = new byte[3];
            t[0] = 0xAA;//帧头0xAA, 字节数length，字节数源数据长度+4位(1字节类型，2字节检验)
            // hardwareCode stays 0 until ReceiveMessage copies it from a 0x11 reply, so the first
            // Send_Hardware frames carry 0xFF.
            if (Common.hardwareCode != 0)
            {
                t[1] = Common.hardwareCode;//型号
            }
            else
            {
                t[1] = 0xFF;
            }
            t[2] = maxLen;

            //加入类型
            byte[] s = Common.MergerArray(new byte[] { dataType }, TxBuffer);

            //加密
            if (f_password)
            {
                s = Common.DataEncryption(s, Common.A1, Common.A2, Common.B);
            }

            t = Common.MergerArray(t, s);

            //计算CRC,并输出两个8位CRC检验码
            int[] a = new int[t.Length];
            for (int i = 0; i < a.Length; i++)
            {
                a[i] = t[i] & 0xFF;
            }
            int Fcs = 0;
            byte[] u = new byte[2];
            Fcs = CRC16.CrcCalc_Table(a, a.Length);
            u[0] = (byte)(Fcs & 0xFF);
            u[1] = (byte)(Fcs >> 8);
            //生成最终发送数据
            byte[] sendBuffer = Common.MergerArray(t, u);
            DownloadForm.spService.TxData(sendBuffer);

        }
        #endregion

        #region 发送命令并等待
        //发送握手命令并等待
        public static bool Send_Check()
        {
            // Handshake: the single raw byte 0x41 is sent and repeated every 1000 ms until
            // CheckExplain sets f_check. The limit is checked right after each resend, so the
            // sixth resend ends the attempt at once: seven sends and about six seconds in all.
            receiveType = 0;
            // Ticks count 100-nanosecond units, so dividing by 10000 gives milliseconds. Every
            // timeout in this class is measured this way.
            long sTime = (DateTime.Now.Ticks / 10000);
            int sendNum = 0;
            byte[] t = { 0x41 };
            SendMessage(t);
            while (!f_check)
            {
                Thread.Sleep(1);
                if ((DateTime.Now.Ticks / 10000 - sTime) > 1000)
                {
                    SendMessage(t);
                    sendNum++;
                    sTime = (DateTime.Now.Ticks / 10000);
                }
                if (sendNum > 5)
                {
                    return false;
                }

            }
            return f_check ? true : false;
        }

        //发送BOOT并等待
        public static bool Send_Boot(byte[] bootBytes)
        {
            // Sends the boot image raw in 250-byte pieces with 100 ms between them, then waits up
            // to 3000 ms for BootExplain to find Com_StructDef.bootList equal to the image. For
            // example, a 600-byte image goes out as 250, 250 and 100 bytes. A null image shows
            // load_file_fail and fails at once.
            if (bootBytes == null)
            {
                DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["load_file_fail"], true);
                return false;
            }

            receiveType = 1;
            // bootList is emptied and sendingBoot set before anything is sent, so BootExplain
            // compares from an empty list against this image.
            Com_StructDef.bootList.Clear();
            Common.sendingBoot = null;
            Common.sendingBoot = bootBytes;
            //分包发送
            int times = (int)Math.Ceiling(((double)bootBytes.Length)/250);
            for (int i = 0; i < times; i++)
            {
                // Take on the last piece returns only what is left, so no padding is sent.
                SendMessage(bootBytes.Skip(i * 250).Take(250).ToArray());
                Thread.Sleep(100);
            }
            long sTime = (DateTime.Now.Ticks / 10000);
            while (!f_boot)
            {
                Thread.Sleep(1);
                if (((DateTime.Now.Ticks / 10000) - sTime) > 3000)
                {
                    return false;
                }
            }
            return f_boot ? true : false;
        }

        //等待版本
        public static bool Wait_Version()
        {
            // Sends nothing itself. Setting receiveType to 2 makes ReceiveMessage parse the
            // device's next frame, and OrderExplain sets f_version for a 0x10 reply with a
            // non-zero code. Waits at most 5000 ms.
            receiveType = 2;
            long sTime = (DateTime.Now.Ticks / 10000);
            while (!f_version)
            {
                Thread.Sleep(1);
                if (((DateTime.Now.Ticks / 10000) - sTime) > 5000)
                {
                    return false;
                }
            }
            return (f_version && !Common.f_stopdownload) ? true : false;
        }

        //解锁程序
        public static bool Unlock(byte[] bytes)
        {
            // Sends the key bytes as type 2 and waits for a 0x02 reply. Each resend request
            // resends the frame and restarts the 10 s timeout. The fourth resend makes sendNum 4
            // and fails the step, as do f_error and ten silent seconds.
            receiveType = 2;
            long sTime = (DateTime.Now.Ticks / 10000);
            int sendNum = 0;
            // This always uses the SendOrder framing, whatever the chipType.
            SendOrder(bytes, 2);
            while (!f_unlock)
            {
                Thread.Sleep(1);
                // Ten seconds without an ack or a resend request fails the step.
                if (((DateTime.Now.Ticks / 10000) - sTime) > 10000)
                {
                    return false;
                }
                if (f_error)
                {
                    f_error = false;
                    return false;
                }
                if (f_resend)
                {
                    f_resend = false;
                    SendOrder(bytes, 2);
                    sendNum++;
                    sTime = (DateTime.Now.Ticks / 10000);
                }
                if (sendNum > 3)
                {
                    return false;
                }

            }
            // A stop request turns even an acknowledged step into failure. The caller then goes to
            // ExitDownload, which handles the stop. The same rule ends most other waits in this
            // class.
            return (f_unlock && !Common.f_stopdownload) ? true : false;
        }

        //擦除外部Flash
        public static bool EraseFlash_Out()
        {
            // Erases external flash with command 0x08 as type 1. orderType 3 makes the generic
            // 0x01 ack set f_eraseflash_out. Over the first 20 s, progress rises from 30 to 49,
            // one point per second, and the step allows 80 s in all. Only f_error and the timeout
            // end it early; there is no resend handling.
            receiveType = 2;
            orderType = 3;
            byte[] bytes = { 0x08 };
            Thread.Sleep(100);
            SendOrder_STM(bytes, 1);
            long sTime = (DateTime.Now.Ticks / 10000);
            while (!f_eraseflash_out)
            {
                Thread.Sleep(1);
                long eTime = (DateTime.Now.Ticks / 10000);
                if ((eTime - sTime) < 20000)
                {
                    // Progress stops moving after 20 s, but the wait continues to 80 s.
                    DownloadForm.downloadForm.RefreshProgress(30 + (int)(eTime - sTime) / 1000);
                }
                if (((eTime) - sTime) > 80000)
                {
                    return false;
                }
                if (f_error)
                {
                    f_error = false;
                    return false;
                }


            }
            return (f_eraseflash_out && !Common.f_stopdownload) ? true : false;
        }

        //擦除Flash
        public static bool EraseFlash()
        {
            // Main erase: command 0x02 as type 1, framed by chip type, with orderType 1. A 0x01
            // ack sets f_eraseflash and a 0x01 failure status sets f_error. Allows 60 s. Over the
            // first 10 s, progress rises from 20 at one point per second when Flash_Size is above
            // 0, leaving room for the external erases that report from 30 and 40. Otherwise it
            // rises two points per second: 4500 ms gives 20 + 9000 / 1000 = 29.
            receiveType = 2;
            orderType = 1;
            byte[] bytes = { 0x02 };
            if (Common.chipType == 0)
            {
                SendOrder(bytes, 1);
            }
            else if (Common.chipType == 1)
            {
                SendOrder_STM(bytes, 1);
            }
            long sTime = (DateTime.Now.Ticks / 10000);
            while (!f_eraseflash)
            {
                Thread.Sleep(1);
                long eTime = (DateTime.Now.Ticks / 10000);
                if ((eTime - sTime) < 10000)
                {
                  
                        // Flash_Size must parse as an integer here. A null value takes the
                        // two-points-per-second path, as does a value of 0 or less.
                        if (Common.settings.Flash_Size != null)
                        {
                            if (Convert.ToInt32(Common.settings.Flash_Size.ToString()) > 0)
                            {
                                DownloadForm.downloadForm.RefreshProgress(20 + (int)(eTime - sTime) / 1000);
                            }
                            else
                            {
                                DownloadForm.downloadForm.RefreshProgress(20 + 2 * (int)(eTime - sTime) / 1000);
                            }
                        }
                        else
                        {
                            DownloadForm.downloadForm.RefreshProgress(20 + 2 * (int)(eTime - sTime) / 1000);
                        }
                    
                }
                if (((eTime) - sTime) > 60000)
                {
                    return false;
                }
                if (f_error)
                {
                    f_error = false;
                    return false;
                }
            }
            return (f_eraseflash && !Common.f_stopdownload) ? true : false;
        }

        //擦除MCU Flash
        public static bool EraseFlash_MCU()
        {
            // Command 0x07 as type 1 with orderType 4, so the generic 0x01 ack sets
            // f_eraseflash_MCU. Progress rises from 40 to 49 over the first 10 s. The step fails
            // after 60 s or on f_error, and always uses STM framing.
            receiveType = 2;
            orderType = 4;
            byte[] bytes = { 0x07 };
            SendOrder_STM(bytes, 1);
            long sTime = (DateTime.Now.Ticks / 10000);
            while (!f_eraseflash_MCU)
            {
                Thread.Sleep(1);
                long eTime = (DateTime.Now.Ticks / 10000);
                if ((eTime - sTime) < 10000)
                {
                    DownloadForm.downloadForm.RefreshProgress(40 + (int)(eTime - sTime) / 1000);
                }
                if (((eTime) - sTime) > 60000)
                {
                    return false;
                }
                if (f_error)
                {
                    f_error = false;
                    return false;
                }


            }
            return (f_eraseflash_MCU && !Common.f_stopdownload) ? true : false;
        }

        //发送HEX包
        public static bool Send_Hex(HexStruct[] hexStructs)
        {
            // Sends each record as type 3 with the payload Addr (4 bytes), RecordLength (1 byte)
            // and Data, and waits for its ack before the next. After the last record it waits up
            // to 5000 ms more for f_hexfinish. OrderExplain sets that flag only when c_sendhex
            // reaches Common.hexLength, so that value has to match the number of acked records.
            receiveType = 2;
            int num = hexStructs.Length;
            // Reset here because OrderExplain adds one per ack and derives both progress and
            // completion from the count.
            c_sendhex = 0;
            for (int i = 0; i < num; i++)
            {
                byte[] t = Common.MergerArray(Common.MergerArray(hexStructs[i].Addr, hexStructs[i].RecordLength), hexStructs[i].Data);
                // f_hex is cleared for every record before it is sent, so each record waits for
                // its own ack. The 10 s timeout and the resend count also start fresh per record.
                f_hex = false;
                if (Common.chipType == 0)
                {
                    SendOrder(t, 3);
                }
                else if (Common.chipType == 1)
                {
                    SendOrder_STM(t, 3);
                }
                long sTime = (DateTime.Now.Ticks / 10000);
                int sendNum = 0;
                while (!f_hex)
                {
                    Thread.Sleep(1);
                    if (((DateTime.Now.Ticks / 10000) - sTime) > 10000)
                    {
                        return false;
                    }
                    if (f_error)
                    {
                        f_error = false;
                        return false;
                    }
                    if (f_resend)
                    {
                        f_resend = false;
                        if (Common.chipType == 0)
                        {
                            SendOrder(t, 3);
                        }
                        else if (Common.chipType == 1)
                        {
                            SendOrder_STM(t, 3);
                        }
                        sendNum++;
                        sTime = (DateTime.Now.Ticks / 10000);
                    }
                    if (sendNum > 3)
                    {
                        return false;
                    }

                }
                // A stop request takes effect between records, never in the middle of one.
                if (Common.f_stopdownload)
                {
                    return false;
                }
            }

            long sTime1 = (DateTime.Now.Ticks / 10000);
            while (!f_hexfinish)
            {
                Thread.Sleep(1);
                if (((DateTime.Now.Ticks / 10000) - sTime1) > 5000)
                {
                    return false;
                }

            }
            // A stop during the final wait also turns success into failure.
            return (f_hexfinish && !Common.f_stopdownload) ? true : false;
        }

        //发送退出命令并等待
        public static bool Exit_Boot()
        {
            // Command 0x04 as type 1 with orderType 2; the ack sets f_exitboot and
            // Common.f_download. Resend requests restart the 10 s timeout, up to three times, and
            // f_error or a timeout fails the step. Unlike most steps, the result ignores
            // f_stopdownload; ExitDownload calls this after clearing that flag in its stop branch.
            receiveType = 2;
            long sTime = (DateTime.Now.Ticks / 10000);
            orderType = 2;
            byte[] t = { 0x04 };
            int sendNum = 0;
            if (Common.chipType == 0)
            {
                SendOrder(t, 1);
            }
            else if (Common.chipType == 1)
            {
                SendOrder_STM(t, 1);
            }
            while (!f_exitboot)
            {
                Thread.Sleep(1);
                if (((DateTime.Now.Ticks / 10000) - sTime) > 10000)
                {
                    return false;
                }
                if (f_error)
                {
                    f_error = false;
                    return false;
                }
                if (f_resend)
                {
                    f_resend = false;
                    if (Common.chipType == 0)
                    {
                        SendOrder(t, 1);
                    }
                    else if (Common.chipType == 1)
                    {
                        SendOrder_STM(t, 1);
                    }
                    sendNum++;
                    sTime = (DateTime.Now.Ticks / 10000);
                }
                if (sendNum > 3)
                {
                    return false;
                }
            }
            return f_exitboot ? true : false;

        }

        //获取随机数并等待
        public static bool Get_Random()
        {
            // Requests a random byte with command 0x01 as type 5. The 0x05 reply carries the byte
            // in Data[1]. OrderExplain stores it in Common.C and builds Common.EncryptionKey from
            // it, and Send_Encryption sends that key next. Resends and the 10 s timeout work as in
            // Unlock.
            receiveType = 2;
            long sTime = (DateTime.Now.Ticks / 10000);
            int sendNum = 0;
            byte[] t = { 0x01 };
            if (Common.chipType == 0)
            {
                SendOrder(t, 5);
            }
            else if (Common.chipType == 1)
            {
                SendOrder_STM(t, 5);
            }
            while (!f_random)
            {
                Thread.Sleep(1);
                if (((DateTime.Now.Ticks / 10000) - sTime) > 10000)
                {
                    return false;
                }
                if (f_resend)
                {
                    f_resend = false;
                    if (Common.chipType == 0)
                    {
                        SendOrder(t, 5);
                    }
                    else if (Common.chipType == 1)
                    {
                        SendOrder_STM(t, 5);
                    }
                    sendNum++;
                    sTime = (DateTime.Now.Ticks / 10000);
                }
                if (sendNum > 3)
                {
                    return false;
                }
            }
            return (f_random && !Common.f_stopdownload) ? true : false;
        }

        //发送加密数据并等待
        public static bool Send_Encryption(byte[] bytes)
        {
            // Sends the key built from the random byte as type 32 (0x20). Because f_password is
            // still false, this frame and its 0x20 ack travel unencrypted. The ack sets
            // f_password, and from then on both directions are encrypted until ResetFlag.
            receiveType = 2;
            long sTime = (DateTime.Now.Ticks / 10000);
            int sendNum = 0;
            if (Common.chipType == 0)
            {
                SendOrder(bytes, 32);
            }
            else if (Common.chipType == 1)
            {
                SendOrder_STM(bytes, 32);
            }
            while (!f_password)
            {
                Thread.Sleep(1);
                if (((DateTime.Now.Ticks / 10000) - sTime) > 10000)
                {
                    return false;
                }
                if (f_error)
                {
                    f_error = false;
                    return false;
                }
                if (f_resend)
                {
                    f_resend = false;
                    if (Common.chipType == 0)
                    {
                        SendOrder(bytes, 32);
                    }
                    else if (Common.chipType == 1)
                    {
                        SendOrder_STM(bytes, 32);
                    }
                    sendNum++;
                    sTime = (DateTime.Now.Ticks / 10000);
                }
                if (sendNum > 3)
                {
                    return false;
                }
            }
            return (f_password && !Common.f_stopdownload) ? true : false;
        }

        //STM32发送获取型号
        public static bool Send_Hardware()
        {
            // Asks an STM-framed device for its model with type 17 (0x11) and an empty payload, so
            // the length byte is 3. Unlike the other waits, it repeats the request every 200 ms
            // until a 0x11 reply with a non-zero status arrives, for up to 60 s. On each pass it
            // checks for a stop, f_error and resend requests. The reply also gives ReceiveMessage
            // the model byte that later SendOrder_STM frames carry.
            receiveType = 2;
            long sTime = (DateTime.Now.Ticks / 10000);
            int sendNum = 0;
            byte[] t = { };
            SendOrder_STM(t, 17);
            while (!f_hardware)
            {                   
                //超时1分钟
                if (((DateTime.Now.Ticks / 10000) - sTime) > 60000)
                {
                    return false;
                }
                SendOrder_STM(t, 17);
                // The 200 ms sleep sets the repeat interval. A resend request adds an extra frame
                // and restarts the 60 s limit.
                Thread.Sleep(200);
                if (Common.f_stopdownload)
                {
                    return false;
                }
                if (f_error)
                {
                    f_error = false;
                    return false;
                }
                if (f_resend)
                {
                    f_resend = false;
                    SendOrder_STM(t, 17);
                    sendNum++;
                    sTime = (DateTime.Now.Ticks / 10000);
                }
                if (sendNum > 3)
                {
                    return false;
                }
            }
            return (f_hardware && !Common.f_stopdownload) ? true : false;
        }

        //STM32发送获取版本号
        public static bool Send_Ver()
        {
            // STM version query: type 16 (0x10) with no payload. A 0x10 reply with a non-zero code
            // sets f_version and Common.versionCode. Allows 10 s and up to three resends.
            receiveType = 2;
            long sTime = (DateTime.Now.Ticks / 10000);
            int sendNum = 0;
            byte[] t = { };
            SendOrder_STM(t, 16);
            while (!f_version)
            {
                if (((DateTime.Now.Ticks / 10000) - sTime) > 10000)
                {
                    return false;
                }
                if (f_error)
                {
                    f_error = false;
                    return false;
                }
                if (f_resend)
                {
                    f_resend = false;
                    SendOrder_STM(t, 16);
                    sendNum++;
                    sTime = (DateTime.Now.Ticks / 10000);
                }
                if (sendNum > 3)
                {
                    return false;
                }
            }
            return (f_version && !Common.f_stopdownload) ? true : false;
        }

        //更换波特率
        public static bool Send_BaudRate(byte[] bytes)
        {
            // Sends a four-byte rate value as type 4. The callers switch the host port only after
            // this returns, once the 0x04 ack has arrived at the old rate. Allows 10 s and up to
            // three resends.
            receiveType = 2;
            long sTime = (DateTime.Now.Ticks / 10000);
            int sendNum = 0;
            if (Common.chipType == 0)
            {
                SendOrder(bytes, 4);
            }
            else if (Common.chipType == 1)
            {
                SendOrder_STM(bytes, 4);
            }
            while (!f_baudrate)
            {
                Thread.Sleep(1);
                if (((DateTime.Now.Ticks / 10000) - sTime) > 10000)
                {
                    return false;
                }
                if (f_error)
                {
                    f_error = false;
                    return false;
                }
                if (f_resend)
                {
                    f_resend = false;
                    if (Common.chipType == 0)
                    {
                        SendOrder(bytes, 4);
                    }
                    else if (Common.chipType == 1)
                    {
                        SendOrder_STM(bytes, 4);
                    }
                    sendNum++;
                    sTime = (DateTime.Now.Ticks / 10000);
                }
                if (sendNum > 3)
                {
                    return false;
                }
            }
            return (f_baudrate && !Common.f_stopdownload) ? true : false;
        }

        //hex文件多字节校验
        public static bool HexCheck_Out(byte[] bytes)
        {
            // Multi-byte verification with type 7, always STM-framed; a 0x07 ack sets
            // f_hexcheck_out. Allows 80 s, longer than HexCheck's 60 s, with the same resend
            // limit.
            receiveType = 2;
            long sTime = (DateTime.Now.Ticks / 10000);
            int sendNum = 0;

            SendOrder_STM(bytes, 7);
            while (!f_hexcheck_out)
            {
                Thread.Sleep(1);
                if (((DateTime.Now.Ticks / 10000) - sTime) > 80000)
                {
                    return false;
                }
                if (f_error)
                {
                    f_error = false;
                    return false;
                }
                if (f_resend)
                {
                    f_resend = false;
                    SendOrder_STM(bytes, 7);
                    sendNum++;
                    sTime = (DateTime.Now.Ticks / 10000);
                }
                if (sendNum > 3)
                {
                    return false;
                }

            }
            return (f_hexcheck_out && !Common.f_stopdownload) ? true : false;
        }

        //hex文件校验
        public static bool HexCheck(byte[] bytes)
        {
            // Sends Common.flashCheck as type 6, framed by chip type; a 0x06 ack sets f_hexcheck.
            // Allows 60 s and up to three resends; f_error fails the step.
            receiveType = 2;
            long sTime = (DateTime.Now.Ticks / 10000);
            int sendNum = 0;
            if (Common.chipType == 0)
            {
                SendOrder(bytes, 6);
            }
            else if (Common.chipType == 1)
            {
                SendOrder_STM(bytes, 6);
            }
            while (!f_hexcheck)
            {
                Thread.Sleep(1);
                if (((DateTime.Now.Ticks / 10000) - sTime) > 60000)
                {
                    return false;
                }
                if (f_error)
                {
                    f_error = false;
                    return false;
                }
                if (f_resend)
                {
                    f_resend = false;
                    if (Common.chipType == 0)
                    {
                        SendOrder(bytes, 6);
                    }
                    else if (Common.chipType == 1)
                    {
                        SendOrder_STM(bytes, 6);
                    }
                    sendNum++;
                    sTime = (DateTime.Now.Ticks / 10000);
                }
                if (sendNum > 3)
                {
                    return false;
                }

            }
            return (f_hexcheck && !Common.f_stopdownload) ? true : false;
        }
        #endregion

        #region 数据判断处理
        //数据接收处理
        public static void ReceiveMessage(byte[] RxBuffer)
        {
            //握手和boot类型不需要解析
            if (receiveType == 0)
            {
                // Handshake mode passes the raw bytes to CheckExplain. Boot mode ignores them and
                // lets BootExplain compare the collected list against the image.
                CheckExplain(RxBuffer);
                return;

            }
            else if (receiveType == 1)
            {
                BootExplain();
                return;
            }
            //定义数据长度域
            int[] RxBufferInt = new int[RxBuffer.Length];
            // From here on, the buffer must be one whole frame: its last two bytes are the CRC,
            // low byte first, computed over everything before them.
            for (int i = 0; i < RxBuffer.Length; i++)
            {
                RxBufferInt[i] = RxBuffer[i] & 0xFF;
            }
            int Fcs1 = RxBufferInt[RxBuffer.Length - 1];
            int Fcs0 = RxBufferInt[RxBuffer.Length - 2];
            // For example, trailing bytes 0x34 0x12 give Fcs = 0x12 * 256 + 0x34 = 0x1234.
            int Fcs = Fcs1 * 256 + Fcs0;
            //CRC校验比较
            int Fcs2 = CRC16.CrcCalc_Table(RxBufferInt, RxBuffer.Length - 2);
            if (Fcs2 != Fcs)
            {
                // The counter goes back to 0 instead of growing past 0xFFFF. The bad frame is
                // dropped after logging.
                if (RX_CRCERROR < 0xFFFF)
                {
                    RX_CRCERROR++;
                }
                else {
                    RX_CRCERROR = 0x0;
                }

                Common.log.Error("CRC Error");
                return;

            }
            if (Common.chipType == 0)
            {
                // Only frames with length byte 4 are accepted: type, one status byte and the CRC.
                // Data gets RxBuffer[1] - 2 = 2 bytes, the reply type and its status, which is
                // what OrderExplain indexes. Frames of any other length are ignored.
                if (RxBuffer[0] == 0xAA && RxBuffer[1] == 0x04)
                {
                    //分离收到数据
                    byte[] Data = new byte[RxBuffer[1] - 2];
                    for (int i = 0; i < Data.Length; i++)
                    {
                        Data[i] = RxBuffer[i + 2];
                    }
                    //解密
                    if (f_password)
                    {
                        // Only the type and status are decrypted; the header and CRC were already
                        // checked in clear.
                        Data = Common.DataDecryption(Data, Common.A1, Common.A2, Common.B);
                    }
                    OrderExplain(Data);
                }
            }
            else if (Common.chipType == 1)
            {
                // STM frames carry the model byte at index 1, so the length is read at index 2 and
                // the two data bytes at indexes 3 and 4.
                if (RxBuffer[0] == 0xAA && RxBuffer[2] == 0x04)
                {
                    //分离收到数据
                    byte[] Data = new byte[RxBuffer[2] - 2];
                    for (int i = 0; i < Data.Length; i++)
                    {
                        Data[i] = RxBuffer[i+3];
                    }
                    //解密
                    if (f_password)
                    {
                        Data = Common.DataDecryption(Data, Common.A1, Common.A2, Common.B);
                    }
                    // The model byte comes from the clear header and is kept only when the
                    // decrypted type is 0x11, whatever the status. Later SendOrder_STM frames
                    // carry it.
                    if (Data[0] == 0x11)
                    {
                        Common.hardwareCode = RxBuffer[1];
                    }
                    OrderExplain(Data);
                }
            }
        }
       
        //握手
        public static void CheckExplain(byte[] RxBuffer)
        {
            // Sets f_check only for exactly one byte 0x41, the same byte Send_Check sends.
            // Anything else, including 0x41 arriving together with other bytes, is ignored.
            if (RxBuffer.Length == 1 && RxBuffer[0] == 0x41)
            {
                f_check = true;
            }
        }

        //BOOT
        public static void BootExplain()
        {
            // Succeeds only when the bytes in Com_StructDef.bootList equal the image Send_Boot
            // sent. It runs on every receive in boot mode, so it sets f_boot on the first receive
            // at which the two match.
            if (Common.BytesCompare_Base64(Com_StructDef.bootList.ToArray(), Common.sendingBoot))
            {
                f_boot = true;
            }
        }

        //解析
        public static void OrderExplain(byte[] Data)
        {
            // Maps a two-byte reply (type, status) to flags. Status 0x01 means done, and 0x00
            // means failure and sets f_error. Type 0x01 is shared by the erase and exit commands,
            // so orderType decides which flag it completes. Types 0x05, 0x10 and 0x11 carry a
            // value in the second byte, while types 0x00 and 0xFF request a resend. Unknown types
            // and statuses change nothing.
            if (Data[0] == 0x01)
            {
                if (Data[1] == 0x01)
                {
                    if (orderType == 1)
                    {
                        f_eraseflash = true;
                        orderType = 0;
                        return;
                    }
                    else if (orderType == 2)
                    {
                        f_exitboot = true;
                        Common.f_download = true;
                        orderType = 0;
                        return;
                    }
                    else if (orderType == 3)
                    {
                        f_eraseflash_out = true;
                        orderType = 0;
                        return;
                    }
                    else if (orderType == 4)
                    {
                        f_eraseflash_MCU = true;
                        orderType = 0;
                        return;
                    }

                }
                else if (Data[1] == 0x00)
                {
                    // Failure is mapped only for the main erase and the exit. Clearing orderType
                    // keeps a late reply from completing a different command.
                    if (orderType == 1)
                    {
                        f_error = true;
                        orderType = 0;
                        return;
                    }
                    else if (orderType == 2)
                    {
                        f_error = true;
                        orderType = 0;
                        return;
                    }
                }
            }
            else if (Data[0] == 0x02)
            {
                if (Data[1] == 0x01)
                {
                    f_unlock = true;
                    return;
                }
                else if (Data[1] == 0x00)
                {
                    f_error = true;
                    return;
                }
            }
            else if (Data[0] == 0x03)
            {
                if (Data[1] == 0x01)
                {
                    // Each ack releases the current record in Send_Hex and moves progress from 50
                    // towards 100. For example, with hexLength 200 the 100th ack shows 50 + 100 *
                    // 50 / 200 = 75.
                    f_hex = true;
                    c_sendhex = c_sendhex + 1;
                    DownloadForm.downloadForm.RefreshProgress(50 + c_sendhex * 50 / Common.hexLength);
                    // Completion needs the exact count. f_hexfinish is what Send_Hex waits for
                    // after its last record.
                    if (c_sendhex == Common.hexLength)
                    {
                        f_hexfinish = true;
                        return;
                    }
                }
                else if (Data[1] == 0x00)
                {
                    f_error = true;
                    return;
                }
            }
            else if (Data[0] == 0x04)
            {
                if (Data[1] == 0x01)
                {
                    f_baudrate = true;
                    return;
                }
                else if (Data[1] == 0x00)
                {
                    f_error = true;
                    return;
                }
            }
            else if (Data[0] == 0x06)
            {
                if (Data[1] == 0x01)
                {
                    f_hexcheck = true;
                    return;
                }
                else if (Data[1] == 0x00)
                {
                    f_error = true;
                    return;
                }
            }
            else if (Data[0] == 0x07)
            {
                if (Data[1] == 0x01)
                {
                    f_hexcheck_out = true;
                    return;
                }
                else if (Data[1] == 0x00)
                {
                    f_error = true;
                    return;
                }
            }
            else if (Data[0] == 0x05)
            {
                // The key is built here, before f_random is set, so EncryptionKey is ready as soon
                // as Get_Random returns.
                Common.C = Data[1];
                Common.EncryptionKey = Common.BuildKey(Common.C);
                f_random = true;
                return;

            }
            else if (Data[0] == 0x10)
            {
                // A zero code is not accepted, so a versionCode above 0 later tells ExitDownload
                // that a version reply arrived.
                if (Data[1] != 0x00)
                {
                    f_version = true;
                    Common.versionCode = Data[1];
                    return;
                }
            }
            else if (Data[0] == 0x11)
            {
                // Only the flag is set here; ReceiveMessage has already saved the model byte from
                // the frame header.
                if (Data[1] != 0x00)
                {
                    f_hardware = true;
                    return;
                }
            }
            else if (Data[0] == 0x20)
            {
                if (Data[1] == 0x01)
                {
                    // From the next frame on, SendOrder, SendOrder_STM and ReceiveMessage encrypt
                    // and decrypt payloads.
                    f_password = true;
                    return;
                }
                else if (Data[1] == 0x00)
                {
                    f_error = true;
                    return;
                }
            }
            else if (Data[0] == 0xFF)
            {
                if (Data[1] == 0x01)
                {
                    f_resend = true;
                    return;

                }
                else if (Data[1] == 0x00)
                {
                    f_error = true;
                    return;
                }
            }
            else if (Data[0] == 0x00)
            {
                // Type 0x00 counts as a resend request whatever its status.
                f_resend = true;
                return;
            }
        }
        #endregion

        //标志重置
        public static void ResetFlag()
        {
            // Returns the protocol to its start: handshake mode, no pending order, and every flag
            // false. f_password is cleared too, so the next frames go out unencrypted.
            // RX_CRCERROR, hardwareCode and EncryptionKey are left as they are.
            c_sendhex = 0;
            receiveType = 0;
            orderType = 0;
            f_check = false;
            f_boot = false;
            f_unlock = false;
            f_eraseflash = false;
            f_eraseflash_out = false;
            f_eraseflash_MCU = false;
            f_error = false;
            f_hex = false;
            f_exitboot = false;
            f_version = false;
            f_hardware = false;
            f_hexfinish = false;
            f_baudrate = false;
            f_hexcheck = false;
            f_hexcheck_out = false;
            f_password = false;
            f_random = false;
            f_resend = false;

            // With versionCode at 0, ExitDownload won't try Exit_Boot until a new version reply
            // arrives.
            Common.versionCode = 0;
            Common.f_download = false;
            Common.sendingBoot = null;
            Common.f_stopdownload = false;
        }

        //退出烧录
        private static void ExitDownload(string str)
        {
            // Ends a failed or stopped run. If a version code was received, it first tries
            // Exit_Boot and ignores the result. Then DealDownloadFail reports to the server and
            // the form stops. A stop request clears the flag and shows a plain OK; any other
            // failure shows str.
            if (Common.f_stopdownload)
            {
                // Cleared so the next run starts without a pending stop.
                Common.f_stopdownload = false;
                if (Common.versionCode > 0)
                {
                    Exit_Boot();
                }
                DownloadForm.downloadForm.RefreshStepUI("OK", false);
                DealDownloadFail();
                DownloadForm.StopDownload();
            }
            else
            {
                if (Common.versionCode > 0)
                {
                    Exit_Boot();
                }
                DownloadForm.downloadForm.RefreshStepUI(str, true);
                DealDownloadFail();
                DownloadForm.StopDownload();
            }
        }


        //烧录进度 3.3.5
        public static void DownloadProcess_335() { 
        
            // Single-stage burn: hex fetch, handshake at 38400, the Common.bootBytes image,
            // version, switch to 115200, key exchange, unlock, erase, write, verify and exit.
            // Progress is set to 0, 10, 13, 20, 50 and 100, and the erase and write steps fill in
            // between. Every failure after the hex fetch goes through ExitDownload except a failed
            // final exit, which shows download_fail and stops directly.
            DownloadForm.downloadForm.RefreshProgress(0);
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["download"], true);
            //处理Hex
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["load_file"], true);
            // This failure comes before any serial traffic, so there is no exit or burn report.
            // f_hexChange is set so the next try downloads the image again.
            if (!GetHexFile())
            {
                if (Common.f_stopdownload)
                {
                    Common.f_stopdownload = false;
                    DownloadForm.downloadForm.RefreshStepUI("OK", false);
                }
                else {
                    DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["load_file_fail"], true);
                }
                Common.f_hexChange = true;
                DownloadForm.StopDownload();
                return;
            }
            DownloadForm.downloadForm.RefreshProgress(10);
            DownloadForm.downloadForm.RefreshStepUI("OK（" + Common.hexFileName + "  " + Common.hexFileVersion + "）", false);
            
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["connect"], true);
            //重设波特率为38400
            DownloadForm.spService.ChangeBaudRate(38400);
            // The port is set to 38400 before the handshake because the rate change later in this
            // method leaves it at 115200.
            if (!Send_Check())
            {
                ExitDownload((string)Common.Lang_H["check_line"]);
                return;
            }
            // Next come the boot image, the version the device reports, and the rate change. Read
            // big-endian, the bytes 00 01 C2 00 are 0x1C200 = 115200, the rate the host port takes
            // once the device acks.
            DownloadForm.downloadForm.RefreshProgress(13);
            //发送Boot文件
            if (!Send_Boot(Common.bootBytes))
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            //等待模块发送版本信息
            if (!Wait_Version())
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            //调整波特率
            if (!Send_BaudRate(new byte[] { 0x00, 0x01, 0xC2, 0x00 }))
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            //写完之后重设波特率
            DownloadForm.spService.ChangeBaudRate(115200);
            //获取随机数
            if (!Get_Random())
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            //发送密钥
            if (!Send_Encryption(Common.EncryptionKey))
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }


            //发送解锁
            if (!Unlock(DownloadForm.downloadForm.SecretKeyToByte()))
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            DownloadForm.downloadForm.RefreshProgress(20);
            DownloadForm.downloadForm.RefreshStepUI("OK", false);
            // versionCode here is the one taken from the reply that Wait_Version waited for.
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["version_code"] + Common.versionCode.ToString(), true);
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["erase_flash"], true);

            //发送擦除命令
            if (!EraseFlash())
            {
                ExitDownload((string)Common.Lang_H["unlock_fail"]);
                return;
            }
            DownloadForm.downloadForm.RefreshProgress(50);
            DownloadForm.downloadForm.RefreshStepUI("OK", false);
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["downloading"], true);

                //发送hex数据
            if (!Send_Hex(Common.hexStructs))
            {
                //写失败
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            //校验flash信息
            if (!HexCheck(Common.flashCheck))
            {
                //写失败
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            //退出Boot
            if (!Exit_Boot())
            {
                // An exit failure here skips ExitDownload, so no second exit attempt and no
                // DealDownloadFail report follow.
                DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["download_fail"], true);
                DownloadForm.StopDownload();
                return;
            }
            Thread.Sleep(100);
            DownloadForm.downloadForm.RefreshProgress(100);
            DownloadForm.downloadForm.RefreshStepUI("OK", false);
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["download_success"], true);
            DownloadForm.StopDownload();
        }




        //烧录进度 3.0.4
        public static void DownloadProcess_034()
        {

            // Two-stage burn. The bootBytes_1 image is loaded first to unlock and erase, then the
            // device is told to leave with Exit_Boot and all protocol state is reset. The
            // bootBytes_2 image is then loaded to change the rate, write, verify and exit. The
            // second stage repeats handshake, version and key exchange because ResetFlag cleared
            // their flags, but it doesn't unlock again.
            DownloadForm.downloadForm.RefreshProgress(0);
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["download"], true);

            //处理Hex
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["load_file"], true);
            if (!GetHexFile())
            {
                if (Common.f_stopdownload)
                {
                    Common.f_stopdownload = false;
                    DownloadForm.downloadForm.RefreshStepUI("OK", false);
                }
                else
                {
                    DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["load_file_fail"], true);
                }
                Common.f_hexChange = true;
                DownloadForm.StopDownload();
                return;
            }
            DownloadForm.downloadForm.RefreshProgress(10);
            DownloadForm.downloadForm.RefreshStepUI("OK（" + Common.hexFileName + "  " + Common.hexFileVersion + "）", false);

            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["connect"], true);
            //重设波特率为38400
            DownloadForm.spService.ChangeBaudRate(38400);
            if (!Send_Check())
            {
                ExitDownload((string)Common.Lang_H["check_line"]);
                return;
            }
            DownloadForm.downloadForm.RefreshProgress(13);


            //发送Boot文件
            if (!Send_Boot(Common.bootBytes_1))
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            //等待模块发送版本信息
            if (!Wait_Version())
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }

            //获取随机数
            if (!Get_Random())
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            //发送密钥
            if (!Send_Encryption(Common.EncryptionKey))
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }


            //发送解锁
            if (!Unlock(DownloadForm.downloadForm.SecretKeyToByte()))
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            DownloadForm.downloadForm.RefreshProgress(20);
            DownloadForm.downloadForm.RefreshStepUI("OK", false);
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["version_code"] + Common.versionCode.ToString(), true);
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["erase_flash"], true);

            //发送擦除命令
            if (!EraseFlash())
            {
                ExitDownload((string)Common.Lang_H["unlock_fail"]);
                return;
            }


            //退出Boot
            if (!Exit_Boot())
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }


            // Without this, f_check, f_boot, f_version and f_random would still be true and the
            // second handshake, boot and version steps would return at once. f_password would also
            // make the second key exchange go out encrypted.
            ResetFlag();
            Thread.Sleep(100);

            //下载BOOT

            //重设波特率为38400
            DownloadForm.spService.ChangeBaudRate(38400);
            // The first stage never left 38400, so this keeps the second handshake at the same
            // rate.
            if (!Send_Check())
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }


            //发送Boot文件
            if (!Send_Boot(Common.bootBytes_2))
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            //等待模块发送版本信息
            if (!Wait_Version())
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            //调整波特率
            if (!Send_BaudRate(new byte[] { 0x00, 0x01, 0xC2, 0x00 }))
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            //写完之后重设波特率
            DownloadForm.spService.ChangeBaudRate(115200);
            //获取随机数
            if (!Get_Random())
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            //发送密钥
            if (!Send_Encryption(Common.EncryptionKey))
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            // No erase runs in this stage, since the first stage already erased; progress jumps
            // straight to 50.
            DownloadForm.downloadForm.RefreshProgress(50);
            DownloadForm.downloadForm.RefreshStepUI("OK", false);
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["downloading"], true);
            //发送hex数据
            if (!Send_Hex(Common.hexStructs))
            {
                //写失败
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            //校验Flash
            if (!HexCheck(Common.flashCheck))
            {
                //写失败
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            //退出Boot
            if (!Exit_Boot())
            {
                DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["download_fail"], true);
                DownloadForm.StopDownload();
                return;
            }
            Thread.Sleep(100);
            DownloadForm.downloadForm.RefreshProgress(100);
            DownloadForm.downloadForm.RefreshStepUI("OK", false);
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["download_success"], true);
            DownloadForm.StopDownload();

        }



        //烧录进度 stm32
        public static void DownloadProcess_stm32()
        {

            // STM-framed burn with no raw handshake or boot image. The model query serves as the
            // connection check, followed by the version query and a rate value of 00 00 96 00
            // (0x9600 = 38400, the rate already set); the host port isn't switched afterwards.
            // Then come key exchange, erase, the optional external erases, write, verify and exit.
            // No unlock command is sent.
            DownloadForm.downloadForm.RefreshProgress(0);
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["download"], true);

            //处理Hex
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["load_file"], true);
            if (!GetHexFile())
            {
                if (Common.f_stopdownload)
                {
                    Common.f_stopdownload = false;
                    DownloadForm.downloadForm.RefreshStepUI("OK", false);
                }
                else
                {
                    DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["load_file_fail"], true);
                }
                Common.f_hexChange = true;
                DownloadForm.StopDownload();
                return;
            }
            DownloadForm.downloadForm.RefreshProgress(10);
            DownloadForm.downloadForm.RefreshStepUI("OK（" + Common.hexFileName + "  " + Common.hexFileVersion + "）", false);

            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["connect_stm"], true);
            //重设波特率为38400
            DownloadForm.spService.ChangeBaudRate(38400);
            //获取型号
            if (!Send_Hardware())
            {
                ExitDownload((string)Common.Lang_H["check_line"]);
                return;
            }
            //获取版本
            if (!Send_Ver())
            {
                ExitDownload((string)Common.Lang_H["check_line"]);
                return;
            }
            DownloadForm.downloadForm.RefreshProgress(13);
            //调整波特率
            if (!Send_BaudRate(new byte[] { 0x00, 0x00, 0x96, 0x00 }))
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            //获取随机数
            if (!Get_Random())
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            //发送密钥
            if (!Send_Encryption(Common.EncryptionKey))
            {
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            DownloadForm.downloadForm.RefreshProgress(20);
            DownloadForm.downloadForm.RefreshStepUI("OK", false);
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["version_code"] + Common.versionCode.ToString(), true);
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["erase_flash"], true);

            //发送擦除命令
            if (!EraseFlash())
            {
                // Here the erase failure shows erase_fail, where the other two processes show
                // unlock_fail for the same step.
                ExitDownload((string)Common.Lang_H["erase_fail"]);
                return;
            }
            // External flash and its MCU are erased only when the configured Flash_Size is set and
            // above 0. Otherwise the run goes straight from the main erase to writing.
            if (Common.settings.Flash_Size != null && Convert.ToInt32(Common.settings.Flash_Size.ToString()) > 0)
            {
                DownloadForm.downloadForm.RefreshStepUI("OK", false);
                DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["out_flase"], true);
                //特殊处理(外部flash)
                if (!EraseFlash_Out())
                {
                    ExitDownload((string)Common.Lang_H["erase_fail"]);
                    return;
                }
                //特殊处理(外部MCU)
                if (!EraseFlash_MCU())
                {
                    ExitDownload((string)Common.Lang_H["erase_fail"]);
                    return;
                }

            }
            //发送hex数据
            DownloadForm.downloadForm.RefreshProgress(50);
            DownloadForm.downloadForm.RefreshStepUI("OK", false);
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["downloading"], true);
            if (!Send_Hex(Common.hexStructs))
            {
                //写失败
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }
            //校验flash信息
            if (!HexCheck(Common.flashCheck))
            {
                //写失败
                ExitDownload((string)Common.Lang_H["download_fail"]);
                return;
            }




            //退出Boot
            if (!Exit_Boot())
            {
                // As in the other processes, an exit failure stops directly without ExitDownload
                // or a burn report.
                DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["download_fail"], true);
                DownloadForm.StopDownload();
                return;
            }
            Thread.Sleep(100);
            DownloadForm.downloadForm.RefreshProgress(100);
            DownloadForm.downloadForm.RefreshStepUI("OK", false);
            DownloadForm.downloadForm.RefreshStepUI((string)Common.Lang_H["download_success"], true);
            DownloadForm.StopDownload();

        }






        //构造函数
        public SerialService()
        {}
    }
}
