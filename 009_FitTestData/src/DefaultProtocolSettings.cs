/*
 * Supplies the built-in fit test protocols as fixed CSV rows, along with a list of protocol names
 * that are each paired with a description key. Protocols hands out the rows unparsed.
 * GetNamesAndDescriptionsOfDefaultProtocols splits each name entry on its comma and trims the
 * parts. The two tables are tied only by text: the first field of every protocol row is one of the
 * names in the name table, written exactly the same way. No member here writes to either static
 * table after initialisation.
 */
using System;
using System.Collections.Generic;

namespace FitTestData
{
    #region DefaultProtocolSettings class
    //================================================================================
    /// <summary>
    /// Class providing default settings, i.e. default test protocols and their parameters.
    /// </summary>
    public class DefaultProtocolSettings
    {
        /// <summary>
        /// Returns a list of the default protocol standards. Each list element is a string
        /// array holding the protocol name and the key of its description.
        /// </summary>
        public static List<string[]> GetNamesAndDescriptionsOfDefaultProtocols()
        {
            // A new list is built on every call, so callers can add or remove entries without
            // affecting what later calls return.
            List<string[]>             namesAndDescriptions = new List<string[]>();
            string[]                   splitStrings;

            // Split the names based on delimiting commas
            foreach (string protocolNames in namesAndDescriptionsOfDefProtocols)
                {
                // Split returns a fresh array for each entry. For "OSHA 29CFR1910.134,PROT_OSHA"
                // it gives the name in element 0 and the key in element 1. A name containing a
                // comma would be cut into extra elements, so names in the table must stay
                // comma-free for the two-element shape to hold.
                splitStrings = protocolNames.Split(',');
                for (int index = 0; index < splitStrings.Length; index++)
                    {
                    // Trim strips only leading and trailing white space. The double space inside
                    // "ANSI/AIHA  Z88.10-2001" therefore survives and still matches the first
                    // field of the ANSI rows in protocols.
                    splitStrings[index] = splitStrings[index].Trim();
                    }
                // The trimmed array is stored directly, so the list order follows the name table
                // (OSHA, ANSI/AIHA, HSE, CSA), which is not the order the rows appear in
                // protocols.
                namesAndDescriptions.Add(splitStrings);
                }
            // An empty name table would simply yield an empty list rather than null.
            return namesAndDescriptions;
        }  //  end of GetNamesAndDescriptionsOfDefaultProtocols

        /// <summary>
        /// Holds the default protocols and their parameters in CSV format, one protocol per
        /// property entry.
        /// </summary>
        public static string[] Protocols
            {
            get
                {
                // Returns the shared static array itself, not a copy. Each element stays a raw CSV
                // string that the caller has to split and interpret.
                return protocols;
                }
            }

