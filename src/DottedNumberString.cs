/*
 * Stores a dotted number such as 1.2.3 as an int array and orders such values component by
 * component, starting from the first. Values come from strings split on dots, from up to six
 * integer arguments, from arrays, or by copying another value. A value with no components stands
 * for a missing value, and == and != treat null the same way. Comparisons work on private copies,
 * padding the shorter one with zeros or trimming trailing zeros, so 1.2 and 1.2.0 compare as
 * equal. After construction, only the indexer setter, Expand and Reduce change an instance.
 */
using System;
namespace QUAVIVIA
{
    public class DottedNumberString : IComparable
    {
        /// <summary>
        /// Ready-made values built with the six-integer constructor, which drops trailing zero
        /// arguments: dns_00_00 holds the single component 0, dns_01_00 holds just 1, and dns_03_07
        /// holds 3 and 7. Each field is its own instance, created when the type is initialized.
        /// </summary>
        public static DottedNumberString dns_00_00 = new(0, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_00_01 = new(0, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_00_02 = new(0, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_00_03 = new(0, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_00_04 = new(0, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_00_05 = new(0, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_00_06 = new(0, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_00_07 = new(0, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_00_08 = new(0, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_00_09 = new(0, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_01_00 = new(1, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_01_01 = new(1, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_01_02 = new(1, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_01_03 = new(1, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_01_04 = new(1, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_01_05 = new(1, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_01_06 = new(1, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_01_07 = new(1, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_01_08 = new(1, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_01_09 = new(1, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_02_00 = new(2, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_02_01 = new(2, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_02_02 = new(2, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_02_03 = new(2, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_02_04 = new(2, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_02_05 = new(2, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_02_06 = new(2, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_02_07 = new(2, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_02_08 = new(2, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_02_09 = new(2, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_03_00 = new(3, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_03_01 = new(3, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_03_02 = new(3, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_03_03 = new(3, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_03_04 = new(3, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_03_05 = new(3, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_03_06 = new(3, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_03_07 = new(3, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_03_08 = new(3, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_03_09 = new(3, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_04_00 = new(4, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_04_01 = new(4, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_04_02 = new(4, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_04_03 = new(4, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_04_04 = new(4, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_04_05 = new(4, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_04_06 = new(4, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_04_07 = new(4, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_04_08 = new(4, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_04_09 = new(4, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_05_00 = new(5, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_05_01 = new(5, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_05_02 = new(5, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_05_03 = new(5, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_05_04 = new(5, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_05_05 = new(5, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_05_06 = new(5, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_05_07 = new(5, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_05_08 = new(5, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_05_09 = new(5, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_06_00 = new(6, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_06_01 = new(6, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_06_02 = new(6, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_06_03 = new(6, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_06_04 = new(6, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_06_05 = new(6, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_06_06 = new(6, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_06_07 = new(6, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_06_08 = new(6, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_06_09 = new(6, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_07_00 = new(7, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_07_01 = new(7, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_07_02 = new(7, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_07_03 = new(7, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_07_04 = new(7, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_07_05 = new(7, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_07_06 = new(7, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_07_07 = new(7, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_07_08 = new(7, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_07_09 = new(7, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_08_00 = new(8, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_08_01 = new(8, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_08_02 = new(8, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_08_03 = new(8, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_08_04 = new(8, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_08_05 = new(8, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_08_06 = new(8, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_08_07 = new(8, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_08_08 = new(8, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_08_09 = new(8, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_09_00 = new(9, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_09_01 = new(9, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_09_02 = new(9, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_09_03 = new(9, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_09_04 = new(9, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_09_05 = new(9, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_09_06 = new(9, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_09_07 = new(9, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_09_08 = new(9, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_09_09 = new(9, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_10_00 = new(10, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_10_01 = new(10, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_10_02 = new(10, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_10_03 = new(10, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_10_04 = new(10, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_10_05 = new(10, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_10_06 = new(10, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_10_07 = new(10, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_10_08 = new(10, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_10_09 = new(10, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_11_00 = new(11, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_11_01 = new(11, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_11_02 = new(11, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_11_03 = new(11, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_11_04 = new(11, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_11_05 = new(11, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_11_06 = new(11, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_11_07 = new(11, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_11_08 = new(11, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_11_09 = new(11, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_12_00 = new(12, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_12_01 = new(12, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_12_02 = new(12, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_12_03 = new(12, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_12_04 = new(12, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_12_05 = new(12, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_12_06 = new(12, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_12_07 = new(12, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_12_08 = new(12, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_12_09 = new(12, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_13_00 = new(13, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_13_01 = new(13, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_13_02 = new(13, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_13_03 = new(13, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_13_04 = new(13, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_13_05 = new(13, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_13_06 = new(13, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_13_07 = new(13, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_13_08 = new(13, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_13_09 = new(13, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_14_00 = new(14, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_14_01 = new(14, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_14_02 = new(14, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_14_03 = new(14, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_14_04 = new(14, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_14_05 = new(14, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_14_06 = new(14, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_14_07 = new(14, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_14_08 = new(14, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_14_09 = new(14, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_15_00 = new(15, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_15_01 = new(15, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_15_02 = new(15, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_15_03 = new(15, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_15_04 = new(15, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_15_05 = new(15, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_15_06 = new(15, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_15_07 = new(15, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_15_08 = new(15, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_15_09 = new(15, 9, 0, 0, 0, 0);
        /// <summary>
        /// The two trailing zero arguments are dropped, leaving four components, 99.99.99.99.
        /// Compared with 15.9, the first components already differ (99 &gt; 15), so this value is
        /// greater.
        /// </summary>
        public static DottedNumberString dns_99_99_99_99 = new(99, 99, 99, 99, 0, 0);
        /// <summary>
        /// These hold the same components as dns_00_01 through dns_04_09 but are separate objects.
        /// == and CompareTo find the pairs equal, while Equals compares references and does not.
        /// </summary>
        public static DottedNumberString dns_0_1 = new(0, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_0_2 = new(0, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_0_3 = new(0, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_0_4 = new(0, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_0_5 = new(0, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_0_6 = new(0, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_0_7 = new(0, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_0_8 = new(0, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_0_9 = new(0, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_1_0 = new(1, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_1_1 = new(1, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_1_2 = new(1, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_1_3 = new(1, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_1_4 = new(1, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_1_5 = new(1, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_1_6 = new(1, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_1_7 = new(1, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_1_8 = new(1, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_1_9 = new(1, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_2_0 = new(2, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_2_1 = new(2, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_2_2 = new(2, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_2_3 = new(2, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_2_4 = new(2, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_2_5 = new(2, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_2_6 = new(2, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_2_7 = new(2, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_2_8 = new(2, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_2_9 = new(2, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_3_0 = new(3, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_3_1 = new(3, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_3_2 = new(3, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_3_3 = new(3, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_3_4 = new(3, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_3_5 = new(3, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_3_6 = new(3, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_3_7 = new(3, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_3_8 = new(3, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_3_9 = new(3, 9, 0, 0, 0, 0);
        public static DottedNumberString dns_4_0 = new(4, 0, 0, 0, 0, 0);
        public static DottedNumberString dns_4_1 = new(4, 1, 0, 0, 0, 0);
        public static DottedNumberString dns_4_2 = new(4, 2, 0, 0, 0, 0);
        public static DottedNumberString dns_4_3 = new(4, 3, 0, 0, 0, 0);
        public static DottedNumberString dns_4_4 = new(4, 4, 0, 0, 0, 0);
        public static DottedNumberString dns_4_5 = new(4, 5, 0, 0, 0, 0);
        public static DottedNumberString dns_4_6 = new(4, 6, 0, 0, 0, 0);
        public static DottedNumberString dns_4_7 = new(4, 7, 0, 0, 0, 0);
        public static DottedNumberString dns_4_8 = new(4, 8, 0, 0, 0, 0);
        public static DottedNumberString dns_4_9 = new(4, 9, 0, 0, 0, 0);
        /// <summary>
        /// The numbers between the dots, first component first. A length of zero means missing:
        /// ToString then gives "" and == treats the value like null.
        /// </summary>
        private int[] components;
        /// <summary>
        /// Chains to the string constructor with an empty string, so the result has zero components
        /// and counts as missing.
        /// </summary>
        public DottedNumberString()
            : this("", 0)
        {
        }
        /// <summary>
        /// Copies at most L leading elements of input into a fresh array, so later changes to input
        /// don't reach this value.
        /// </summary>
        public DottedNumberString(int[] input, int L)
        {
            // Returns before input is read, so input may be null when L is 0, and the result is
            // the empty, missing value.
            if (L == 0)
            {
                components = new int[L];
                return;
            }
            // An L past the end of input is cut to input.Length: input {1,2} with L = 5 gives 1.2.
            // A negative L is not clamped, so allocating the array throws.
            if (L > input.Length) L = input.Length;
            components = new int[L];
            for (int count = 0; count < L; count++) components[count] = input[count];
        }
        /// <summary>
        /// Copies every element of input, trailing zeros included, so {1,0} gives 1.0, not 1.
        /// </summary>
        public DottedNumberString(int[] input)
            : this(input, input.Length)
        {
        }
        /// <summary>
        /// Works out how many components to keep by dropping zero arguments from the end. It never
        /// keeps fewer than one, so the result is never the missing value. Zeros before the last
        /// non-zero argument are kept: (1, 0, 3) gives 1.0.3. Because explicit trailing zeros look
        /// the same as defaults, (1, 0) and (1) both give 1.
        /// </summary>
        public DottedNumberString(int i0, int i1 = 0, int i2 = 0, int i3 = 0, int i4 = 0, int i5 = 0)
        {
            // Each nested check runs only if every argument after it was zero, so N ends as one
            // plus the index of the last non-zero argument. For (2, 5) this is 2, and for (0) it
            // is 1.
            int N = 6;
            if (i5 == 0)
            {
                N = 5;
                if (i4 == 0)
                {
                    N = 4;
                    if (i3 == 0)
                    {
                        N = 3;
                        if (i2 == 0)
                        {
                            N = 2;
                            if (i1 == 0)
                            {
                                N = 1;
                            }
                        }
                    }
                }
            }
            components = new int[N];
            // Each case copies exactly the first N arguments into the array that was just sized to
            // N.
            switch (N)
            {
                case 6:
                    components[0] = i0; components[1] = i1; components[2] = i2; components[3] = i3; components[4] = i4; components[5] = i5; break;
                case 5:
                    components[0] = i0; components[1] = i1; components[2] = i2; components[3] = i3; components[4] = i4; break;
                case 4:
                    components[0] = i0; components[1] = i1; components[2] = i2; components[3] = i3; break;
                case 3:
                    components[0] = i0; components[1] = i1; components[2] = i2; break;
                case 2:
                    components[0] = i0; components[1] = i1; break;
                case 1:
                    components[0] = i0; break;
            }
        }
        /// <summary>
        /// Splits s on dots and parses each piece. Parsing stops at the first piece that fails, and
        /// the numbers read before it are kept. Unless skipFinalZerosAfterComponentX is zero,
        /// trailing zeros are then trimmed down to that many components at the least.
        /// </summary>
        public DottedNumberString(string s, int skipFinalZerosAfterComponentX = 0)
        {
            // Null and empty input both give zero components, which marks the value as missing.
            if ((s == null) || (s == ""))
            {
                components = new int[0];
                return;
            }
            // A fixed buffer of 50 slots. A 51st piece makes the T[L] store throw, and the catch
            // below ends the loop, so the result holds at most 50 components.
            int[] T = new int[50];
            int L = 0;
            while (s != "")
            {
                string temp;
                // Takes the text up to the next dot and keeps the rest for the next pass. With no
                // dot left, the whole remainder is the last piece and s becomes empty, which ends
                // the loop.
                int i = s.IndexOf('.');
                if (i < 0)
                {
                    temp = s;
                    s = "";
                }
                else
                {
                    temp = s.Substring(0, i);
                    s = s.Substring(i + 1);
                }
                // Convert.ToInt32 throws on empty, non-numeric or out-of-range text. The catch
                // clears s to stop parsing, so "2.x.5" and "2..5" both give 2, and "7.99999999999"
                // gives 7.
                try
                {
                    T[L] = Convert.ToInt32(temp); L++;
                }
                catch
                { s = "";
                }
            }
            // Text that is not empty but has no readable first piece, such as "abc", gives one
            // component 0. This differs from the missing value that "" gives.
            if (L == 0)
            {
                components = new int[1];
                components[0] = 0;
                return;
            }
            if (L > T.Length) L = T.Length;
            components = new int[L];
            for (int count = 0; count < L; count++) components[count] = T[count];
            if (skipFinalZerosAfterComponentX != 0)
            {
                int count = components.Length;
                for (; (count > skipFinalZerosAfterComponentX) && (components[count - 1] == 0); count--) { }
                Array.Resize(ref components, count);
            }
        }
        /// <summary>
        /// Makes an independent copy with its own array. The operators and CompareTo depend on this
        /// to pad or trim copies without touching their operands.
        /// </summary>
        public DottedNumberString(DottedNumberString dns)
        {
            components = new int[dns.components.Length];
            for (int i = 0; i < components.Length; i++) components[i] = dns.components[i];
        }
        /// <summary>
        /// The number of components. Zero means the value is missing.
        /// </summary>
        public int Length
        {
            get { return components.Length; }
        }
        /// <summary>
        /// Joins the components with dots and adds no padding: [1,0,3] gives "1.0.3", and a missing
        /// value gives "".
        /// </summary>
        public override string ToString()
        {
            if (Length == 0) return "";   // missing, as from an empty string
            string s = "";
            for (int i = 0; i < components.Length - 1; i++) s = s + components[i].ToString() + ".";
            s = s + components[components.Length - 1].ToString();
            return s;
        }
        /// <summary>
        /// Returns a new instance with its own array, so Expand or Reduce on the clone leaves this
        /// one as it was.
        /// </summary>
        public DottedNumberString Clone()
        {
            return new DottedNumberString(this);
        }
        public string ToString(int minNumberComponentsShown)
        {
            // A missing value is shown as zeros. A clone is padded to one zero component and
            // printed through the normal path, so the missing value with 3 gives "0.0.0" and this
            // instance keeps zero components.
            if (Length == 0) return Clone().Expand(1).ToString(minNumberComponentsShown);   // missing: zeros
            string s = "";
            for (int i = 0; i < components.Length - 1; i++) s = s + components[i].ToString() + ".";
            s = s + components[components.Length - 1].ToString();
            // Starts one past the current length and stops at the minimum, adding one ".0" per
            // missing component. For 1.2 with a minimum of 4, i runs through 3 and 4.
            for (int i = components.Length + 1; i <= minNumberComponentsShown; i++) s = s + ".0";
            return s;
        }
        /// <summary>
        /// Reads or writes one component directly. An index outside 0..Length-1 throws from the
        /// array access. Writing changes this instance in place.
        /// </summary>
        public int this[int key]
        {
            get { return components[key]; }
            set { components[key] = value; }
        }
        /// <summary>
        /// Grows this instance in place to L components by adding zeros at the end, and returns the
        /// same instance for chaining. The numeric value stays the same, so 1.2 expanded to 4 is
        /// 1.2.0.0.
        /// </summary>
        public DottedNumberString Expand(int L)
        {
            int original_L = Length;
            // A smaller L is ignored rather than truncating. Reduce is the method that shortens a
            // value.
            if (L < original_L) return this;
            Array.Resize(ref components, L);
            for (int i = original_L; i < L; i++) components[i] = 0;
            return this;
        }
        /// <summary>
        /// Removes trailing zeros in place but keeps at least one component, and returns the same
        /// instance: 1.0.0 becomes 1, and 0.0 becomes 0. A missing value stays at zero components,
        /// because the loop needs at least two.
        /// </summary>
        public DottedNumberString Reduce()
        {
            int newL = Length;
            for (; (newL > 1) && (this[newL - 1] == 0); newL--) { }
            if (newL < Length) Array.Resize(ref components, newL);
            return this;
        }
        /// <summary>
        /// True when orig_s1 orders strictly before orig_s2. A missing operand compares as all
        /// zeros. A null operand makes the copy constructor throw.
        /// </summary>
        public static bool operator <(DottedNumberString orig_s1, DottedNumberString orig_s2)
        {
            // Works on copies so that padding with Expand never changes the caller's values.
            DottedNumberString s1 = new DottedNumberString(orig_s1);
            DottedNumberString s2 = new DottedNumberString(orig_s2);
            if (s1.Length < s2.Length) s1.Expand(s2.Length);
            if (s2.Length < s1.Length) s2.Expand(s1.Length);
            // The first differing component decides the result, so 1.10 < 1.9 is false because 10
            // > 9 is compared as numbers, not as text.
            for (int i = 0; i < s1.Length; i++)
            {
                if (s1.components[i] < s2.components[i])
                {
                    return true;
                }
                if (s1.components[i] > s2.components[i])
                {
                    return false;
                }
            }
            // Every component matched, for example 1.2 against 1.2.0, so the values are equal and
            // not less.
            return false;
        }
        /// <summary>
        /// Mirror image of the less-than operator: pad copies to equal length, then let the first
        /// differing component decide. The padding and the later Reduce calls touch only the local
        /// copies, so the operands stay unchanged.
        /// </summary>
        public static bool operator >(DottedNumberString orig_s1, DottedNumberString orig_s2)
        {
            DottedNumberString s1 = new DottedNumberString(orig_s1);
            DottedNumberString s2 = new DottedNumberString(orig_s2);
            bool expanded1 = false;
            bool expanded2 = false;
            if (s1.Length < s2.Length)
            {
                expanded1 = true;
                s1.Expand(s2.Length);
            }
            if (s2.Length < s1.Length)
            {
                expanded2 = true;
                s2.Expand(s1.Length);
            }
            for (int i = 0; i < s1.Length; i++)
            {
                if (s1.components[i] > s2.components[i])
                {
                    if (expanded1) s1.Reduce();
                    if (expanded2) s2.Reduce();
                    return true;  // yes -- it's greater
                }
                if (s1.components[i] < s2.components[i])
                {
                    return false;  // no, s1 is less than s2, not greater
                }
            }
            if (expanded1) s1.Reduce();
            if (expanded2) s2.Reduce();
            return false;             // no, they're equal, not greater
        }
        /// <summary>
        /// Equal when both operands are missing (null or zero components), or when both are present
        /// and match after trailing zeros are dropped. A missing value is never equal to a present
        /// one, even to 0.
        /// </summary>
        public static bool operator ==(DottedNumberString orig_s1, DottedNumberString orig_s2)
        {
            // Uses "is null" rather than == null, because inside this operator == null would call
            // the operator itself again.
            bool s1_missing = (orig_s1 is null) || (orig_s1.Length == 0);
            bool s2_missing = (orig_s2 is null) || (orig_s2.Length == 0);
            // Settles the missing cases before the copy constructor runs, since that constructor
            // would throw on null.
            if (s1_missing && s2_missing) return true;
            if (s1_missing || s2_missing) return false;
            DottedNumberString s1 = new DottedNumberString(orig_s1);
            DottedNumberString s2 = new DottedNumberString(orig_s2);
            // Trims trailing zeros on the copies so that 1.2.0 and 1.2 both become 1.2 and compare
            // equal component by component.
            s1.Reduce();
            s2.Reduce();
            if (s1.Length != s2.Length) return false;
            for (int i = 0; i < s1.Length; i++) if (s1[i] != s2[i]) return false;
            return true;
        }
        /// <summary>
        /// Gives exactly the opposite of == in every case, and handles missing values and trailing
        /// zeros the same way.
        /// </summary>
        public static bool operator !=(DottedNumberString orig_s1, DottedNumberString orig_s2)
        {
            bool s1_missing = (orig_s1 is null) || (orig_s1.Length == 0);
            bool s2_missing = (orig_s2 is null) || (orig_s2.Length == 0);
            if (s1_missing && s2_missing) return false;
            if (s1_missing || s2_missing) return true;
            DottedNumberString s1 = new DottedNumberString(orig_s1);
            DottedNumberString s2 = new DottedNumberString(orig_s2);
            s1.Reduce();
            s2.Reduce();
            if (s1.Length != s2.Length) return true;
            for (int i = 0; i < s1.Length; i++) if (s1[i] != s2[i]) return true;
            return false;
        }
        /// <summary>
        /// Combines &lt; and ==: 1.2 &lt;= 1.2.0 is true, since &lt; gives false and == gives true
        /// after trimming. Because &lt; runs first, a null operand throws there.
        /// </summary>
        public static bool operator <=(DottedNumberString orig_s1, DottedNumberString orig_s2)
        {
            return (orig_s1 < orig_s2) || (orig_s1 == orig_s2);
        }
        /// <summary>
        /// Combines &gt; and == in the same way as &lt;=, with the same order of evaluation.
        /// </summary>
        public static bool operator >=(DottedNumberString orig_s1, DottedNumberString orig_s2)
        {
            return (orig_s1 > orig_s2) || (orig_s1 == orig_s2);
        }
        /// <summary>
        /// Orders values for sorting: returns 1, -1 or 0 by the first differing component, after
        /// padding the shorter clone with zeros. So 1.2 and 1.2.0 give 0, and 1.10 sorts after 1.9.
        /// </summary>
        public int CompareTo(object dns)
        {
            DottedNumberString s1 = Clone();
            // The argument must be a DottedNumberString: another type makes the cast throw, and
            // null makes Clone fail.
            DottedNumberString s2 = ((DottedNumberString)dns).Clone();
            bool expanded1 = false;
            bool expanded2 = false;
            if (s1.Length < s2.Length) { expanded1 = true; s1.Expand(s2.Length); }
            if (s2.Length < s1.Length) { expanded2 = true; s2.Expand(s1.Length); }
            // Compares from the first component onward, so earlier components outweigh later ones:
            // 2.0 against 1.9 returns 1 at index 0.
            for (int i = 0; i < s1.Length; i++)
            {
                if (s1.components[i] > s2.components[i])
                {
                    if (expanded1) s1.Reduce();
                    if (expanded2) s2.Reduce();
                    return 1;             // yes -- s1 is greater
                }
                if (s1.components[i] < s2.components[i])
                {
                    if (expanded1) s1.Reduce();
                    if (expanded2) s2.Reduce();
                    return -1;                 // yes -- s1 is less than s2, not greater
                }
            }
            if (expanded1) s1.Reduce();
            if (expanded2) s2.Reduce();
            return 0;                 // no, they're equal
        }
        /// <summary>
        /// Delegates to object.Equals, which compares references. So two separate instances holding
        /// 1.2 are == but not Equals.
        /// </summary>
        public override bool Equals(object? obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Uses the identity-based hash from object, which matches the reference-based Equals.
        /// Dictionary and HashSet keys therefore match by instance, not by component values.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Holds only static text: a name string and an array of text lines that ends with an empty
        /// line.
        /// </summary>
        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA DottedNumberString";
            public static string[] historyLines =
            {
              "Version: 1.3.1 -- 2022-02-16",
              "  * made compatible with .NET 6",
              "  * made compatible with new QUAVIVIA naming conventions",
              "Version: 1.3 -- 2020-07-08",
              "  fix problem compare CompareTo() - it was sorting based on low-component first",
              "Version: 1.2 -- 2020-06-25",
              "  make the class IComparable by adding CompareTo()",
              "Version: 1.1 -- 2020-05-30",
              "  integerToBeAdded <= and >= comparison",
              "Version: 1 -- 2020-03-21",
              "  restart as QUAVIVIA with new history tracking and double-digit pre-defined static values (dns_00_00)",
              "  define NULL and a DottedNumberString with 0 elements as equivalent",
              "Version: 0 -- 2016-06-25",
              "  original version",
              "",
            };
        }
    }
}
