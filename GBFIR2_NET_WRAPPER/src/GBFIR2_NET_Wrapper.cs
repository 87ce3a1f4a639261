/*
 * Declares P/Invoke bindings to the native GBFIR2.dll for building, serializing and parsing finger
 * and palm image records, plus int constant classes holding the codes those calls take and return.
 * To write a record, call GBFIR2_CreateFIR, add images and blocks, size a byte array with
 * GBFIR2_GetFIRLen, fill it with GBFIR2_WriteFIRToBuffer, then call GBFIR2_FreeFIR. To read one,
 * call GBFIR2_ReadFIRFromBuffer and then the getters, which address data by image index and nested
 * block indices. No call takes a record handle, so the current record lives in state inside the
 * native library that all calls share, and this interface cannot address two records at once.
 */
using System;
using System.Runtime.InteropServices;

namespace GBFIR2_NET_WRAPPER
{
    /// <summary>
    /// Codes for GBFIR2_AddAnnotation, one code per call; the same byte comes back from
    /// GBFIR2_GetAnnotation.
    /// </summary>
    public class AnnotationCode
    {
        public const int GBFIR2_AC_AMPUTATED_FINGER = 0x01;
        public const int GBFIR2_AC_UNUSABLE_IMAGE   = 0x02;
    }

    /// <summary>
    /// Values for the CaptureDeviceTechnology byte of GBFIR2_AddImageToFIR and the
    /// CaptureDeviceTechnologyIdentifier read back by GBFIR2_GetFingerRecordHeaderFields. They are
    /// int constants in range, so C# converts them implicitly when one is passed directly as a byte
    /// argument. An int variable holding one needs an explicit cast.
    /// </summary>
    public class CaptureDeviceTechnology
    {
        public const int GBFIR2_CDTI_UNKNOWN_OR_UNSPECIFIED                           = 0x00;
        public const int GBFIR2_CDTI_WHITE_LIGHT_OPTICAL_TIR                          = 0x01;
        public const int GBFIR2_CDTI_WHITE_LIGHT_OPTICAL_DIRECT_VIEW_ON_PLATEN        = 0x02;
        public const int GBFIR2_CDTI_WHITE_LIGHT_OPTICAL_TOUCHLESS                    = 0x03;
        public const int GBFIR2_CDTI_MONOCHROMATIC_VISIBLE_OPTICAL_TIR                = 0x04;
        public const int GBFIR2_CDTI_MONOCHROMATIC_VISIBLE_OPTICAL_DIRECT_VIEW_ON_PLATEN = 0x05;
        public const int GBFIR2_CDTI_MONOCHROMATIC_VISIBLE_OPTICAL_TOUCHLESS          = 0x06;
        public const int GBFIR2_CDTI_MONOCHROMATIC_IR_OPTICAL_TIR                     = 0x07;
        public const int GBFIR2_CDTI_MONOCHROMATIC_IR_OPTICAL_DIRECT_VIEW_ON_PLATEN      = 0x08;
        public const int GBFIR2_CDTI_MONOCHROMATIC_IR_OPTICAL_TOUCHLESS               = 0x09;
        public const int GBFIR2_CDTI_MULTISPECTRAL_OPTICAL_TIR                        = 0x0A;
        public const int GBFIR2_CDTI_MULTISPECTRAL_OPTICAL_DIRECT_VIEW_ON_PLATEN      = 0x0B;
        public const int GBFIR2_CDTI_MULTISPECTRAL_OPTICAL_TOUCHLESS                  = 0x0C;
        public const int GBFIR2_CDTI_ELECTRO_LUMINESCENT                              = 0x0D;
        public const int GBFIR2_CDTI_SEMICONDUCTOR_CAPACITIVE                         = 0x0E;
        public const int GBFIR2_CDTI_SEMICONDUCTOR_RF                                 = 0x0F;
        public const int GBFIR2_CDTI_SEMICONDUCTOR_THERMAL                            = 0x10;
        public const int GBFIR2_CDTI_PRESSURE_SENSITIVE                               = 0x11;
        public const int GBFIR2_CDTI_ULTRASOUND                                       = 0x12;
        public const int GBFIR2_CDTI_MECHANICAL                                       = 0x13;
        public const int GBFIR2_CDTI_GLASS_FIBER                                      = 0x14;             
    }