        /// <summary>
        /// Each row covers one standard and identifier pair. A row starts with the standard name,
        /// then an identifier such as 8030 or 8038_N95, then three numeric fields. After those come
        /// the exercises, in order, as name, number and True/False triplets. Empty fields fill the
        /// unused exercise slots, so the OSHA rows, which list eight exercises, carry a shorter run
        /// of empty fields than the seven-exercise rows. Every row ends with a number, a True/False
        /// flag and the word ORIGINAL. The OSHA EXT standard has only one row, for 8038_N99.
        /// </summary>
        private static string[] protocols = 
            {
            "ANSI/AIHA  Z88.10-2001,8030,4,5,11,NORMAL BREATHING,10,False,DEEP BREATHING,10,False,HEAD SIDE TO SIDE,10,False,HEAD UP AND DOWN,10,False,TALK OUT LOUD,10,False,BENDING OVER,10,False,NORMAL BREATHING,10,False,,,,,,,,,,,,,,,,12,False,ORIGINAL",
            "ANSI/AIHA  Z88.10-2001,8038_N95,4,5,11,NORMAL BREATHING,40,False,DEEP BREATHING,40,False,HEAD SIDE TO SIDE,40,False,HEAD UP AND DOWN,40,False,TALK OUT LOUD,40,False,BENDING OVER,40,False,NORMAL BREATHING,40,False,,,,,,,,,,,,,,,,12,False,ORIGINAL",
            "ANSI/AIHA  Z88.10-2001,8038_N99,4,5,15,NORMAL BREATHING,10,False,DEEP BREATHING,10,False,HEAD SIDE TO SIDE,10,False,HEAD UP AND DOWN,10,False,TALK OUT LOUD,10,False,BENDING OVER,10,False,NORMAL BREATHING,10,False,,,,,,,,,,,,,,,,12,False,ORIGINAL",
            "ANSI/AIHA  Z88.10-2001,8020,4,5,11,NORMAL BREATHING,10,False,DEEP BREATHING,10,False,HEAD SIDE TO SIDE,10,False,HEAD UP AND DOWN,10,False,TALK OUT LOUD,10,False,BENDING OVER,10,False,NORMAL BREATHING,10,False,,,,,,,,,,,,,,,,12,False,ORIGINAL",
            "ANSI/AIHA  Z88.10-2001,8028,6,15,15,NORMAL BREATHING,50,False,DEEP BREATHING,50,False,HEAD SIDE TO SIDE,50,False,HEAD UP AND DOWN,50,False,TALK OUT LOUD,50,False,BENDING OVER,50,False,NORMAL BREATHING,50,False,,,,,,,,,,,,,,,,12,False,ORIGINAL",
            "ANSI/AIHA  Z88.10-2001,8020M,4,5,11,NORMAL BREATHING,10,False,DEEP BREATHING,10,False,HEAD SIDE TO SIDE,10,False,HEAD UP AND DOWN,10,False,TALK OUT LOUD,10,False,BENDING OVER,10,False,NORMAL BREATHING,10,False,,,,,,,,,,,,,,,,12,False,ORIGINAL",
            "CSA Z94.4-2011,8030,4,5,11,NORMAL BREATHING,10,False,DEEP BREATHING,10,False,TURN HEAD SIDE TO SIDE,10,False,NOD HEAD UP AND DOWN,10,False,TALK OUT LOUD,10,False,BENDING OVER,10,False,NORMAL BREATHING,10,False,,,,,,,,,,,,,,,,24,False,ORIGINAL",
            "CSA Z94.4-2011,8038_N95,4,5,11,NORMAL BREATHING,40,False,DEEP BREATHING,40,False,TURN HEAD SIDE TO SIDE,40,False,NOD HEAD UP AND DOWN,40,False,TALK OUT LOUD,40,False,BENDING OVER,40,False,NORMAL BREATHING,40,False,,,,,,,,,,,,,,,,24,False,ORIGINAL",
            "CSA Z94.4-2011,8038_N99,4,5,15,NORMAL BREATHING,10,False,DEEP BREATHING,10,False,TURN HEAD SIDE TO SIDE,10,False,NOD HEAD UP AND DOWN,10,False,TALK OUT LOUD,10,False,BENDING OVER,10,False,NORMAL BREATHING,10,False,,,,,,,,,,,,,,,,24,False,ORIGINAL",
            "CSA Z94.4-2011,8020,4,5,11,NORMAL BREATHING,10,False,DEEP BREATHING,10,False,TURN HEAD SIDE TO SIDE,10,False,NOD HEAD UP AND DOWN,10,False,TALK OUT LOUD,10,False,BENDING OVER,10,False,NORMAL BREATHING,10,False,,,,,,,,,,,,,,,,24,False,ORIGINAL",
            "CSA Z94.4-2011,8028,6,15,15,NORMAL BREATHING,50,False,DEEP BREATHING,50,False,TURN HEAD SIDE TO SIDE,50,False,NOD HEAD UP AND DOWN,50,False,TALK OUT LOUD,50,False,BENDING OVER,50,False,NORMAL BREATHING,50,False,,,,,,,,,,,,,,,,24,False,ORIGINAL",
            "CSA Z94.4-2011,8020M,4,5,11,NORMAL BREATHING,10,False,DEEP BREATHING,10,False,TURN HEAD SIDE TO SIDE,10,False,NOD HEAD UP AND DOWN,10,False,TALK OUT LOUD,10,False,BENDING OVER,10,False,NORMAL BREATHING,10,False,,,,,,,,,,,,,,,,24,False,ORIGINAL",
            "HSE 282/28 (UK ONLY),8030,4,5,11,NORMAL BREATHING,60,False,DEEP BREATHING,60,False,HEAD SIDE TO SIDE,60,False,HEAD UP AND DOWN,60,False,TALK OUT LOUD,60,False,BENDING OVER,60,False,NORMAL BREATHING,60,False,,,,,,,,,,,,,,,,12,True,ORIGINAL",
            "HSE 282/28 (UK ONLY),8038_N95,4,5,11,NORMAL BREATHING,60,False,DEEP BREATHING,60,False,HEAD SIDE TO SIDE,60,False,HEAD UP AND DOWN,60,False,TALK OUT LOUD,60,False,BENDING OVER,60,False,NORMAL BREATHING,60,False,,,,,,,,,,,,,,,,12,True,ORIGINAL",
            "HSE 282/28 (UK ONLY),8038_N99,4,5,15,NORMAL BREATHING,60,False,DEEP BREATHING,60,False,HEAD SIDE TO SIDE,60,False,HEAD UP AND DOWN,60,False,TALK OUT LOUD,60,False,BENDING OVER,60,False,NORMAL BREATHING,60,False,,,,,,,,,,,,,,,,12,True,ORIGINAL",
            "HSE 282/28 (UK ONLY),8020,4,5,11,NORMAL BREATHING,60,False,DEEP BREATHING,60,False,HEAD SIDE TO SIDE,60,False,HEAD UP AND DOWN,60,False,TALK OUT LOUD,60,False,BENDING OVER,60,False,NORMAL BREATHING,60,False,,,,,,,,,,,,,,,,12,True,ORIGINAL",
            "HSE 282/28 (UK ONLY),8028,6,15,15,NORMAL BREATHING,60,False,DEEP BREATHING,60,False,HEAD SIDE TO SIDE,60,False,HEAD UP AND DOWN,60,False,TALK OUT LOUD,60,False,BENDING OVER,60,False,NORMAL BREATHING,60,False,,,,,,,,,,,,,,,,12,True,ORIGINAL",
            "HSE 282/28 (UK ONLY),8020M,4,5,11,NORMAL BREATHING,60,False,DEEP BREATHING,60,False,HEAD SIDE TO SIDE,60,False,HEAD UP AND DOWN,60,False,TALK OUT LOUD,60,False,BENDING OVER,60,False,NORMAL BREATHING,60,False,,,,,,,,,,,,,,,,12,True,ORIGINAL",
            "OSHA 29CFR1910.134,8030,4,5,11,NORMAL BREATHING,40,False,DEEP BREATHING,40,False,HEAD SIDE TO SIDE,40,False,HEAD UP AND DOWN,40,False,TALKING,40,False,GRIMACE,15,True,BENDING OVER,40,False,NORMAL BREATHING,40,False,,,,,,,,,,,,,12,False,ORIGINAL",
            "OSHA 29CFR1910.134,8038_N95,4,5,11,NORMAL BREATHING,40,False,DEEP BREATHING,40,False,HEAD SIDE TO SIDE,40,False,HEAD UP AND DOWN,40,False,TALKING,40,False,GRIMACE,15,True,BENDING OVER,40,False,NORMAL BREATHING,40,False,,,,,,,,,,,,,12,False,ORIGINAL",
            "OSHA 29CFR1910.134,8038_N99,4,5,15,NORMAL BREATHING,40,False,DEEP BREATHING,40,False,HEAD SIDE TO SIDE,40,False,HEAD UP AND DOWN,40,False,TALKING,40,False,GRIMACE,15,True,BENDING OVER,40,False,NORMAL BREATHING,40,False,,,,,,,,,,,,,12,False,ORIGINAL",
            "OSHA 29CFR1910.134,8020,4,5,11,NORMAL BREATHING,40,False,DEEP BREATHING,40,False,HEAD SIDE TO SIDE,40,False,HEAD UP AND DOWN,40,False,TALKING,40,False,GRIMACE,15,True,BENDING OVER,40,False,NORMAL BREATHING,40,False,,,,,,,,,,,,,12,False,ORIGINAL",
            "OSHA 29CFR1910.134,8028,6,15,15,NORMAL BREATHING,50,False,DEEP BREATHING,50,False,HEAD SIDE TO SIDE,50,False,HEAD UP AND DOWN,50,False,TALKING,50,False,GRIMACE,22,True,BENDING OVER,50,False,NORMAL BREATHING,50,False,,,,,,,,,,,,,12,False,ORIGINAL",
            "OSHA 29CFR1910.134,8020M,4,5,11,NORMAL BREATHING,40,False,DEEP BREATHING,40,False,HEAD SIDE TO SIDE,40,False,HEAD UP AND DOWN,40,False,TALKING,40,False,GRIMACE,15,True,BENDING OVER,40,False,NORMAL BREATHING,40,False,,,,,,,,,,,,,12,False,ORIGINAL",
            "OSHA 29CFR1910.134 EXT,8038_N99,6,10,15,NORMAL BREATHING,40,False,DEEP BREATHING,40,False,HEAD SIDE TO SIDE,40,False,HEAD UP AND DOWN,40,False,TALKING,40,False,GRIMACE,15,True,BENDING OVER,40,False,NORMAL BREATHING,40,False,,,,,,,,,,,,,12,False,ORIGINAL"
            };

        /// <summary>
        /// Each entry is "name,key" with exactly one comma, which the split above relies on to
        /// produce two-element arrays. The second part is a key for the description, not the
        /// description text. Every standard named here appears as the first field of rows in
        /// protocols, and a new standard needs an entry in both tables.
        /// </summary>
        private static string[] namesAndDescriptionsOfDefProtocols = 
            {  
            "OSHA 29CFR1910.134,PROT_OSHA",
            "ANSI/AIHA  Z88.10-2001,PROT_ANSI",
            "HSE 282/28 (UK ONLY),PROT_HSE",
            "CSA Z94.4-2011,PROT_CSA"
            };

    }
    #endregion    // DefaultProtocolSettings class
    //================================================================================

}    // end of namespace FitTestData
