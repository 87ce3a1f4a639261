using System;
using System.Runtime.InteropServices;
using System.Text;

namespace GBFIR2_NET_WRAPPER.Example
{
    /// <summary>
    /// Builds a record with one image, a quality block and a comment block, writes it to a buffer,
    /// reads the buffer back and prints the header and finger fields.
    /// </summary>
    class Program
    {
        static int Main()
        {
            const ushort width = 16, height = 8;
            byte[] image = new byte[width * height];
            for (int i = 0; i < image.Length; i++)
                image[i] = (byte)(i * 2);
            string comment = "right index, live scan";
            DateTime now = DateTime.Now;

            Check(GBFIR2_DllWrapper.GBFIR2_CreateFIR(SupportedFIRFormat.GBFIR2_FORMAT_ISO), "CreateFIR");
            Check(GBFIR2_DllWrapper.GBFIR2_AddImageToFIR(image, (uint)image.Length, (ushort)now.Year, (byte)now.Month, (byte)now.Day,
                (byte)now.Hour, (byte)now.Minute, (byte)now.Second, (ushort)now.Millisecond,
                CaptureDeviceTechnology.GBFIR2_CDTI_WHITE_LIGHT_OPTICAL_TIR, 0x0101, 0x0001, FingerOrPalmPosition.GBFIR2_FP_RIGHT_INDEX, 1,
                ScaleUnits.GBFIR2_SU_PIXEL_PER_INCH, 500, 500, 500, 500, 8, ImageCompressionAlgorithm.GBFIR2_CA_UNCOMPRESSED_NO_BIT_PACKING,
                ImpressionType.GBFIR2_IT_LIVE_SCAN_PLAIN, width, height), "AddImageToFIR");
            Check(GBFIR2_DllWrapper.GBFIR2_AddQualityBlockData(80, 0x0101, 0x0002), "AddQualityBlockData");
            Check(GBFIR2_DllWrapper.GBFIR2_AddCommentExtendedDataBlock((ushort)comment.Length, comment), "AddCommentExtendedDataBlock");

            Check(GBFIR2_DllWrapper.GBFIR2_GetFIRLen(out uint length), "GetFIRLen");
            byte[] buffer = new byte[length];
            Check(GBFIR2_DllWrapper.GBFIR2_WriteFIRToBuffer(buffer), "WriteFIRToBuffer");
            Check(GBFIR2_DllWrapper.GBFIR2_FreeFIR(), "FreeFIR");

            Check(GBFIR2_DllWrapper.GBFIR2_ReadFIRFromBuffer(buffer, buffer.Length, SupportedFIRFormat.GBFIR2_FORMAT_ISO), "ReadFIRFromBuffer");
            Check(GBFIR2_DllWrapper.GBFIR2_GetFIRHeaderFields(out uint recordLength, out ushort fingers, out byte certificationFlag,
                out byte distinctFingers), "GetFIRHeaderFields");
            Console.WriteLine("record: {0} bytes, {1} finger(s), {2} distinct, certification flag {3}",
                recordLength, fingers, distinctFingers, certificationFlag);

            for (uint f = 0; f < fingers; f++)
            {
                Check(GBFIR2_DllWrapper.GBFIR2_GetFingerRecordHeaderFields(f, out uint representationLength, out ushort year, out byte month,
                    out byte day, out byte hour, out byte minute, out byte second, out ushort millisecond, out byte technology,
                    out ushort vendor, out ushort deviceType, out byte qualityBlocks, out byte position, out byte representation,
                    out byte scaleUnits, out ushort scanRateH, out ushort scanRateV, out ushort imageRateH, out ushort imageRateV,
                    out byte bitDepth, out byte compression, out byte impression, out ushort lineLengthH, out ushort lineLengthV,
                    out uint imageLength), "GetFingerRecordHeaderFields");
                Console.WriteLine("finger {0}: position {1}, representation {2}, {3} bytes, captured {4:D4}-{5:D2}-{6:D2} {7:D2}:{8:D2}:{9:D2}.{10:D3}",
                    f, position, representation, representationLength, year, month, day, hour, minute, second, millisecond);
                Console.WriteLine("  device: technology {0}, vendor 0x{1:X4}, type 0x{2:X4}", technology, vendor, deviceType);
                Console.WriteLine("  image: {0}x{1}, {2} bit, compression {3}, impression {4}, {5} bytes; scale unit {6}, scan {7}x{8}, image {9}x{10}",
                    lineLengthH, lineLengthV, bitDepth, compression, impression, imageLength, scaleUnits, scanRateH, scanRateV, imageRateH, imageRateV);

                for (uint q = 0; q < qualityBlocks; q++)
                {
                    Check(GBFIR2_DllWrapper.GBFIR2_GetFingerQualityBlock(f, q, out byte score, out ushort qualityVendor, out ushort algorithm),
                        "GetFingerQualityBlock");
                    Console.WriteLine("  quality: score {0}, vendor 0x{1:X4}, algorithm 0x{2:X4}", score, qualityVendor, algorithm);
                }

                Check(GBFIR2_DllWrapper.GBFIR2_GetNumberOfCommentExtendedDataBlocks(f, out byte comments), "GetNumberOfCommentExtendedDataBlocks");
                for (byte c = 0; c < comments; c++)
                {
                    Check(GBFIR2_DllWrapper.GBFIR2_GetSizeOfCommentExtendedDataBlock(f, c, out int size), "GetSizeOfCommentExtendedDataBlock");
                    byte[] text = new byte[size];
                    Check(GBFIR2_DllWrapper.GBFIR2_GetCommentExtendedDataBlock(f, c, text), "GetCommentExtendedDataBlock");
                    Console.WriteLine("  comment: {0}", Encoding.ASCII.GetString(text));
                }

                Check(GBFIR2_DllWrapper.GBFIR2_GetFingerImageSize(f, out int imageSize), "GetFingerImageSize");
                IntPtr pixels = Marshal.AllocHGlobal(imageSize);
                try
                {
                    Check(GBFIR2_DllWrapper.GBFIR2_GetFingerImage(f, pixels, out int imageWidth, out int imageHeight), "GetFingerImage");
                    byte[] read = new byte[imageSize];
                    Marshal.Copy(pixels, read, 0, imageSize);
                    Console.WriteLine("  image read back: {0}x{1}, {2}", imageWidth, imageHeight,
                        Convert.ToBase64String(read) == Convert.ToBase64String(image) ? "same bytes" : "different bytes");
                }
                finally
                {
                    Marshal.FreeHGlobal(pixels);
                }
            }

            Check(GBFIR2_DllWrapper.GBFIR2_FreeFIR(), "FreeFIR");
            return 0;
        }

        private static void Check(int result, string call)
        {
            if (result != ReturnValues.GBFIR2_RET_SUCCESS)
                throw new InvalidOperationException(string.Format("GBFIR2_{0} returned {1}", call, result));
        }
    }
}