    /// <summary>
    /// Values for the CertificationSchemeId byte of GBFIR2_AddCertificationBlockData and
    /// GBFIR2_GetFingerCertificationBlock.
    /// </summary>
    public class CertificationScheme
    {
        public const int GBFIR2_CS_IMAGE_QUALITY_SPECIFICATION_FOR_AFIS_SYSTEMS       = 0x01;
        public const int GBFIR2_CS_IMAGE_QUALITY_SPECIFICATION_FOR_PERSONAL_VERIFICATION = 0x02;
        public const int GBFIR2_CS_REQUIREMENTS_AND_TEST_PROCEDURES_FOR_OPTICAL_FINGERPRINT_SCANNERS = 0x03;
    }

    /// <summary>
    /// Values for the ImageCompressionAlgorithm byte of GBFIR2_AddImageToFIR, which says how the
    /// bytes in ImageBuffer are encoded. BitDepth is a separate argument and is passed alongside.
    /// </summary>
    public class ImageCompressionAlgorithm
    {
      /// <summary>
      /// With no bit packing and a bit depth of 8, the image data holds one byte per pixel. For
      /// example, a 400 by 500 image with HorizontalLineLength 400 and VerticalLineLength 500 gives
      /// 200000 bytes of ImageDataLength.
      /// </summary>
      public const int GBFIR2_CA_UNCOMPRESSED_NO_BIT_PACKING                          = 0x00;
      public const int GBFIR2_CA_UNCOMPRESSED_BIT_PACKED                              = 0x01; 
      public const int GBFIR2_CA_COMPRESSED_WSQ                                       = 0x02; 
      public const int GBFIR2_CA_COMPRESSED_JPEG                                      = 0x03; 
      public const int GBFIR2_CA_COMPRESSED_JPEG2000_LOSSY                            = 0x04; 
      public const int GBFIR2_CA_COMPRESSED_JPEG2000_LOSSLESS                         = 0x05; 
      public const int GBFIR2_CA_PNG                                                  = 0x06; 
    }

    /// <summary>
    /// Values for the ImpressionType argument. GBFIR2_AddImageToFIR takes it as Int32, but
    /// GBFIR2_GetFingerRecordHeaderFields returns it as a byte.
    /// </summary>
    public class ImpressionType
    {
        public const int GBFIR2_IT_LIVE_SCAN_PLAIN                                    = 0x00;
        public const int GBFIR2_IT_LIVE_SCAN_ROLLED                                   = 0x01;
        public const int GBFIR2_IT_NONLIVE_SCAN_PLAIN                                 = 0x02;
        public const int GBFIR2_IT_NONLIVE_SCAN_ROLLED                                = 0x03;
        public const int GBFIR2_IT_LATENT_IMPRESSION                                  = 0x04;
        public const int GBFIR2_IT_LATENT_TRACING                                     = 0x05;
        public const int GBFIR2_IT_LATENT_PHOTO                                       = 0x06;
        public const int GBFIR2_IT_LATENT_LIFT                                        = 0x07;
        public const int GBFIR2_IT_LIVE_SCAN_SWIPE                                    = 0x08;
        public const int GBFIR2_IT_LIVE_SCAN_VERTICAL_ROLL                            = 0x09;
        public const int GBFIR2_IT_LIVE_SCAN_PALM                                     = 0x0A;
        public const int GBFIR2_IT_NONLIVE_SCAN_PALM                                  = 0x0B;
        public const int GBFIR2_IT_LATENT_PALM_IMPRESSION                             = 0x0C;
        public const int GBFIR2_IT_LATENT_PALM_TRACING                                = 0x0D;
        public const int GBFIR2_IT_LATENT_PALM_PHOTO                                  = 0x0E;
        public const int GBFIR2_IT_LATENT_PALM_LIFT                                   = 0x0F;
        /// <summary>
        /// The named values are not contiguous. Nothing here is named 0x10 to 0x17 or 0x19 to 0x1B,
        /// so a range check over this class would accept values that have no name.
        /// </summary>
        public const int GBFIR2_IT_LIVE_SCAN_OPTICAL_CONTACTLESS_PLAIN                = 0x18;

