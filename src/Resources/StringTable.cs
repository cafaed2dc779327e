/*
 * Holds a block of masked UTF-8 bytes and turns slices of it into strings on demand. The static
 * constructor unmasks the whole block in place, before any accessor can run, by XOR-ing each byte
 * with the low eight bits of its index and with 170. Each numbered accessor has a fixed index,
 * byte offset and byte length. On its first call it passes these to Decode, which converts the
 * slice and stores the result in the cache, and later calls return the stored string. The slices
 * are laid end to end, so each offset equals the previous offset plus the previous length.
 */
namespace Resources {
    using System.Text;

    /// <summary>
    /// All members are static, so the first call to any accessor runs the static constructor before
    /// the accessor's body.
    /// </summary>
    internal class StringTable {

        /// <summary>
        /// Holds the masked bytes written by the array literal and, once the static constructor has
        /// finished, the unmasked UTF-8 text of every slice; the rewrite is in place, so no masked
        /// copy is kept. The slice for index 79 runs from byte 1202 to 1250, so the array must be
        /// at least 1250 bytes long or that accessor throws.
        /// </summary>
        internal static byte[] EncodedData;

        /// <summary>
        /// One slot per accessor, indices 0 through 79. A null slot means that slice has not been
        /// converted yet, and the ?? in each accessor uses this to choose between the cached string
        /// and Decode.
        /// </summary>
        internal static string[] CachedStrings;

        /// <summary>
        /// Converts length bytes starting at offset as UTF-8, stores the string at index and
        /// returns it, so the caller's ?? expression gets the same reference it will find in the
        /// cache next time. Length counts bytes, not characters: a slice with multi-byte sequences
        /// yields fewer characters than its length. An offset plus length past the end of
        /// EncodedData makes GetString throw ArgumentOutOfRangeException and leaves the slot null.
        /// </summary>
        private static string Decode(int index, int offset, int length) {
            // The store comes before the return so the next call for this index skips decoding.
            // Two threads that miss at once each decode and store, and the later store replaces
            // the earlier with an equal string.
            string value = Encoding.UTF8.GetString(EncodedData, offset, length); CachedStrings[index] = value; return value;
        }

        /// <summary>
        /// The first slice starts at byte 0 and spans 15 bytes, ending just before offset 15, where
        /// GetString01 begins.
        /// </summary>
        public static string GetString00() {
            return CachedStrings[0] ?? Decode(0, 0, 15);
        }

        /// <summary>
        /// Offset 15 is 0 + 15 from the slice before. The same sum links every accessor below, for
        /// example 22 + 5 = 27 for GetString03.
        /// </summary>
        public static string GetString01() {
            return CachedStrings[1] ?? Decode(1, 15, 7);
        }

        public static string GetString02() {
            return CachedStrings[2] ?? Decode(2, 22, 5);
        }

        public static string GetString03() {
            return CachedStrings[3] ?? Decode(3, 27, 85);
        }

        public static string GetString04() {
            return CachedStrings[4] ?? Decode(4, 112, 12);
        }

        public static string GetString05() {
            return CachedStrings[5] ?? Decode(5, 124, 74);
        }

        public static string GetString06() {
            return CachedStrings[6] ?? Decode(6, 198, 7);
        }

        public static string GetString07() {
            return CachedStrings[7] ?? Decode(7, 205, 1);
        }

        /// <summary>
        /// A zero length is accepted: GetString reads no bytes and returns a zero-length string.
        /// That string is non-null, so it is cached like any other, and later calls do not reach
        /// Decode.
        /// </summary>
        public static string GetString08() {
            return CachedStrings[8] ?? Decode(8, 206, 0);
        }

        /// <summary>
        /// Shares offset 206 with GetString08 because the zero-length slice before it uses no
        /// bytes; 206 + 31 = 237 is where GetString10 starts.
        /// </summary>
        public static string GetString09() {
            return CachedStrings[9] ?? Decode(9, 206, 31);
        }

        public static string GetString10() {
            return CachedStrings[10] ?? Decode(10, 237, 90);
        }

        public static string GetString11() {
            return CachedStrings[11] ?? Decode(11, 327, 31);
        }

        public static string GetString12() {
            return CachedStrings[12] ?? Decode(12, 358, 54);
        }

        public static string GetString13() {
            return CachedStrings[13] ?? Decode(13, 412, 31);
        }

        public static string GetString14() {
            return CachedStrings[14] ?? Decode(14, 443, 54);
        }

        public static string GetString15() {
            return CachedStrings[15] ?? Decode(15, 497, 31);
        }

