/*
 * Contract for one connected instrument: read-only identity and capability properties, two status
 * events for daily checks and fit tests, and methods that drive daily checks, fit tests and
 * real-time counting, plus pump, lock and runtime queries.
 */
using System;

namespace PortaCountIF
{
    public interface IPortaCount
    {
        // Methods and data
        #region Properties
        String FirmwareVersion { get;}
        bool IsConnected{ get;}
        String Model{ get;}
        String N95ModelNumber { get;}
        String N99ModelNumber { get; }
        String SN{ get;}
        bool SupportsN95{ get;}
        bool SupportsN99{ get;}
        bool TestIsRunning { get; }
        /// <summary>
        /// This is the only property callers can set; all the others are read-only.
        /// </summary>
        int UnitNumber { get; set; }
        #endregion

        #region Events
        /// <summary>
        /// Daily check and fit test status is reported through these events, while the start
        /// methods return only a bool.
        /// </summary>
        event EventHandler<DailyCheckStatusChangedEventArgs> dcStatusChanged;
        event EventHandler<FitTestStatusEventArgs> ftStatusChanged;
        #endregion
        
        #region Methods
        bool StartDailyCheck(bool n95Enable, bool valveCheckEnable, int particleLimit, int zeroLimit, int maxFFLimit, decimal minFFLowLimit, decimal minFFHighLimit, decimal classifierLimit);
        void StopDailyCheck();
        void ContinueDailyCheck();
        void PauseDailyCheck(bool flag);
        void RetryDailyCheck();
        void KillDailyCheck();

        bool InitiateFitTest( FitTestData.ProtocolRecord protocol, FitTestData.FitTestDataRecord ID );
        bool StartFitTest( FitTestData.FitTestDataRecord ID, Boolean endOnFitFactorUnachievable );
        void StopFitTest();
        /// <summary>
        /// This overload also takes a flag for setting an abort; the overload above takes none.
        /// </summary>
        void StopFitTest(bool setAbortFlag);

        bool StartRealtimeCount(bool N95Enabled, bool CountMode);
        void StopRealtimeCount();

        RTStatus ReadRealtimeStatus();
        string GetLockState();
        int CheckRuntime();
        bool CPC_PumpEnable(bool enablePump);
        bool LockUnit(bool enableLock);
        #endregion
    }
}
