/*
 * Holds one instrument's settings and status. A set of constants gives the allowed range and the
 * factory default for each timing and threshold setting, and a mutable store of instrument state
 * is read and written through Get/Set pairs. The setters store what they are given without
 * checking it against the MIN_/MAX_ constants, so callers must keep values in range themselves.
 * TY_DATE_YEAR is a small mutable month/year holder, used here for the last-service date.
 */
using System;

namespace FTDriverModule_8020M
{
    public class PC8020MProperties {
        /// <summary>
        /// Exceeds MAX_NUM_OF_EX by one: it sizes the mask sample time array, so an exercise number
        /// of 12 can still be used directly as an index.
        /// </summary>
        public const int MAX_EXERCISE_NUM = 13;

        /// <summary>
        /// Each MIN/MAX pair below bounds a setting, and each FAC_DEFAULT value, including its _N95
        /// variant, lies inside its pair (for example FAC_DEFAULT_MST 40 and FAC_DEFAULT_MST_N95 50
        /// both fall within 10 to 99); nothing in this class clamps to them.
        /// </summary>
        public const int MIN_NUM_OF_EX = 1;
        public const int MAX_NUM_OF_EX = 12;
        public const int FAC_DEFAULT_NUM_OF_EX = 6;

        public const int MIN_MASK_SAMPTIME = 10;
        public const int MAX_MASK_SAMPTIME = 99;
        public const int FAC_DEFAULT_MST = 40;
        public const int FAC_DEFAULT_MST_N95 = 50;

        public const int MIN_AMBIENT_PURGETIME = 4;
        public const int MAX_AMBIENT_PURGETIME = 25;
        public const int FAC_DEFAULT_APT = 4;
        public const int FAC_DEFAULT_APT_N95 = 6;

        public const int MIN_AMBIENT_SAMPTIME = 5;
        public const int MAX_AMBIENT_SAMPTIME = 99;
        public const int FAC_DEFAULT_AST = 5;
        public const int FAC_DEFAULT_AST_N95 = 15;

        public const int MIN_MASK_PURGETIME = 11;
        public const int MAX_MASK_PURGETIME = 25;
        public const int FAC_DEFAULT_MPT = 11;
        public const int FAC_DEFAULT_MPT_N95 = 15;

        public const int MIN_FF_PASSLVL = 1;
        public const int MAX_FF_PASSLVL = 64000;

        /// <summary>
        /// Location indexes 0 to 11 match the TOTAL_FFPL_LOCS (12) slots of m_fitFactorPassLvls.
        /// </summary>
        public const int MIN_FFPL_LOC = 0;
        public const int MAX_FFPL_LOC = 11;

        public const float MIN_CONC = 0;
        public const float MAX_CONC = 1000000;

        /// <summary>
        /// Display limits are separate from the accepted input ranges above, so a displayed fit
        /// factor can reach 999999.9 even though a pass level is capped at 64000.
        /// </summary>
        public const float MIN_DISP_FF = 0;
        public const float MAX_DISP_FF = 999999.9f;
        public const float MIN_DISP_OVFF = 0;
        public const float MAX_DISP_OVFF = 999999.9f;
        public const int MIN_DISP_FF_PASSLVL = 0;
        public const int MAX_DISP_FF_PASSLVL = 999999;

        public const uint TOTAL_FFPL_LOCS = 12;

        public const int MIN_BEEP_RANGE = 1;
        public const int MAX_BEEP_RANGE = 99;


        public const bool INTERNAL = false;
        public const bool EXTERNAL = true;

        public  const float CONC_FACTOR = 1.67f;


        public const float MIN_N95_PC_FF = 70;

        public const int MIN_N95_ZC_FF = 1;
        public const float MAX_N95_FF_DEF = 200;

        public const float MIN_N95_VC_MINFF = 0.5f;
        public const float MAX_N95_VC_MINFF = 1.2f;

        public enum TY_PC_TYPE { COMMERCIAL, MILITARY};

        public const int REQST_SET_LEN = 372;
        /// <summary>
        /// SetSerialNumber does not check the stored string against this length.
        /// </summary>
        public const int SERIAL_NUM_LEN = 11;

        /// <summary>
        /// Backing fields start at the language defaults (false, 0, null) until a setter runs, so
        /// GetSerialNumber returns null before SetSerialNumber is called.
        /// </summary>
        bool m_batteryStatus;
        bool m_pulseStatus;
        bool m_N95CompAttached;
        bool m_control;
        bool m_valveStatus;
        bool m_autoDataXmit;
        uint m_ambientPurgeTime;
        uint m_ambientSampleTime;
        uint m_maskPurgeTime;
        string m_serialNumber;
        int m_runTimeSinceLastService;
        uint m_exerciseNum;
        bool m_displayStatus;
        /// <summary>
        /// Sized by MAX_EXERCISE_NUM (13); indexed directly by exercise number, so
        /// valid indexes are 0 to 12 and anything else throws IndexOutOfRangeException.
        /// </summary>
        uint[] m_maskSampleTime = new uint[MAX_EXERCISE_NUM];
        /// <summary>
        /// Indexed directly by location, so only 0 to 11 are valid; any other index throws
        /// IndexOutOfRangeException.
        /// </summary>
        uint[] m_fitFactorPassLvls = new uint[TOTAL_FFPL_LOCS];
        TY_PC_TYPE m_portaCountType;
        /// <summary>
        /// Created once with the object and then mutated in place by the month and year setters,
        /// never replaced.
        /// </summary>
        TY_DATE_YEAR m_dateLastServiced = new TY_DATE_YEAR();

