/*
 * Plain data holders for instrument results. DailyCheckStatus carries a daily check's pass flags,
 * counts and concentrations as strings, and FitTestStatus carries an overall fit test snapshot
 * plus a fixed set of per-exercise records. Two EventArgs wrappers pass one of each to event
 * subscribers. FitTestStatus can also render itself as one row of tab-separated text, or as the
 * matching header row.
 */
using System;
using System.Text;

namespace PortaCountIF
{
    public class DailyCheckStatus
    {
        public int UnitNumber;
        public int TestStatus;
        public int TestProgress;

        /// <summary>
        /// Every result is held as text; the defaults read as not passed, zero values and a
        /// ten-second total.
        /// </summary>
        public string m_Status = "DONE";
        public string m_ParticlePass = "false";
        public string m_ZeroPass = "false";
        public string m_MAXFFPass = "false";
        public string m_ClassifierPass = "false";
        public string m_TotalSeconds = "10";
        public string m_Seconds = "0";
        public string m_Done = "false";

        public string LowAlcoholWarning = "false";
        public string m_ParticleCount = "0";
        public string m_ZeroCount = "0";
        public string m_MaxFitFactor = "0";
        public string m_ClassifierRatio = "0";
        public string m_AmbientConcentration = "0";
        public string m_MaskConcentration = "0";
        public string m_SN = "0";
        public string m_IP = "0";

        /// <summary>
        /// Only the three numeric fields are set here; the string results keep their defaults until
        /// assigned.
        /// </summary>
        public DailyCheckStatus(int unitNumber, int status, int progress)
        {
            UnitNumber = unitNumber;
            TestStatus = status;
            TestProgress = progress;
        }
    }

    public class DailyCheckStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Set once by the constructor and exposed read-only.
        /// </summary>
        DailyCheckStatus dailyCheckStatus = null;

        public DailyCheckStatus DailyCheckStatus
        {
            get { return dailyCheckStatus; }
        }

        public DailyCheckStatusChangedEventArgs(DailyCheckStatus dailyCheckStatus)
        {
            this.dailyCheckStatus = dailyCheckStatus;
        }
    }

    public class FTExStatus
    {
        public string Status = "";
        public string Name = "";
        public string FitFactor = "0";
        /// <summary>
        /// Exclude defaults to a single space, not an empty string.
        /// </summary>
        public string Exclude = " ";
        public FTExStatus() { }
    }

    public class FitTestStatus
    {
        /// <summary>
        /// Fixes the length of ExerciseStatus and the number of per-exercise column groups in
        /// ToTabDelimitedString.
        /// </summary>
        const int numberOfExercises = 12;

        public int UnitNumber;
        public bool TestPassed;
        public int TestProgress;

        public string serialNumber = "0";
        public string ipAddress = "0";
        
        //fitTestStatus block
        public string newData = " ";
        public string fitTestName = "";
        public string fitTestOverallStatus = "";
        public string fitTestOverallFitFactor = "0";
        public string fitTestAmbConcStatus = "0";
        public string fitTestAmbConc = "0";
        public string fitTestMaskConc_Status = " ";
        public string fitTestMaskConc = "0";
        public string fitTestStatus = " ";
        public string fitTestProgressPercent = "0";
        public bool fitTestDoneFlag = false;
        public bool lowAlcoholWarning = false;
        public bool lowParticleWarning = false;
        public bool terminateOverallFF = false;
        public bool terminateExerciseFail = false;
        public string fitTestFFPassLevel = "0";
        public string fitTestExerciseNumberEx = "0";
        public string fitTestSeconds = "0";
        public string fitTestTotalSeconds = "10";
        public string fitTestError = "UNSET";
        public string fitTestExersizeNumber = "0";
        //ExerciseStatus block
        public FTExStatus[] ExerciseStatus = new FTExStatus[numberOfExercises];

        public FitTestStatus(int unitNumber, int status, int progress)
        {
            UnitNumber = unitNumber;
            TestPassed = false;
            TestProgress = progress;

            for (int i = 0; i < numberOfExercises; i++)
                ExerciseStatus[i] = new FTExStatus();
        }

        /// <summary>
        /// Returns the header when header is true and the values otherwise, with columns in the
        /// same order: 24 fixed fields, then four per exercise, for 72 columns in all. Every column
        /// is followed by a tab, including the last, and no line break is added. Booleans print as
        /// True or False.
        /// </summary>
        public string ToTabDelimitedString(bool header)
        {
            StringBuilder sb = new StringBuilder();

            if (header)
            {
                sb.Append("unit\tpassed\tprogress\tsn\tipAddr\t");
                sb.Append("newData\tfitTestName\tfitTestOverallStatus\tfitTestOverallFitFactor\t");
                sb.Append("fitTestAmbConcStatus\tfitTestAmbConc\tfitTestMaskConc_Status\tfitTestMaskConc\t");
                sb.Append("fitTestStatus\tfitTestProgressPercent\tfitTestFFPassLevel\tfitTestExerciseNumberEx\t");
                sb.Append("fitTestSeconds\tfitTestTotalSeconds\tfitTestDoneFlag\t");
                sb.Append("lowAlcoholWarning\tlowParticleWarning\tfitTestError\tfitTestExersizeNumber\t");

                // Exercise columns are labelled Ex1 to Ex12 while the array index runs from 0 to
                // 11.
                for (int i = 0; i < numberOfExercises; i++)
                    sb.AppendFormat("Ex{0} Status\tEx{0} Name\tEx{0} FitFactor\tEx{0} Excl.\t", i+1);
            }
            else
            {
                sb.AppendFormat("{0}\t{1}\t{2}\t{3}\t{4}\t", UnitNumber, TestPassed, TestProgress, serialNumber, ipAddress);
                sb.AppendFormat("{0}\t{1}\t{2}\t{3}\t", newData, fitTestName, fitTestOverallStatus, fitTestOverallFitFactor);
                sb.AppendFormat("{0}\t{1}\t{2}\t{3}\t", fitTestAmbConcStatus, fitTestAmbConc, fitTestMaskConc_Status, fitTestMaskConc);
                sb.AppendFormat("{0}\t{1}\t{2}\t{3}\t", fitTestStatus, fitTestProgressPercent, fitTestFFPassLevel, fitTestExerciseNumberEx);
                sb.AppendFormat("{0}\t{1}\t{2}\t", fitTestSeconds, fitTestTotalSeconds, fitTestDoneFlag);
                sb.AppendFormat("{0}\t{1}\t{2}\t{3}\t", lowAlcoholWarning, lowParticleWarning, fitTestError, fitTestExersizeNumber);

                for (int i = 0; i < numberOfExercises; i++)
                    sb.AppendFormat("{0}\t{1}\t{2}\t{3}\t", 
                        ExerciseStatus[i].Status,
                        ExerciseStatus[i].Name,
                        ExerciseStatus[i].FitFactor,
                        ExerciseStatus[i].Exclude);
            }
            return sb.ToString();
        }
    }

    public class FitTestStatusEventArgs : EventArgs
    {
        /// <summary>
        /// Set once by the constructor and exposed read-only.
        /// </summary>
        FitTestStatus fitTestStatus = null;

        public FitTestStatus FitTestStatus
        {
            get { return fitTestStatus; }
        }

        public FitTestStatusEventArgs(FitTestStatus fitTestStatus)
        {
            this.fitTestStatus = fitTestStatus;
        }
    }
}
