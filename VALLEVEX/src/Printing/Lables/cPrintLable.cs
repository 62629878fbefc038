/*
 * Base for all label layouts. Each subclass draws one label in Print and reports its paper size
 * through getSize. The constructor sets PrintCompanyName from the LBNAME setting. DrawBarcode
 * supplies a Code 128 image that layouts scale into their own box. Y and BarcodeSize are fields
 * that settings-driven layouts use as a layout cursor and barcode box.
 */
using BarcodeLib;
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Lables
{
    public abstract class cPrintLable
    {

        public PrintDocument pd { get; set; }
        public string PrinterName { get; set; }
        /// <summary>
        /// Defaults to true when LBNAME is missing or empty.
        /// </summary>
        protected bool PrintCompanyName = true;
        protected int Y = 0;
        protected SizeF BarcodeSize;    
        public cPrintLable()
        {
            string res =  SettingsAPI.getAppSettingValue("LBNAME");
            // Boolean.Parse accepts only "true" or "false" ignoring case and surrounding spaces;
            // any other value throws FormatException from the constructor.
            if (res != null && res !="")
                PrintCompanyName = Boolean.Parse(res);



        }





        protected Image DrawBarcode(string value)
        {
            Barcode barcode = new Barcode();
            // The human-readable text is printed under the bars, so it scales down with the image
            // when a layout squeezes it into a small box.
            barcode.IncludeLabel = true;
            barcode.LabelFont = new Font("", 25, FontStyle.Bold);
            barcode.LabelPosition = BarcodeLib.LabelPositions.BOTTOMCENTER;
            // Encodes as Code 128; Encode throws if the value can't be encoded.
            barcode.Encode(TYPE.CODE128, value);
            Image imge = barcode.EncodedImage;

            return imge;
        }

        public abstract void Print(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, bool Print_Desc, bool Print_Price);
        public abstract void PrintValidity(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, int ValidityDays, bool Print_Desc, bool Print_Price);
        public abstract PaperSize getSize();
    }
}