        public const int GBFIR2_IT_OTHER                                              = 0x1C;
        public const int GBFIR2_IT_UNKNOWN                                            = 0x1D;
    }

    /// <summary>
    /// Positions passed as the FingerOrPalmPosition byte of GBFIR2_AddImageToFIR and
    /// GBFIR2_AddAnnotation. The prefixes split them into three groups by range: FP for single
    /// fingers and finger sets up to 0x0F, PP for palm areas from 0x14 to 0x24, and FC for finger
    /// combinations from 0x28 to 0x32.
    /// </summary>
    public class FingerOrPalmPosition
    {
    /// <summary>
    /// Zero stands for an unknown position. It is also the value held by an uninitialized byte.
    /// </summary>
    public const int GBFIR2_FP_UNKNOWN                                               = 0x00; 
    public const int GBFIR2_FP_RIGHT_THUMB                                           = 0x01; 
    public const int GBFIR2_FP_RIGHT_INDEX                                           = 0x02; 
    public const int GBFIR2_FP_RIGHT_MIDDLE                                          = 0x03; 
    public const int GBFIR2_FP_RIGHT_RING                                            = 0x04; 
    public const int GBFIR2_FP_RIGHT_LITTLE                                          = 0x05; 
    public const int GBFIR2_FP_LEFT_THUMB                                            = 0x06; 
    public const int GBFIR2_FP_LEFT_INDEX                                            = 0x07; 
    public const int GBFIR2_FP_LEFT_MIDDLE                                           = 0x08; 
    public const int GBFIR2_FP_LEFT_RING                                             = 0x09; 
    public const int GBFIR2_FP_LEFT_LITTLE                                           = 0x0A; 
    public const int GBFIR2_FP_RIGHT_FOUR_FINGERS                                    = 0x0D; 
    public const int GBFIR2_FP_LEFT_FOUR_FINGERS                                     = 0x0E; 
    public const int GBFIR2_FP_TWO_THUMBS                                            = 0x0F; 
    /// <summary>
    /// The palm group starts at 0x14, leaving 0x10 to 0x13 unnamed after GBFIR2_FP_TWO_THUMBS.
    /// </summary>
    public const int GBFIR2_PP_UNKNOWN_PALM                                          = 0x14; 
    public const int GBFIR2_PP_RIGHT_FULL_PALM                                       = 0x15; 
    public const int GBFIR2_PP_RIGHT_WRITERS_PALM                                    = 0x16; 
    public const int GBFIR2_PP_LEFT_FULL_PALM                                        = 0x17; 
    public const int GBFIR2_PP_LEFT_WRITERS_PALM                                     = 0x18; 
    public const int GBFIR2_PP_RIGHT_LOWER_PALM                                      = 0x19; 
    public const int GBFIR2_PP_RIGHT_UPPER_PALM                                      = 0x1A; 
    public const int GBFIR2_PP_LEFT_LOWER_PALM                                       = 0x1B; 
    public const int GBFIR2_PP_LEFT_UPPER_PALM                                       = 0x1C; 
    public const int GBFIR2_PP_RIGHT_OTHER                                           = 0x1D; 
    public const int GBFIR2_PP_LEFT_OTHER                                            = 0x1E; 
    public const int GBFIR2_PP_RIGHT_INTERDIGITAL                                    = 0x1F; 
    public const int GBFIR2_PP_RIGHT_THENAR                                          = 0x20; 
    public const int GBFIR2_PP_RIGHT_HYPOTHENAR                                      = 0x21; 
    public const int GBFIR2_PP_LEFT_INTERDIGITAL                                     = 0x22; 
    public const int GBFIR2_PP_LEFT_THENAR                                           = 0x23; 
    public const int GBFIR2_PP_LEFT_HYPOTHENAR                                       = 0x24; 
    /// <summary>
    /// The combination group starts at 0x28, leaving 0x25 to 0x27 unnamed after the last palm
    /// value.
    /// </summary>
    public const int GBFIR2_FC_RIGHT_INDEX_AND_MIDDLE                                = 0x28; 
    public const int GBFIR2_FC_RIGHT_MIDDLE_AND_RING                                 = 0x29; 
    public const int GBFIR2_FC_RIGHT_RING_AND_LITTLE                                 = 0x2A; 
    public const int GBFIR2_FC_LEFT_INDEX_AND_MIDDLE                                 = 0x2B; 
    public const int GBFIR2_FC_LEFT_MIDDLE_AND_RING                                  = 0x2C; 
    public const int GBFIR2_FC_LEFT_RING_AND_LITTLE                                  = 0x2D; 
    public const int GBFIR2_FC_RIGHT_INDEX_AND_LEFT_INDEX                            = 0x2E; 
    public const int GBFIR2_FC_RIGHT_INDEX_AND_MIDDLE_RING                           = 0x2F; 
    public const int GBFIR2_FC_RIGHT_MIDDLE_AND_RING_AND_LITTLE                      = 0x30; 
    public const int GBFIR2_FC_LEFT_INDEX_AND_MIDDLE_AND_RING                        = 0x31; 
    public const int GBFIR2_FC_LEFT_MIDDLE_AND_RING_AND_LITTLE                       = 0x32; 
    }

