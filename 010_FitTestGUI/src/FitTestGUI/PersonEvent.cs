/*
 * Defines event-argument classes that carry values for GUI events, plus a struct holding global
 * option values. One class carries a unit number with its ready status, one a selected mask, and
 * one a person record with a flag. Two "request" classes are built empty, and their record is
 * assigned afterwards through a public setter. None of these types share state or check their
 * inputs; each instance only holds what it is given.
 */
namespace FitTestGUI {
    using System;
    using FitTestData;

    /// <summary>
    /// Both values are set only by the constructor and exposed through getters alone, so an
    /// instance cannot change after it is raised.
    /// </summary>
    public class ReadyStatusChangedEventArgs : EventArgs {
        private int unitNumber;
        private FTReadyStatus readyStatus;

        public ReadyStatusChangedEventArgs(int unitNumber, FTReadyStatus ReadyStatus) {
            this.unitNumber = unitNumber;
            this.readyStatus = ReadyStatus;
        }
        public int UnitNumber {
            get {
                return unitNumber;
            }
        }

        public FTReadyStatus ReadyStatus {
            get {
                return readyStatus;
            }
        }
    }

    /// <summary>
    /// Unlike the ready-status args, Mask has a setter, so any code holding the instance can
    /// replace the record after construction.
    /// </summary>
    public class MaskSelectionChangedEventArgs : EventArgs {
        private MaskRecord mask;

        public MaskSelectionChangedEventArgs(MaskRecord maskRecord) {
            mask = maskRecord;
        }

        public MaskRecord Mask {
            get {
                return mask;
            }
            set {
                mask = value;
            }
        }
    }

    public class PersonRecordChangedEventArgs : EventArgs {
        private PersonRecord person;
        private bool addNew = false;

        /// <summary>
        /// The constructor always assigns addNew, so every instance carries the flag value the
        /// caller passed in.
        /// </summary>
        public PersonRecordChangedEventArgs(PersonRecord personRecord, bool addNew) {
            person = personRecord;
            this.addNew = addNew;
        }

        public PersonRecord Person {
            get {
                return person;
            }
            set {
                person = value;
            }
        }

        public bool AddNew {
            get { return addNew; }
            set { addNew = value; }
        }
    }

    public class RequestAddNewPersonChangedEventArgs : EventArgs {
        /// <summary>
        /// Person starts null, and the parameterless constructor leaves it null, so readers must
        /// handle null when nothing has assigned a record.
        /// </summary>
        private PersonRecord person = null;

        public RequestAddNewPersonChangedEventArgs() {
        }

        public PersonRecord Person {
            get {
                return person;
            }
            set {
                person = value;
            }
        }
    }

    public class RequestAddNewRespiratorChangedEventArgs : EventArgs {
        /// <summary>
        /// Respirator also starts null until some code sets it through the property, so a null
        /// check is needed before use.
        /// </summary>
        private MaskRecord respirator = null;

        public RequestAddNewRespiratorChangedEventArgs() {
        }

        public MaskRecord Respirator {
            get {
                return respirator;
            }
            set {
                respirator = value;
            }
        }
    }

    /// <summary>
    /// As a value type, assigning or passing this struct copies it. A default instance has every
    /// flag false and every number zero, including PrintCopies.
    /// </summary>
    public struct FitProGlobalOptionParameters {
        public bool SaveAll;
        public bool SavePassed;
        /// <summary>
        /// Nothing here makes the three Save flags, or the three Print flags, exclusive; any
        /// combination can be stored.
        /// </summary>
        public bool SaveNone;
        public bool PrintAll;
        public bool PrintPassed;
        public bool PrintNone;
        public short PrintCopies;
        public bool TerminateOnFailOvFF;
        public bool SuspectFF;
        public int SuspectFFlevel;
        public bool ShowRPSignatureLine;
        public bool ShowRPCard;
        public bool HideIDnumber;
        public bool UseHorizontalFitTestLayout;
        public int HighConcLimit;
        public int HighConcLimitN95;
        public bool PrintOneCard;
        public bool AllowProtocolChange;
        /// <summary>
        /// Parameters are positional and mostly bool, so swapping two arguments compiles silently
        /// and mixes up options. Every field is assigned exactly once, in declaration order.
        /// </summary>
        public FitProGlobalOptionParameters(
            bool saveAll, bool savePassed, bool saveNone,
            bool printAll, bool printPassed, bool printNone,
            short printCopies,
            bool terminateOnFailOvFF,
            bool suspectFF,
            int suspectFFlevel,
            bool showRPSignatureLine, 
            bool showRPCard, 
            bool hideIDnumber,
            bool useHorizontalFitTestLayout,
            int highConcLimit,
            int highConcLimitN95,
            bool printOneCard,
            bool allowProtocolChange
        ) {
            SaveAll = saveAll;
            SavePassed = savePassed;
            SaveNone = saveNone;
            PrintAll = printAll;
            PrintPassed = printPassed;
            PrintNone = printNone;
            PrintCopies = printCopies;
            TerminateOnFailOvFF = terminateOnFailOvFF;
            SuspectFF = suspectFF;
            SuspectFFlevel = suspectFFlevel;
            ShowRPSignatureLine = showRPSignatureLine;
            ShowRPCard = showRPCard;
            HideIDnumber = hideIDnumber;
            UseHorizontalFitTestLayout = useHorizontalFitTestLayout;
            HighConcLimit = highConcLimit;
            HighConcLimitN95 = highConcLimitN95;
            PrintOneCard = printOneCard;
            AllowProtocolChange = allowProtocolChange;
        }
    }
}