        public uint m_ModelNumber;

        public PC8020MProperties()
        {
       }

        public bool GetBatteryStatus() {
            return m_batteryStatus;
        }


        /// <summary>
        /// Each Boolean-returning setter here stores its argument and returns true unconditionally,
        /// so its result carries no success information.
        /// </summary>
        public bool SetBatteryStatus(Boolean  bs){
            m_batteryStatus = bs;
            return true;
        }

        /// <summary>
        /// Reads and writes the same field as its paired setter, m_pulseStatus, under the alcohol
        /// level name.
        /// </summary>
        public Boolean GetAlcoholLevelStatus() {
            return m_pulseStatus;
        }


        public Boolean SetAlcoholLevelStatus(Boolean ps) {
            m_pulseStatus = ps;
            return true;
        }


        public Boolean GetN95CompAttached() {
            return false;
        }

        public Boolean SetN95CompAttached(Boolean na) {
            m_N95CompAttached = na;
            return true;
        }


        public Boolean GetControl() {
            return m_control;
        }


        public void SetControl(Boolean c) {
            m_control = c;
        }

        public Boolean GetValveStatus() {
            return m_valveStatus;
        }

        public Boolean SwitchValve_ON() {
            return true;
        }

        public Boolean SwitchValve_OFF() {
            return true;
        }

        public Boolean GetAutoDataXmit() {
            return m_autoDataXmit;
        }

        public Boolean SetAutoDataXmit(Boolean adx) {
            m_autoDataXmit = adx;
            return true;
        }

        public Boolean SetAmbientPurgeTime(uint apt) {
            m_ambientPurgeTime = apt;
            return true;
        }

        public Boolean SetAmbientSampleTime(uint ast) {
            m_ambientSampleTime = ast;
            return true;
        }

        public uint GetMaskPurgeTime() {
            return m_maskPurgeTime;
        }

        public Boolean SetMaskPurgeTime(uint mpt) {
            m_maskPurgeTime = mpt;
            return true;
        }

        /// <summary>
        /// No bounds check; an exerciseNum outside 0 to 12 throws rather than returning a default.
        /// </summary>
        public uint GetMaskSampleTime(int exerciseNum) {
            return m_maskSampleTime[exerciseNum];
        }

        public Boolean SetMaskSampleTime(int exerciseNum, uint mst) {
            m_maskSampleTime[exerciseNum] = mst;
            return true;
        }

        public uint GetFitFactorPassLvls(int location) {
            return m_fitFactorPassLvls[location];
        }

        /// <summary>
        /// Same direct indexing as the getter, so an invalid location throws before anything is
        /// stored.
        /// </summary>
        public Boolean SetFitFactorPassLvls(int location, uint ffpl) {

            m_fitFactorPassLvls[location] = ffpl;
            return true;
        }

        public string GetSerialNumber()
        {
            return m_serialNumber;
        }

        public Boolean SetSerialNumber(string sn)
        {
            m_serialNumber = sn;
            return true;
        }

        public void SetPortaCountType(string sn) {

            m_portaCountType = TY_PC_TYPE.COMMERCIAL;

        }

        public int GetRunTimeSinceLastService() {
            return m_runTimeSinceLastService;
        }

        public Boolean SetRunTimeSinceLastService(int t) {
            m_runTimeSinceLastService = t;
            return true;
        }

        /// <summary>
        /// Returns the stored instance itself, not a copy, so a caller that changes Month or Year
        /// on the result changes this object's service date.
        /// </summary>
        public TY_DATE_YEAR GetDateLastServiced() {
            return m_dateLastServiced;
        }

        /// <summary>
        /// Any int is accepted as the month; there is no 1 to 12 check.
        /// </summary>
        public Boolean SetDateLastServiced_month(int m) {
            m_dateLastServiced.Month = m;
            return true;
        } 

        public Boolean SetDateLastServiced_year(int y) {
            m_dateLastServiced.Year = y;
            return true;
        }

        public uint GetExerciseNum()
        {
            return m_exerciseNum;
        }

        public Boolean SetExerciseNum(uint e)
        {
            m_exerciseNum = e;
            return true;
        }

        public bool GetDisplayStatus()
        {
            return m_displayStatus;
        }

        public bool SetDisplayStatus(bool ds)
        {
            m_displayStatus = ds;
            return true;
        }
 
        void TerminateTest() {
        }
    }

    /// <summary>
    /// Mutable month/year pair whose fields start non-zero (month 1), so an unset service date
    /// still reads as a real month and year.
    /// </summary>
    public class TY_DATE_YEAR {
        int month = 1;
        int year = 1990;

        public int Month
        {
            get { return month; }
            set { month = value; }
        }

        public int Year
        {
            get { return year; }
            set { year = value; }
        }
    }
}
