/*
 * Draws QR code bitmaps with QRCoder at the highest error-correction level and PpM pixels per
 * module. Two overloads first build a tag-length-value payload with the company name, VAT number,
 * timestamp, invoice net and VAT amount as tags 1 to 5, then encode its base64 form. The other two
 * encode a ready base64 string or any link text as given. The company name and VAT number come
 * from the static GSingleTone.companyinfo and VAT.VATOBJ, which must be loaded first.
 */
using System;

namespace VALLEVEX
{
    public  class QRTool
    {
        /// <summary>
        /// Pixels per module for every overload; at 35, a 21-module code is 735 pixels across
        /// before any quiet zone.
        /// </summary>
        public static int PpM = 35;
        public static System.Drawing.Bitmap  CreateQR(string DT, decimal InvoiceNet, decimal VATAMT)
        {
            System.Drawing.Bitmap ImgQRCod=null;
            TLV tlv = new TLV();
            tlv.WriteTlv(1, GSingleTone.companyinfo.Compony_Name.Trim());
            tlv.WriteTlv(2, VAT.VATOBJ.VATNO.Trim());
            tlv.WriteTlv(3, DT);
            // Invariant culture keeps the decimal point a dot whatever the machine culture, so
            // 1150.5 is written as 1150.5 and never with a comma.
            tlv.WriteTlv(4, InvoiceNet.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim());
            tlv.WriteTlv(5, VATAMT.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim());
            string AA = tlv.getBase64();
            QRCoder.QRCodeGenerator qrGenerator = new QRCoder.QRCodeGenerator();
            QRCoder.QRCodeData qrCodeData = qrGenerator.CreateQrCode(AA, QRCoder.QRCodeGenerator.ECCLevel.H);
            QRCoder.QRCode qrCode = new QRCoder.QRCode(qrCodeData);
            ImgQRCod = qrCode.GetGraphic(PpM);
            return ImgQRCod;
        }
        public static System.Drawing.Bitmap  CreateQR(string strBase64)
        {
             System.Drawing.Bitmap ImgQRCod = null;
                    QRCoder.QRCodeGenerator qrGenerator = new QRCoder.QRCodeGenerator();
            QRCoder.QRCodeData qrCodeData = qrGenerator.CreateQrCode(strBase64, QRCoder.QRCodeGenerator.ECCLevel.H);
            QRCoder.QRCode qrCode = new QRCoder.QRCode(qrCodeData);
            ImgQRCod = qrCode.GetGraphic(PpM);
            return ImgQRCod;
        }

        public static System.Drawing.Bitmap CreateQR(int  Dat, string Time, decimal InvoiceNet, decimal VATAMT)
        {

            // The custom format inserts dashes between digit groups, so 12345678 becomes
            // 1234-56-78; Time is appended after T unchanged, followed by Z.
            string DT =  Dat.ToString("####-##-##") + "T" +Time+"Z";
            System.Drawing.Bitmap ImgQRCod = null;
            TLV tlv = new TLV();
            tlv.WriteTlv(1, GSingleTone.companyinfo.Compony_Name.Trim());
            tlv.WriteTlv(2, VAT.VATOBJ.VATNO.Trim());
            tlv.WriteTlv(3, DT);
            tlv.WriteTlv(4, InvoiceNet.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim());
            tlv.WriteTlv(5, VATAMT.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim());
            string AA = tlv.getBase64();
            QRCoder.QRCodeGenerator qrGenerator = new QRCoder.QRCodeGenerator();
            QRCoder.QRCodeData qrCodeData = qrGenerator.CreateQrCode(AA, QRCoder.QRCodeGenerator.ECCLevel.H);
            QRCoder.QRCode qrCode = new QRCoder.QRCode(qrCodeData);
            ImgQRCod = qrCode.GetGraphic(PpM);
            return ImgQRCod;
        }

        public static System.Drawing.Bitmap CreateQRLink(string Link)
        {
            System.Drawing.Bitmap ImgQRCod = null;
            QRCoder.QRCodeGenerator qrGenerator = new QRCoder.QRCodeGenerator();
            QRCoder.QRCodeData qrCodeData = qrGenerator.CreateQrCode(Link, QRCoder.QRCodeGenerator.ECCLevel.H);
            QRCoder.QRCode qrCode = new QRCoder.QRCode(qrCodeData);
            ImgQRCod = qrCode.GetGraphic(PpM);
            return ImgQRCod;
        }
    }
}
