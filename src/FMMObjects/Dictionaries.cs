/*
 * Static lookup tables that map byte codes from records to display text. Keys are not contiguous;
 * PeopleRoles, for instance, jumps from 3 to 16. Indexing with an absent code therefore throws
 * KeyNotFoundException, while TryGetValue returns false.
 */
using System.Collections.Generic;
using System.Reflection;

namespace lite.iscoutfmm2017.dalleno.FMMObjects
{
    public class Dictionaries
    {
        /// <summary>
        /// These fields are static and not readonly, so any change to a table is seen by every
        /// caller.
        /// </summary>
        public static Dictionary<byte, string> PeopleRoles = new Dictionary<byte, string>
        {
            { 0, "Unemployed" },
            { 1, "Player" },
            { 2, "Coach" },
            { 3, "Player Coach" },
            { 16, "Manager" },
            { 17, "Player Manager" },
            { 20, "Assistant Manager" }
        };

        /// <summary>
        /// Holds only the four non-player codes from PeopleRoles, with the same text.
        /// </summary>
        public static Dictionary<byte, string> AddStaffRoles = new Dictionary<byte, string>
        {
            { 0, "Unemployed" },
            { 2, "Coach" },
            { 16, "Manager" },
            { 20, "Assistant Manager" }
        };

        [Obfuscation]
        public static Dictionary<byte, string> CoachRoles = new Dictionary<byte, string>
        {
            { 1, "General" },
            { 2, "Defensive" },
            { 3, "Attacking" },
            { 4, "Motivation" },
            { 5, "Goalkeeper" },
            { 6, "Youth" },
            { 7, "Fitness" },
            { 8, "Unknown" }
        };
        public static Dictionary<byte, string> CoachBadge = new Dictionary<byte, string>
        {
            { 1, "Bronze" },
            { 2, "Silver" },
            { 3, "Gold" }
        };
        public static Dictionary<byte, string> CoachAptitude = new Dictionary<byte, string>
        {
            { 1, "Poor" },
            { 2, "Normal" },
            { 3, "Natural" }
        };
    }
}
