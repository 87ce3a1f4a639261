namespace JALBELIX.JALBELIX_Defines.JALBELIX_VisualInterfaceLCDDefines
{
    /// <summary>
    /// Each value here matches the position of the same-named diagnostic bit in
    /// JALBELIX_DiagnosticMessages plus four, so scanner surface bit 0 maps to 5 and displaced-down
    /// bit 8 maps to 13.
    /// </summary>
    public class JALBELIX_PreloadedDiagnosticMessages
    {
        public const byte JALBELIX_VILCD_DIAGNOSTIC_SCANNER_SURFACE_NOT_NORMA = 5;
        public const byte JALBELIX_VILCD_DIAGNOSTIC_SCANNER_FAILURE = 6;
        public const byte JALBELIX_VILCD_DIAGNOSTIC_COMPOSITION_SLOW = 7;
        public const byte JALBELIX_VILCD_DIAGNOSTIC_FLAT_FINGER_SLIDING = 8;
        public const byte JALBELIX_VILCD_DIAGNOSTIC_EXT_LIGHT_TOO_STRONG = 9;
        public const byte JALBELIX_VILCD_DIAGNOSTIC_FINGER_OUT_OF_REGION_LEFT = 10;
        public const byte JALBELIX_VILCD_DIAGNOSTIC_FINGER_OUT_OF_REGION_RIGHT = 11;
        public const byte JALBELIX_VILCD_DIAGNOSTIC_FINGER_OUT_OF_REGION_TOP = 12;
        public const byte JALBELIX_VILCD_DIAGNOSTIC_FINGER_DISPLACED_DOWN = 13;
        /// <summary>
        /// The roll codes 14 to 16 continue the sequence without gaps, although the matching
        /// diagnostic bits start at bit 17, so the bit-plus-four rule does not apply here.
        /// </summary>
        public const byte JALBELIX_VILCD_DIAGNOSTIC_VSROLL_IMPROPER_ROLL = 14;
        public const byte JALBELIX_VILCD_DIAGNOSTIC_VSROLL_TOO_FAST_ROLL = 15;
        public const byte JALBELIX_VILCD_DIAGNOSTIC_VSROLL_TOO_NARROW_ROLL = 16;
    }
}
