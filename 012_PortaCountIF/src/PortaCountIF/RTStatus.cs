/*
 * Holds one realtime reading: message, status, fit factor, ambient and mask concentrations, and
 * three flags.
 */
namespace PortaCountIF
{
    public class RTStatus
    {
	    public string Message;
	    public double FitFactor;
	    public string Status;
	    public double AmbientConcentration;
	    public double MaskConcentration;
	    public bool N95Enable;
		public bool LowAlcoholWarning;
	    public bool CountMode;
    }
}