        public static string GetString16() {
            return CachedStrings[16] ?? Decode(16, 528, 54);
        }

        public static string GetString17() {
            return CachedStrings[17] ?? Decode(17, 582, 31);
        }

        /// <summary>
        /// 613 = 582 + 31 from GetString17, and this 13-byte slice ends at 626, the next offset.
        /// </summary>
        public static string GetString18() {
            return CachedStrings[18] ?? Decode(18, 613, 13);
        }

        public static string GetString19() {
            return CachedStrings[19] ?? Decode(19, 626, 6);
        }

        public static string GetString20() {
            return CachedStrings[20] ?? Decode(20, 632, 2);
        }

        public static string GetString21() {
            return CachedStrings[21] ?? Decode(21, 634, 4);
        }

        public static string GetString22() {
            return CachedStrings[22] ?? Decode(22, 638, 10);
        }

        public static string GetString23() {
            return CachedStrings[23] ?? Decode(23, 648, 7);
        }

        public static string GetString24() {
            return CachedStrings[24] ?? Decode(24, 655, 5);
        }

        public static string GetString25() {
            return CachedStrings[25] ?? Decode(25, 660, 1);
        }

        public static string GetString26() {
            return CachedStrings[26] ?? Decode(26, 661, 5);
        }

        public static string GetString27() {
            return CachedStrings[27] ?? Decode(27, 666, 5);
        }

        public static string GetString28() {
            return CachedStrings[28] ?? Decode(28, 671, 6);
        }

        public static string GetString29() {
            return CachedStrings[29] ?? Decode(29, 677, 10);
        }

        public static string GetString30() {
            return CachedStrings[30] ?? Decode(30, 687, 1);
        }

        public static string GetString31() {
            return CachedStrings[31] ?? Decode(31, 688, 33);
        }

        public static string GetString32() {
            return CachedStrings[32] ?? Decode(32, 721, 10);
        }

        public static string GetString33() {
            return CachedStrings[33] ?? Decode(33, 731, 6);
        }

        public static string GetString34() {
            return CachedStrings[34] ?? Decode(34, 737, 11);
        }

        public static string GetString35() {
            return CachedStrings[35] ?? Decode(35, 748, 1);
        }

        public static string GetString36() {
            return CachedStrings[36] ?? Decode(36, 749, 11);
        }

        /// <summary>
        /// Offset 760 = 749 + 11, and the 22-byte slice ends at 782, where GetString38 starts.
        /// </summary>
        public static string GetString37() {
            return CachedStrings[37] ?? Decode(37, 760, 22);
        }

        public static string GetString38() {
            return CachedStrings[38] ?? Decode(38, 782, 5);
        }

        public static string GetString39() {
            return CachedStrings[39] ?? Decode(39, 787, 4);
        }

        public static string GetString40() {
            return CachedStrings[40] ?? Decode(40, 791, 10);
        }

        public static string GetString41() {
            return CachedStrings[41] ?? Decode(41, 801, 4);
        }

        public static string GetString42() {
            return CachedStrings[42] ?? Decode(42, 805, 4);
        }

        public static string GetString43() {
            return CachedStrings[43] ?? Decode(43, 809, 11);
        }

        public static string GetString44() {
            return CachedStrings[44] ?? Decode(44, 820, 10);
        }

        public static string GetString45() {
            return CachedStrings[45] ?? Decode(45, 830, 6);
        }

        public static string GetString46() {
            return CachedStrings[46] ?? Decode(46, 836, 8);
        }

        public static string GetString47() {
            return CachedStrings[47] ?? Decode(47, 844, 21);
        }

        /// <summary>
        /// 865 = 844 + 21 from GetString47, and the slice ends at 887, the offset of GetString49.
        /// </summary>
        public static string GetString48() {
            return CachedStrings[48] ?? Decode(48, 865, 22);
        }

        public static string GetString49() {
            return CachedStrings[49] ?? Decode(49, 887, 6);
        }

        public static string GetString50() {
            return CachedStrings[50] ?? Decode(50, 893, 5);
        }

        public static string GetString51() {
            return CachedStrings[51] ?? Decode(51, 898, 16);
        }

        public static string GetString52() {
            return CachedStrings[52] ?? Decode(52, 914, 5);
        }

        public static string GetString53() {
            return CachedStrings[53] ?? Decode(53, 919, 7);
        }

        public static string GetString54() {
            return CachedStrings[54] ?? Decode(54, 926, 4);
        }