    /// <summary>
    /// Names for the Int32 status codes returned by the GBFIR2 calls. Zero is success and every
    /// other named value is an error, so a caller can test the result against GBFIR2_RET_SUCCESS
    /// before using any out argument.
    /// </summary>
    public class ReturnValues
    {
		public const int GBFIR2_RET_SUCCESS                                          = 0x00;
       /* General error definitions */        
        public const int GBFIR2_RET_ERROR_PARAMETER                                  = 0x01;
        public const int GBFIR2_RET_ERROR_FIR_UNDEFINED                              = 0x02;
        public const int GBFIR2_RET_ERROR_MEMORY                                     = 0x03;
        public const int GBFIR2_RET_ERROR_PARSING                                    = 0x04;
        /// <summary>
        /// The GBFIR2_RET_ERROR_NO_*_PRESENT codes cover lookups of a block kind that the current
        /// record does not contain.
        /// </summary>
        public const int GBFIR2_RET_ERROR_NO_IMAGE_RECORD_PRESENT                    = 0x05;
        public const int GBFIR2_RET_ERROR_NO_ANNOTATION_EDB_PRESENT                  = 0x06;
        public const int GBFIR2_RET_ERROR_MAX_NUM_OF_ANNOTATION_PARAMETER            = 0x07;
        public const int GBFIR2_RET_ERROR_ANNOTATION_CODE_PARAMETER                  = 0x08;
        public const int GBFIR2_RET_ERROR_FINGER_OR_PALM_POSITION_PARAMETER          = 0x09;
        /// <summary>
        /// Index arguments of the getters are zero-or-more counters bounded by the matching
        /// GBFIR2_GetNumberOf* result. This code is named for an index outside that bound.
        /// </summary>
        public const int GBFIR2_RET_ERROR_OUT_OF_RANGE_INDEX                         = 0x0A;
        public const int GBFIR2_RET_ERROR_NO_PARAMETERS_ANNOTATION_EDB_PRESENT       = 0x0B;
        public const int GBFIR2_RET_ERROR_NO_COMMENT_EDB_PRESENT                     = 0x0C;
        public const int GBFIR2_RET_ERROR_NO_VENDOR_SPECIFIC_EDB_PRESENT             = 0x0D;
        public const int GBFIR2_RET_ERROR_NO_CERTIFICATION_BLOCK_PRESENT             = 0x0E;
        public const int GBFIR2_RET_ERROR_NO_QUALITY_BLOCK_PRESENT                   = 0x0F;
        public const int GBFIR2_RET_ERROR_NO_QUALITY_SCORE_OUT_OF_RANGE              = 0x10;

        public const int GBFIR2_RET_ERROR_NO_SEGMENTATION_EDB_PRESENT                = 0x11;
        public const int GBFIR2_RET_ERROR_QUALITY_SCORE_PARAMETER                    = 0x12;
        public const int GBFIR2_RET_ERROR_FINGER_POS_PARAMETER                       = 0x13;
        public const int GBFIR2_RET_ERROR_MAX_NUM_OF_POSITIONS_PARAMETER             = 0x14;
        public const int GBFIR2_RET_ERROR_MAX_NUM_OF_COORDINATES_PARAMETER           = 0x15;
        public const int GBFIR2_RET_ERROR_NO_SEGM_POS_EDB_PRESENT                    = 0x16;
        public const int GBFIR2_RET_ERROR_NO_COORD_EDB_PRESENT                       = 0x17;
        
