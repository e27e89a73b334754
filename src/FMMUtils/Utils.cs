/*
 * Static helpers: inclusive range checks, joining strings from indexed pieces, a reversible
 * character XOR, and reading an enum member's Description attribute.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;

namespace lite.iscoutfmm2017.dalleno.FMMUtils
{
    public static class Utils
    {
        /// <summary>
        /// Shared and mutable; EncryptDecrypt only restores its own output when this value is the
        /// same for both calls.
        /// </summary>
        public static int key = 129;
   
        /// <summary>
        /// Checks only the lower bound, inclusive; no end date is tested.
        /// </summary>
        public static bool IsBetweenDates(this DateTime dt, DateTime start)
        {
            return (dt >= start);
        }

        /// <summary>
        /// Inclusive at both ends; when from exceeds to, every value gives false.
        /// </summary>
        public static bool IsBetweenInt(this int iValue, int from, int to)
        {
            return (iValue >= from && iValue <= to);
        }
        public static bool IsBetweenShort(this Int16 iValue, Int16 from, Int16 to)
        {
            return (iValue >= from && iValue <= to);
        }
        /// <summary>
        /// Joins element entries in the order segment lists their indices: element {"a","b","c"}
        /// with segment {2,0,2} gives "cac". An index outside element throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static string Unify(string[] element, int[] segment)
        {
            string e = string.Empty;
            foreach (int i in segment)
            {

                e = e + element[i];
            }
            return e;
        }

        /// <summary>
        /// XORs each character with key, so a second call restores the input: with key 129, 'A'
        /// (65) becomes 192, and 192 becomes 65 again.
        /// </summary>
        public static string EncryptDecrypt(string textToEncrypt)
        {
            StringBuilder inSb = new StringBuilder(textToEncrypt);
            StringBuilder outSb = new StringBuilder(textToEncrypt.Length);
            char c;
            for (int i = 0; i < textToEncrypt.Length; i++)
            {
                c = inSb[i];
                c = (char)(c ^ key);
                outSb.Append(c);
            }
            return outSb.ToString();
        }


        /// <summary>
        /// Looks up the member named by ToString. A combined flags value or an undefined number
        /// matches no member, so it falls back to ToString.
        /// </summary>
        public static string GetDescription(Enum en)
        {
            var memberInfo = en.GetType().GetMember(en.ToString());

            if (memberInfo != null && memberInfo.Length > 0)
            {
                var attributes = memberInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attributes != null && attributes.Length > 0)
                    return ((DescriptionAttribute)attributes[0]).Description;
            }

            return en.ToString();
        }
    }
}