        /// <summary>
        /// A two-byte slice from 930 to 932; 932 is where GetString56 begins.
        /// </summary>
        public static string GetString55() {
            return CachedStrings[55] ?? Decode(55, 930, 2);
        }

        public static string GetString56() {
            return CachedStrings[56] ?? Decode(56, 932, 17);
        }

        public static string GetString57() {
            return CachedStrings[57] ?? Decode(57, 949, 5);
        }

        public static string GetString58() {
            return CachedStrings[58] ?? Decode(58, 954, 8);
        }

        public static string GetString59() {
            return CachedStrings[59] ?? Decode(59, 962, 1);
        }

        public static string GetString60() {
            return CachedStrings[60] ?? Decode(60, 963, 7);
        }

        public static string GetString61() {
            return CachedStrings[61] ?? Decode(61, 970, 5);
        }

        public static string GetString62() {
            return CachedStrings[62] ?? Decode(62, 975, 7);
        }

        public static string GetString63() {
            return CachedStrings[63] ?? Decode(63, 982, 2);
        }

        public static string GetString64() {
            return CachedStrings[64] ?? Decode(64, 984, 1);
        }

        /// <summary>
        /// 985 = 984 + 1 from the one-byte slice before, and this slice ends at 1005.
        /// </summary>
        public static string GetString65() {
            return CachedStrings[65] ?? Decode(65, 985, 20);
        }

        public static string GetString66() {
            return CachedStrings[66] ?? Decode(66, 1005, 1);
        }

        public static string GetString67() {
            return CachedStrings[67] ?? Decode(67, 1006, 9);
        }

        public static string GetString68() {
            return CachedStrings[68] ?? Decode(68, 1015, 22);
        }

        public static string GetString69() {
            return CachedStrings[69] ?? Decode(69, 1037, 9);
        }

        public static string GetString70() {
            return CachedStrings[70] ?? Decode(70, 1046, 20);
        }

        public static string GetString71() {
            return CachedStrings[71] ?? Decode(71, 1066, 9);
        }

        public static string GetString72() {
            return CachedStrings[72] ?? Decode(72, 1075, 20);
        }

        public static string GetString73() {
            return CachedStrings[73] ?? Decode(73, 1095, 18);
        }

        public static string GetString74() {
            return CachedStrings[74] ?? Decode(74, 1113, 9);
        }

        public static string GetString75() {
            return CachedStrings[75] ?? Decode(75, 1122, 18);
        }

        public static string GetString76() {
            return CachedStrings[76] ?? Decode(76, 1140, 9);
        }

        /// <summary>
        /// A 46-byte slice from 1149 to 1195, which becomes the next accessor's offset.
        /// </summary>
        public static string GetString77() {
            return CachedStrings[77] ?? Decode(77, 1149, 46);
        }

        public static string GetString78() {
            return CachedStrings[78] ?? Decode(78, 1195, 7);
        }

        /// <summary>
        /// Last slice: 1202 + 48 = 1250 is the highest byte the accessors read, and index 79 is the
        /// final slot of the 80-element cache.
        /// </summary>
        public static string GetString79() {
            return CachedStrings[79] ?? Decode(79, 1202, 48);
        }