        public const int GBFIR2_RET_ERROR_REPRESENTATION_NUM_PARAMETER               = 0x18;
        public const int GBFIR2_RET_ERROR_SCALE_UNIT_PARAMETER                       = 0x19;

        /// <summary>
        /// These codes are named after the separate time arguments of GBFIR2_AddImageToFIR, one for
        /// each field from month to millisecond. There is no year code, and TimeYear is a UInt16.
        /// </summary>
        public const int GBFIR2_RET_ERROR_MONTH_PARAMETER                            = 0x1A;
        public const int GBFIR2_RET_ERROR_DAY_PARAMETER                              = 0x1B;
        public const int GBFIR2_RET_ERROR_HOUR_PARAMETER                             = 0x1C;
        public const int GBFIR2_RET_ERROR_MINUTE_PARAMETER                           = 0x1D;
        public const int GBFIR2_RET_ERROR_SECOND_PARAMETER                           = 0x1E;
        public const int GBFIR2_RET_ERROR_MILLISECOND_PARAMETER                      = 0x1F;
    }

    /// <summary>
    /// Unit for the four spatial sampling rate arguments of GBFIR2_AddImageToFIR. For example, a
    /// 500 pixel-per-inch scan is given as 500 with GBFIR2_SU_PIXEL_PER_INCH, or about 197 (500 /
    /// 2.54) with GBFIR2_SU_PIXEL_PER_CM.
    /// </summary>
    public class ScaleUnits
    {
        public const int GBFIR2_SU_PIXEL_PER_INCH                                     = 0x01;
        public const int GBFIR2_SU_PIXEL_PER_CM                                       = 0x02;
    }

    /// <summary>
    /// Value for the Type argument of GBFIR2_CreateFIR and GBFIR2_ReadFIRFromBuffer; ISO is the
    /// only format named here.
    /// </summary>
    public class SupportedFIRFormat
    {
        public const int GBFIR2_FORMAT_ISO                                            = 0x01;
    }


    /// <summary>
    /// Static extern declarations with no CharSet or CallingConvention set, so the platform
    /// defaults apply: strings are marshalled as ANSI and the default platform calling convention
    /// is used. The managed side keeps no state, and every record lives in the native library.
    /// </summary>
    public class GBFIR2_DllWrapper    
    {
		/// <summary>
		/// Starts a new record in the given format, which becomes the target of the later Add and
		/// Create calls.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_CreateFIR(Int32 Type);

		/// <summary>
		/// Adds one image to the current record. ImageDataLength tells the native side how many
		/// bytes of ImageBuffer to use, because a byte[] is passed as a pointer to its first
		/// element and carries no length. Width and height are UInt16, so each is at most 65535.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_AddImageToFIR(byte[] ImageBuffer, UInt32 ImageDataLength, UInt16 TimeYear, byte TimeMonth, byte TimeDay, byte TimeHour, byte TimeMinute, byte TimeSecond, UInt16 TimeMillisecond, byte CaptureDeviceTechnology, UInt16 CaptureDeviceVendor, UInt16 CaptureDeviceType, byte FingerOrPalmPosition, byte RepresentationNumber, byte ScaleUnits, UInt16 ScanSpatialSamplingRateHoriz, UInt16 ScanSpatialSamplingRateVert, UInt16 ImageSpatialSamplingRateHoriz, UInt16 ImageSpatialSamplingRateVert, byte BitDepth, byte ImageCompressionAlgorithm, Int32 ImpressionType, UInt16 HorizontalLineLength, UInt16 VerticalLineLength);

		/// <summary>
		/// Takes no image index, so the native side chooses which image of the current record
		/// receives the quality block.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_AddQualityBlockData(byte QualityScore, UInt16 QualityAlgVendorId, UInt16 QualityAlgId);

		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_AddCertificationBlockData(UInt16 CertificationAuthorityId, byte CertificationSchemeId);

		/// <summary>
		/// Opens an annotation block, which the following GBFIR2_AddAnnotation calls add to, since
		/// they take no block index.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_CreateAnnotationExtendedDataBlock();

		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_AddAnnotation(byte FingerOrPalmPosition, byte AnnotationCode);

