/*
 * Holds six product and timing settings that HexReload_STM fills, as strings, from a '*' line of
 * the firmware file.
 */
namespace TalviVia.MyClass
{
    class STMSettings
    {
        public object Product_Name { get; set; }
        public object MCU_App_Size { get; set; }
        public object MCU_App_Start { get; set; }
        public object MCU_Delay_Time { get; set; }
        public object Flash_Size { get; set; }
        public object Flash_Delay_Time { get; set; }
    }
}