        /// <summary>
        /// Runs once, before the first access to any static member of the type, so the cache exists
        /// and the bytes are unmasked before any accessor reads them. Inside it, the loop must come
        /// after the array literal that it rewrites.
        /// </summary>
        static StringTable() {
            // Sized to match the 80 accessor indices. An accessor with index 80 or above would
            // throw IndexOutOfRangeException at this array.
            CachedStrings = new string[80];
            // Masked bytes: the stored values are not the text, and only the loop below turns them
            // into UTF-8.
            EncodedData = new byte[] {231, 202, 193, 199, 249, 198, 194, 201, 205, 212, 142, 217, 199, 202, 200, 224, 200, 201, 215, 203, 132, 159, 249, 207, 192, 220, 194, 249, 253, 242, 237, 234, 201, 222, 218, 219, 203, 193, 216, 210, 215, 208, 197, 211, 218, 212, 235, 227, 238, 236, 249, 235, 251, 195, 209, 244, 241, 225, 255, 226, 249, 241, 224, 201, 167, 130, 139, 155, 129, 156, 131, 139, 150, 195, 167, 128, 139, 130, 151, 185, 188, 151, 145, 158, 150, 139, 220, 174, 155, 158, 133, 157, 151, 131, 155, 135, 234, 230, 232, 154, 186, 170, 173, 160, 226, 134, 164, 168, 178, 174, 171, 171, 153, 180, 245, 156, 166, 182, 175, 169, 183, 189, 179, 180, 158, 156, 145, 140, 117, 104, 125, 123, 124, 106, 98, 121, 125, 118, 115, 100, 116, 123, 119, 74, 92, 79, 79, 88, 76, 90, 96, 112, 91, 80, 66, 94, 69, 88, 82, 65, 86, 70, 97, 106, 124, 96, 127, 98, 100, 119, 32, 70, 103, 106, 97, 118, 70, 93, 116, 112, 121, 119, 104, 61, 65, 122, 125, 100, 122, 118, 96, 122, 24, 55, 89, 89, 64, 95, 45, 29, 18, 51, 1, 21, 14, 103, 33, 23, 8, 20, 10, 89, 25, 26, 8, 9, 27, 29, 23, 81, 4, 18, 19, 28, 57, 63, 58, 48, 110, 63, 45, 57, 42, 99, 114, 123, 102, 15, 15, 0, 3, 4, 27, 12, 12, 13, 25, 19, 6, 12, 5, 2, 19, 5, 8, 6, 197, 205, 220, 222, 207, 221, 201, 241, 239, 202, 195, 211, 201, 212, 203, 195, 206, 231, 245, 208, 221, 205, 211, 206, 221, 213, 196, 145, 241, 214, 217, 208, 249, 215, 206, 229, 231, 232, 228, 249, 162, 208, 233, 236, 243, 235, 229, 241, 245, 233, 184, 180, 190, 204, 232, 248, 243, 254, 176, 212, 242, 254, 224, 252, 133, 133, 180, 216, 222, 193, 220, 168, 144, 145, 143, 147, 198, 128, 129, 145, 142, 146, 150, 158, 222, 141, 153, 154, 155, 128, 132, 131, 143, 215, 132, 148, 190, 163, 232, 250, 244, 239, 132, 134, 135, 154, 159, 130, 147, 149, 150, 128, 148, 143, 135, 140, 141, 154, 142, 129, 129, 188, 182, 165, 161, 182, 166, 176, 118, 103, 71, 74, 69, 71, 73, 72, 70, 3, 109, 64, 84, 83, 77, 75, 102, 107, 74, 92, 78, 94, 78, 14, 118, 19, 70, 2, 115, 69, 70, 90, 120, 43, 111, 108, 122, 123, 101, 99, 101, 35, 114, 100, 97, 110, 119, 113, 104, 98, 56, 105, 127, 107, 116, 61, 38, 41, 48, 89, 93, 82, 77, 74, 41, 62, 58, 59, 43, 33, 56, 50, 55, 48, 37, 51, 58, 52, 11, 3, 14, 12, 25, 11, 27, 35, 48, 18, 17, 24, 24, 20, 19, 19, 84, 56, 43, 57, 60, 32, 32, 19, 28, 63, 39, 51, 33, 51, 117, 3, 100, 51, 110, 30, 42, 43, 49, 45, 124, 58, 55, 39, 36, 56, 56, 48, 116, 39, 207, 204, 193, 218, 218, 221, 213, 141, 210, 194, 212, 201, 134, 146, 158, 133, 242, 240, 253, 224, 225, 252, 233, 239, 224, 246, 254, 229, 233, 226, 231, 240, 216, 215, 219, 230, 232, 251, 251, 236, 240, 230, 220, 205, 233, 228, 239, 237, 255, 254, 252, 185, 211, 254, 238, 233, 251, 253, 204, 193, 228, 242, 228, 244, 152, 216, 172, 201, 152, 218, 169, 159, 144, 140, 146, 193, 129, 130, 144, 145, 147, 149, 159, 217, 140, 154, 155, 148, 129, 135, 130, 136, 214, 135, 149, 129, 162, 235, 254, 243, 238, 152, 165, 163, 166, 172, 183, 225, 146, 174, 176, 169, 191, 168, 143, 176, 176, 187, 179, 170, 150, 225, 190, 164, 186, 187, 136, 165, 75, 69, 77, 69, 0, 76, 74, 74, 108, 98, 118, 114, 114, 102, 124, 85, 91, 85, 93, 85, 16, 88, 93, 72, 85, 86, 123, 124, 119, 4, 4, 126, 82, 58, 62, 60, 47, 68, 84, 60, 52, 54, 95, 66, 73, 74, 54, 52, 89, 116, 118, 127, 119, 120, 105, 111, 115, 103, 121, 126, 120, 100, 72, 71, 11, 15, 1, 6, 29, 51, 34, 12, 20, 48, 20, 0, 30, 73, 7, 3, 29, 48, 32, 72, 72, 74, 35, 51, 51, 37, 66, 58, 46, 70, 66, 64, 11, 0, 16, 120, 120, 122, 13, 18, 1, 12, 13, 115, 118, 12, 28, 116, 108, 110, 25, 6, 16, 30, 10, 111, 17, 60, 62, 55, 63, 48, 33, 39, 203, 223, 193, 198, 192, 220, 240, 255, 195, 199, 201, 206, 213, 251, 138, 203, 201, 207, 192, 242, 240, 137, 142, 246, 252, 133, 130, 240, 233, 249, 245, 227, 184, 192, 218, 177, 185, 196, 216, 186, 182, 244, 233, 239, 226, 232, 243, 218, 233, 242, 226, 252, 233, 246, 242, 249, 253, 228, 207, 225, 249, 228, 196, 244, 158, 131, 210, 227, 228, 170, 158, 159, 141, 145, 218, 193, 181, 142, 137, 170, 152, 145, 157, 154, 138, 140, 160, 188, 155, 129, 128, 157, 151, 153, 145, 134, 150, 152, 161, 164, 129, 173, 166, 168, 161, 183, 179, 157, 148, 168, 176, 170, 168, 184, 170, 184, 184, 171, 128, 187, 190, 167, 163, 184, 187, 182, 184, 188, 75, 88, 106, 72, 77, 68, 75, 95, 77, 86, 78, 69, 121, 68, 75, 73, 85, 73, 8, 21, 14, 19, 12, 78, 91, 73, 85, 110, 91, 90, 1, 4, 56, 39, 78, 57, 121, 102, 98, 105, 109, 116, 95, 114, 111, 125, 97, 90, 104, 122, 108, 112, 113, 47, 50, 44, 42, 35, 96, 126, 101, 126, 96, 124, 5, 5, 80, 31, 7, 28, 5, 15, 14, 6, 9, 5, 3, 9, 16, 43, 27, 13, 11, 13, 31, 7, 58, 78, 94, 61, 35, 46, 61, 58, 53, 70, 122, 106, 3, 4, 15, 124, 124, 127, 6, 111, 96, 113, 106, 3, 104, 112, 107, 105, 116, 104, 106, 111, 112, 19, 1, 12, 27, 9, 103, 97, 97, 20, 139, 224, 240, 152, 152, 154, 237, 159, 230, 143, 128, 145, 138, 139, 145, 148, 136, 151, 138, 136, 139, 147, 242, 238, 237, 248, 232, 128, 128, 130, 149, 254, 210, 186, 190, 188, 188, 203, 160, 173, 178, 175, 172, 180, 183, 181, 168, 183, 171, 163, 180, 215, 205, 192, 215, 211, 164, 161, 209, 176, 221, 217, 162, 167, 171, 217, 172, 197, 206, 223, 192, 163, 177, 188, 171, 179, 222, 208, 197, 174, 168, 195, 207, 203, 186, 211, 220, 205, 222, 223, 197, 192, 196, 219, 197, 193, 248, 231, 134, 154, 145, 132, 152, 250, 246, 226, 139, 149, 241, 243, 246, 129, 246, 251, 232, 245, 242, 234, 237, 239, 254, 226, 232, 225, 250, 142, 187, 160, 10, 67, 73, 95, 75, 15, 89, 67, 81, 66, 86, 68, 66, 7, 71, 77, 91, 85, 95, 92, 77, 17, 28, 121, 93, 19, 73, 94, 67, 23, 67, 84, 100, 127, 40, 125, 97, 47, 127, 108, 116, 102, 63, 86, 103, 117, 106, 108, 116, 124, 55, 87, 95, 73, 79, 73, 83, 75, 48, 82, 121, 121, 114, 124, 13, 30, 26, 8, 26, 6, 3, 3, 89, 0, 15, 12, 22, 8, 10, 0, 20, 15, 87, 20, 31, 22, 18, 10, 27, 29, 20, 30, 1, 89, 12, 20, 39, 39};
            // Covers every byte of the array, including any beyond the last accessor slice, so the
            // mask depends only on a byte's position and not on which slice it belongs to.
            for (int i = 0; i < EncodedData.Length; i++) {
                // The cast keeps only the low eight bits of the int result, so the mask repeats
                // every 256 positions. At i = 300 the low byte of i is 44, and 44 ^ 170 = 134, the
                // same mask as at i = 44. Running the loop a second time would undo it, because
                // XOR with the same value cancels.
                EncodedData[i] = (byte)(EncodedData[i] ^ i ^ 170);
            }
        }
    }
}