		/// <summary>
		/// DataSection is marshalled as an ANSI null-terminated string, so characters outside the
		/// system code page may not survive. LengthOfData is separate and at most 65535. On
		/// reading, the text comes back as raw bytes from GBFIR2_GetCommentExtendedDataBlock, so
		/// the caller decodes them.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_AddCommentExtendedDataBlock(UInt16 LengthOfData, string DataSection);

		/// <summary>
		/// Marshalled in the same way as the comment block. Vendor data containing a zero byte
		/// cannot pass through a string parameter, because marshalling stops the string at the
		/// first zero.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_AddVendorSpecificExtendedDataBlock(UInt16 LengthOfData, string VendorDataSection);

		/// <summary>
		/// Opens a segmentation block with its algorithm and quality identifiers.
		/// GBFIR2_AddSegmentPosition and GBFIR2_AddCoordinate take no block or position index, so
		/// they add to the block and position created most recently through this interface.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_CreateSegmentationExtendedDataBlock(UInt16 SegmAlgOwner, UInt16 SegmAlgId, Byte SegmScore, UInt16 QualityAlgOwner, UInt16 QualityAlgId);

		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_AddSegmentPosition(byte FingerPosition, byte FingerQuality, byte FingerOrientation);

		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_AddCoordinate(UInt16 X, UInt16 Y);

		/// <summary>
		/// Call this before GBFIR2_WriteFIRToBuffer to size the array. The write call gets only a
		/// pointer, so an array shorter than LengthOfRecord leaves the native code writing past its
		/// end.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetFIRLen(out UInt32 LengthOfRecord);

		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_WriteFIRToBuffer(byte[] FIR2Buffer);

		/// <summary>
		/// BufferLen is Int32, so a record read this way is limited to int.MaxValue bytes, while
		/// GBFIR2_GetFIRLen reports a UInt32. After it returns, the getters below read from the
		/// parsed record held by the native side.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_ReadFIRFromBuffer(byte[] FIR2Buffer, Int32 BufferLen, Int32 Type);

		/// <summary>
		/// NumberOfFingerOrPalm bounds the IndexFingerOrPalm argument of every per-image getter.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetFIRHeaderFields(out UInt32 LengthOfRecord, out UInt16 NumberOfFingerOrPalm, out byte CertificationFlag, out byte NumberOfDistinctFingersOrPalm);

		/// <summary>
		/// Reads the header of one image in a single call. Each out parameter is a managed local
		/// that the marshaller fills after the native call returns. ImageDataLength gives the size
		/// of the stored, possibly compressed, image data.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetFingerRecordHeaderFields(UInt32 IndexFingerOrPalm, out UInt32 RepresentationLength, out UInt16 TimeYear, out byte TimeMonth, out byte TimeDay, out byte TimeHour, out byte TimeMinute, out byte TimeSecond, out UInt16 TimeMillisecond, out byte CaptureDeviceTechnologyIdentifier, out UInt16 CaptureDeviceVendorIdentifier, out UInt16 CaptureDeviceTypeIdentifier, out byte NumberOfQualityBlocks, out byte FingerOrPalmPosition, out byte RepresentationNumber, out byte ScaleUnits, out UInt16 ScanSpatialSamplingRateHoriz, out UInt16 ScanSpatialSamplingRateVert, out UInt16 ImageSpatialSamplingRateHoriz, out UInt16 ImageSpatialSamplingRateVert, out byte BitDepth, out byte ImageCompressionAlgorithm, out byte ImpressionType, out UInt16 HorizontalLineLength, out UInt16 VerticalLineLength, out UInt32 ImageDataLength);

		/// <summary>
		/// IndexQualityBlockData ranges over the NumberOfQualityBlocks reported by
		/// GBFIR2_GetFingerRecordHeaderFields for the same image.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetFingerQualityBlock(UInt32 IndexFingerOrPalm, UInt32 IndexQualityBlockData, out byte QualityScore, out UInt16 QualityAlgVendorId, out UInt16 QualityAlgId);

		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetNumberOfCertificationBlocks(UInt32 IndexFingerOrPalm, out UInt32 NumOfCertBlocks);

		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetFingerCertificationBlock(UInt32 IndexFingerOrPalm, UInt32 IndexCertificationBlockData, out UInt16 CertificationAuthorityId, out byte CertificationSchemeId);

