/*
 * Parses server JSON replies into typed objects. StrToJson wraps Json.NET deserialization, and the
 * classes below mirror each reply, with lowercase property names matching the JSON keys. Each
 * top-level reply class carries a status string, and replies that return several items hold them
 * in a list. A parse failure is logged through Common.log and returns default(T), which is null
 * for these classes, so callers must check the result before reading status.
 */
using System;
using Newtonsoft.Json;

namespace TalviVia.MyClass
{
    class JsonExplain
    {
        /// <summary>
        /// 字符串序列化Json
        /// </summary>
        public static T StrToJson<T>(string str)
        {
            // A JSON body of null and a failed parse both leave this default in place, so callers
            // cannot tell the two cases apart.
            T t = default(T);
            try
            {
                t = JsonConvert.DeserializeObject<T>(str);
            }
            catch (Exception e)
            {
                // Only the message is logged and nothing is rethrown. A null str also ends up
                // here, because DeserializeObject rejects null input.
                Common.log.Error("Json Error:" + e.Message);
            }
            return t;
        }
    }

    /// <summary>
    /// Login
    /// </summary>
    public class LoginJson
    {
        public string status { get; set; }
        public string vkey { get; set; }
    }

    /// <summary>
    /// Product info
    /// </summary>
    public class ProductInfoJson
    {
        public System.Collections.Generic.List<ProductInfo> list { get; set; }
        public string status { get; set; }
    }

    public class ProductInfo
    {
        /// <summary>
        /// effDay, burnNum and authId are ints here. burnNum in HexJson and FailJson and authId in
        /// ProductChildren are strings, so each class's field types must match what its reply
        /// sends.
        /// </summary>
        public int effDay { get; set; }   
        public string authCode { get; set; }
        public int burnNum { get; set; }   
        public string startTime { get; set; }
        public int authId { get; set; }
    }

    /// <summary>
    /// Download product model
    /// </summary>
    public class ProductModelJson
    {
        public System.Collections.Generic.List<ProductContent> content { get; set; }
        public string status { get; set; }
    }

    public class ProductContent
    {
        public System.Collections.Generic.List<ProductChildren> children { get; set; }
        public string name { get; set; }
        public string id { get; set; }
        public string userId { get; set; }
        public string secretKey { get; set; }
        public string productNum { get; set; }
        public System.Collections.Generic.List<string> bootNameList { get; set; }    
    }

    public class ProductChildren
    {
        public string authCode { get; set; }
        public string authId { get; set; }
    }

    /// <summary>
    /// Download boot
    /// </summary>
    public class BootJson
    {
        public System.Collections.Generic.List<BootContent> content { get; set; }
        public string status { get; set; }
    }

    public class BootContent
    {
        public string bootUrl { get; set; }
        public string bootName { get; set; }
        public string MD5 { get; set; }
    }

    /// <summary>
    /// Download hex
    /// </summary>
    public class HexJson
    {
        public string hexUrl { get; set; }
        public string burnNum { get; set; }
        public string status { get; set; }
        public string fileName { get; set; }
        public string fileVersion { get; set; }
    }

    /// <summary>
    /// Fail
    /// </summary>
    public class FailJson
    {
        public string burnNum { get; set; }
        public string status { get; set; }
    }
}
