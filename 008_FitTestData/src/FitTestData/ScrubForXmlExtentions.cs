/*
 * Replaces &, > and < with +, ) and ( in strings. The counting overload also adds one per input
 * string it changed.
 */
namespace FitTestData
{
    public static class ScrubForXmlExtentions
    {
        public static string ScrubForXml(this string input)
        {
            string scrubbed = input.Replace('&', '+').Replace('>', ')').Replace('<', '(');
            return scrubbed;
        }

        public static string ScrubForXml(this string input, ref int scrubCounter)
        {
            string scrubbed = ScrubForXml(input);
            if (scrubbed != input)
            {
                scrubCounter = scrubCounter + 1;
            }
            return scrubbed;
        }
    }
}