		/// <summary>
		/// Gives the buffer size that GBFIR2_GetFingerImage needs. Call it first for the same
		/// index.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetFingerImageSize(UInt32 IndexFingerOrPalm, out Int32 ImageBufferSize);

        /// <summary>
        /// Unlike the other buffers, ImageBuffer is an IntPtr, so the caller must allocate
        /// unmanaged memory of at least ImageBufferSize bytes, for example with
        /// Marshal.AllocHGlobal. The caller must also free it and copy the pixels out, for example
        /// with Marshal.Copy.
        /// </summary>
        [DllImport("GBFIR2.dll")]
        public static extern Int32 GBFIR2_GetFingerImage(UInt32 IndexFingerOrPalm, IntPtr ImageBuffer, out Int32 ImageWidth, out Int32 ImageHeight);

		/// <summary>
		/// Segmentation data is nested four levels deep: image, segmentation block, position and
		/// coordinate. Counts and indices below the image level are bytes, so each level holds at
		/// most 255 indexable entries.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetNumberOfSegmentExtendedDataBlocks(UInt32 IndexFingerOrPalm, out byte Number);

		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetSegmentationDataBlockHeader(UInt32 IndexFingerOrPalm, byte IndexOfSEDB, out byte NumberOfSegmPositions, out UInt16 SegmAlgOwner, out UInt16 SegmAlgId, out byte SegmScore, out UInt16 QualityAlgOwner, out UInt16 QualityAlgId);

		/// <summary>
		/// NumberOfCoordinates bounds IndexOfCoord in GBFIR2_GetCoordinates for the same image,
		/// block and position.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetSegmentHeader(UInt32 IndexFingerOrPalm, byte IndexOfSEDB, byte IndexOfPos, out byte NumberOfCoordinates, out byte FingerPosition, out byte FingerQuality, out byte FingerOrientation);

		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetCoordinates(UInt32 IndexFingerOrPalm, byte IndexOfSEDB, byte IndexOfPos, byte IndexOfCoord, out UInt16 X, out UInt16 Y);

		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetNumberOfAnnotationsExtendedDataBlocks(UInt32 IndexFingerOrPalm, out byte Number);

		/// <summary>
		/// IndexOfADB must be below the count from GBFIR2_GetNumberOfAnnotationsExtendedDataBlocks
		/// for the same image.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetNumberOfAnnotations(UInt32 IndexFingerOrPalm, byte IndexOfADB, out byte NumberOfAnnotations);

		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetAnnotation(UInt32 IndexFingerOrPalm, byte IndexOfADB, byte IndexOfAnnotation, out byte FingerOrPalmPosition, out byte AnnotationCode);

		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetNumberOfCommentExtendedDataBlocks(UInt32 IndexFingerOrPalm, out byte Number);

		/// <summary>
		/// Use the size to allocate the byte[] for GBFIR2_GetCommentExtendedDataBlock. That call
		/// receives only a pointer and relies on the array being at least this long.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetSizeOfCommentExtendedDataBlock(UInt32 IndexFingerOrPalm, byte IndexOfComment, out Int32 CommentBufferSize);

		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetCommentExtendedDataBlock(UInt32 IndexFingerOrPalm, byte IndexOfComment, byte[] CommentBuffer);

		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetNumberOfVendorSpecificExtendedDataBlock(UInt32 IndexFingerOrPalm, out byte Number);

		/// <summary>
		/// Same pattern as the comment block: query the size, allocate a byte[] of that length,
		/// then call GBFIR2_GetVendorSpecificExtendedDataBlock with the same indices.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetSizeOfVendorSpecificExtendedDataBlock(UInt32 IndexFingerOrPalm, byte IndexOfVendor, out Int32 VendorBufferSize);

		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_GetVendorSpecificExtendedDataBlock(UInt32 IndexFingerOrPalm, byte IndexOfVendor, byte[] VendorBuffer);

		/// <summary>
		/// Releases the record held by the native library. Copy every value you need out of the
		/// getters before calling it, and start again with GBFIR2_CreateFIR or
		/// GBFIR2_ReadFIRFromBuffer.
		/// </summary>
		[DllImport("GBFIR2.dll")]
		public static extern Int32 GBFIR2_FreeFIR();
	}
}
