namespace VALLEVEX.Classes.cls
{
    /// <summary>
    /// Header layouts of cPageDesgin.Print_Supplier_Header; the templates pass the numbers.
    /// </summary>
    public enum Paper_Custom
    {
        Thermal_58 = 1,
        Thermal_58_Title = 2,
        A4 = 3,
        A4Landscap = 4,
        A4QR = 5,
        Thermal_58_2 = 6,
        Costom_A4 = 7,
        Costom_A4_2 = 8,
        Custom_Notes = 9,
    }
}
