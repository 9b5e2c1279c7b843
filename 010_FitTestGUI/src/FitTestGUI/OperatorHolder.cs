/*
 * Holds one shared operator name string, starting empty, readable and writable anywhere.
 */
namespace FitTestGUI
{
    public class OperatorHolder 
    {
        public static string Operator = string.Empty;
    }
}
