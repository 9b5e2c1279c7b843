/*
 * Carries eight independent boolean flags as event data, each a read-write property backed by its
 * own private field. Any flag a constructor leaves unset keeps the field default of false.
 */
using System;

namespace PortaCountEmulator
{
    class PortaCountEmulatorConsoleCommandEventArgs : EventArgs
    {
        //Public members
        public bool DataError { get { return dataError; } set { dataError = value; } }

        /// <summary>
        /// Nothing ties GoodFit to PoorFit, so both may be true or both false at once.
        /// </summary>
        public bool GoodFit { get { return goodFit; } set { goodFit = value; } }
        public bool PoorFit { get { return poorFit; } set { poorFit = value; } }
        public bool LowAlcohol { get { return lowAlcohol; } set { lowAlcohol = value; } }
        public bool PerfectFF { get { return perfectFF; } set { perfectFF = value; } }
        public bool FFUnachievable { get { return ffUnachievable; } set { ffUnachievable = value; } }
        public bool LowAmbient { get { return lowAmbient; } set { lowAmbient = value; } }
        public bool HighAmbient { get { return highAmbient; } set { highAmbient = value; } }

        //Private members
        private bool lowAlcohol, perfectFF, ffUnachievable, lowAmbient, highAmbient, poorFit, goodFit, dataError;        

        //Constructor
        public PortaCountEmulatorConsoleCommandEventArgs()
        {
            // goodFit and poorFit are not assigned here but still start false; FFUnachievable goes
            // through its property setter.
            lowAlcohol = false; perfectFF = false; FFUnachievable = false; lowAmbient = false; highAmbient = false; dataError = false;
        }
        /// <summary>
        /// Sets five flags; goodFit, poorFit and dataError stay false until set through their
        /// properties.
        /// </summary>
        public PortaCountEmulatorConsoleCommandEventArgs (bool lowAlcohol, bool perfectFF, bool FFUnachievable, bool lowAmbient, bool highAmbient)
{
 // Each parameter shadows a field name, so this. is required; this.FFUnachievable binds to the
 // property, whose setter writes ffUnachievable.
 this.lowAlcohol = lowAlcohol; this.perfectFF = perfectFF; this.FFUnachievable = FFUnachievable; this.lowAmbient = lowAmbient; this.highAmbient = highAmbient;
}
    }
}
